// A stand-in for the commercial Telerik.Web.UI, holding only what Default.aspx and its code use.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace Telerik.Web.UI
{
    public class GridNeedDataSourceEventArgs : EventArgs
    {
    }

    public class GridItemEventArgs : EventArgs
    {
        public GridItem Item { get; set; }
    }

    public class GridCommandEventArgs : GridItemEventArgs
    {
        public string CommandName { get; set; }
        public object CommandArgument { get; set; }
    }

    public class RadComboBoxItemEventArgs : EventArgs
    {
    }

    public class GridItem : TableRow
    {
        public GridTableView OwnerTableView { get; set; }
    }

    public class GridFilteringItem : GridItem, INamingContainer
    {
    }

    public class GridBoundColumn
    {
        public string UniqueName { get; set; }
        public string DataField { get; set; }
        public string CurrentFilterValue { get; set; }
        public ITemplate FilterTemplate { get; set; }
    }

    public class GridTableView
    {
        public List<GridBoundColumn> Columns { get; } = new List<GridBoundColumn>();

        public GridBoundColumn GetColumn(string uniqueName)
        {
            return Columns.First(c => c.UniqueName == uniqueName);
        }
    }

    [ParseChildren(true)]
    public class RadGrid : Table
    {
        public event EventHandler<GridNeedDataSourceEventArgs> NeedDataSource;
        public event EventHandler<GridItemEventArgs> ItemDataBound;
        public event EventHandler<GridCommandEventArgs> ItemCommand;

        public GridTableView MasterTableView { get; } = new GridTableView();
        public object DataSource { get; set; }

        // The argument is a column's UniqueName, a bar and the value picked in its filter combo.
        protected override void RaisePostBackEvent(string argument)
        {
            string[] filter = argument.Split('|');
            GridFilteringItem filterItem = new GridFilteringItem { OwnerTableView = MasterTableView };
            ItemCommand(this, new GridCommandEventArgs { CommandName = "Filter", CommandArgument = new Pair("EqualTo", filter[0]), Item = filterItem });
            MasterTableView.GetColumn(filter[0]).CurrentFilterValue = filter[1];
        }

        protected override void OnPreRender(EventArgs e)
        {
            base.OnPreRender(e);
            // Puts __doPostBack, which the filter combos call, on the page.
            Page.ClientScript.GetPostBackEventReference(this, "");
            // This stub raises NeedDataSource on every request, even if no handler is attached;
            // Telerik raises it only when the grid needs data.
            NeedDataSource(this, new GridNeedDataSourceEventArgs());
            // The combos are bound anew on every request, so their old items must not come back from view state.
            GridFilteringItem filterItem = new GridFilteringItem { OwnerTableView = MasterTableView, EnableViewState = false };
            foreach (GridBoundColumn column in MasterTableView.Columns)
            {
                TableCell cell = new TableCell();
                column.FilterTemplate.InstantiateIn(cell);
                filterItem.Cells.Add(cell);
            }
            Rows.Add(filterItem);
            ItemDataBound(this, new GridItemEventArgs { Item = filterItem });
            foreach (object dataItem in (IEnumerable)DataSource)
            {
                TableRow row = new TableRow();
                foreach (GridBoundColumn column in MasterTableView.Columns)
                {
                    string value = DataBinder.Eval(dataItem, column.DataField).ToString();
                    row.Cells.Add(new TableCell { Text = value });
                    row.Visible &= string.IsNullOrEmpty(column.CurrentFilterValue) || column.CurrentFilterValue == value;
                }
                Rows.Add(row);
            }
        }

        protected override object SaveViewState()
        {
            return MasterTableView.Columns.Select(c => c.CurrentFilterValue).ToArray();
        }

        protected override void LoadViewState(object state)
        {
            string[] filterValues = (string[])state;
            for (int i = 0; i < filterValues.Length; i++)
            {
                MasterTableView.Columns[i].CurrentFilterValue = filterValues[i];
            }
        }
    }

    public class RadComboBoxItem
    {
        private ListItem item;

        public RadComboBoxItem(ListItem item)
        {
            this.item = item;
        }

        /// <summary>
        /// This stub lets Selected only be set, which marks the wrapped ListItem; Telerik's
        /// RadComboBoxItem.Selected can also be read.
        /// </summary>
        public bool Selected
        {
            set { item.Selected = value; }
        }
    }

    public class RadComboBox : DropDownList
    {
        public RadComboBoxItem FindItemByText(string text)
        {
            ListItem item = Items.FindByText(text);
            // Each call wraps the found ListItem in a new RadComboBoxItem, whereas Telerik returns
            // the item held in the combo's own Items.
            return item == null ? null : new RadComboBoxItem(item);
        }
    }
}
