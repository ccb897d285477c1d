/*
 * Shows a fixed list of plan packages in a Telerik RadGrid and fills two combo-box filters in the
 * grid's filter row. The PBP combo's choices depend on the plan chosen in the first combo. The
 * grid's NeedDataSource event builds the list and stores it through View, and ItemDataBound reads
 * it back to fill both combos. When a PlanId filter command runs, the PbpId filter value is
 * cleared so a PBP choice from another plan is not kept.
 */
using System;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Collections.Generic;
 
using Telerik.Web.UI;
 
namespace TelerikFilteringTEst
{
    [Serializable]
    public class PlanPackage
    {
        private string _planId;
        private string _pbpId;
 
        public string PlanId
        {
            get { return _planId;  }
            set { _planId = value;  }
        }
        public string PBPId
        {
            get { return _pbpId; }
            set { _pbpId = value; }
        }
 
    }
 
    public class _Default : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {

        }
 
        bool shouldRebind = false;
 
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
 
        protected global::Telerik.Web.UI.RadGrid snpGrid;
 
        public List<PlanPackage> View
        {
            get
            {
                // The grid's DataSource is only set within the current request; on later requests
                // the list is read back from view state, which is why PlanPackage must be serializable.
                return (List<PlanPackage>)(snpGrid.DataSource ?? ViewState["SNPConfigView"]);
            }
            // Writing both places makes the list usable in this request through DataSource and on
            // later postbacks through view state.
            set
            {
                ViewState["SNPConfigView"] = value;
                snpGrid.DataSource = value;
            }
        }
 
        /// <summary>
        /// Each call replaces the data with the same six rows and saves them to view state through
        /// the View setter.
        /// </summary>
        protected void OnNeedDataSource(object sender, GridNeedDataSourceEventArgs e)
        {
            View = new List<PlanPackage> { new PlanPackage { PlanId = "H0001", PBPId = "001" }, new PlanPackage { PlanId = "H0001", PBPId = "002" }, new PlanPackage { PlanId = "H0002", PBPId = "005" }, new PlanPackage { PlanId = "H0002", PBPId = "006" }, new PlanPackage { PlanId = "H0002", PBPId = "007" }, new PlanPackage { PlanId = "H0003", PBPId = "001" } };
 
            
        }
 
        protected void OnItemCreated(object sender, GridItemEventArgs e)
        {
        }
 
        protected void OnPlanIdFilterComboItemDataBound(object sender, RadComboBoxItemEventArgs e) 
        {
            
        }
 
        protected void OnPbpIdFilterComboItemDataBound(object sender, RadComboBoxItemEventArgs e) 
        {
        }
 
        protected void snpGrid_ItemDataBound(object sender, GridItemEventArgs e)
        {
            // Only the filter row is handled; data rows and other items fall through untouched.
            GridFilteringItem gridFilteringItem = e.Item as GridFilteringItem;
            if (gridFilteringItem != null)
            {

                RadComboBox planIdCombo = (RadComboBox)gridFilteringItem.FindControl("planIdFilterComboBox");
                RadComboBox pbpIdCombo = (RadComboBox)gridFilteringItem.FindControl("pbpIdFilterComboBox");            
                // Distinct and then sorted, so the six rows give H0001, H0002, H0003.
                planIdCombo.DataSource = (from t in View select t.PlanId).Distinct().OrderBy(t=>t);
                planIdCombo.DataBind();
                // This runs after DataBind so the items exist to be searched. No item is found
                // when the current filter value matches no plan, for example an empty filter, and
                // then nothing is selected.
                RadComboBoxItem selectPlanId = planIdCombo.FindItemByText(e.Item.OwnerTableView.GetColumn("PlanId").CurrentFilterValue);
                if (null != selectPlanId)
                {
                    selectPlanId.Selected = true;
                }
 
                // This reads the selection made just above. Selecting H0002 gives 005, 006, 007,
                // and no selection gives all distinct PBP ids: 001, 002, 005, 006, 007.
                pbpIdCombo.DataSource = (from t in View where t.PlanId == planIdCombo.SelectedValue || planIdCombo.SelectedValue == string.Empty  select t.PBPId).Distinct().OrderBy(t=>t);
                pbpIdCombo.DataBind();
                // The check skips a filter value that is not in the narrowed list, such as 002
                // after switching to H0003.
                if (null != pbpIdCombo.FindItemByText(e.Item.OwnerTableView.GetColumn("PbpId").CurrentFilterValue))
                {
                    pbpIdCombo.SelectedValue = e.Item.OwnerTableView.GetColumn("PbpId").CurrentFilterValue;
                }
            }
        }
 
         protected override void OnPreRender(EventArgs e)
        {
            base.OnPreRender(e);
        }
 
        protected void snpGrid_ItemCommand(object sender, GridCommandEventArgs e)
        {
            // For a filter command the argument is a Pair whose second part is the column's unique
            // name.
            if (e.CommandName == "Filter" && ((Pair)e.CommandArgument).Second.ToString() == "PlanId")
                e.Item.OwnerTableView.GetColumn("PbpId").CurrentFilterValue = "";
        }
 
 
    }
}
