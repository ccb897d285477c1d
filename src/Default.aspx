<%@ Page Inherits="TelerikFilteringTEst._Default" %>
<%@ Register TagPrefix="telerik" Namespace="Telerik.Web.UI" Assembly="Telerik.Web.UI" %>
<html>
<body>
    <form id="form1" runat="server">
        <telerik:RadGrid ID="snpGrid" runat="server" OnNeedDataSource="OnNeedDataSource" OnItemDataBound="snpGrid_ItemDataBound" OnItemCommand="snpGrid_ItemCommand">
            <MasterTableView>
                <Columns>
                    <telerik:GridBoundColumn UniqueName="PlanId" DataField="PlanId">
                        <FilterTemplate>
                            <telerik:RadComboBox ID="planIdFilterComboBox" runat="server" AppendDataBoundItems="true" onchange="__doPostBack('snpGrid', 'PlanId|' + this.value)">
                                <asp:ListItem Text="All" Value="" />
                            </telerik:RadComboBox>
                        </FilterTemplate>
                    </telerik:GridBoundColumn>
                    <telerik:GridBoundColumn UniqueName="PbpId" DataField="PBPId">
                        <FilterTemplate>
                            <telerik:RadComboBox ID="pbpIdFilterComboBox" runat="server" AppendDataBoundItems="true" onchange="__doPostBack('snpGrid', 'PbpId|' + this.value)">
                                <asp:ListItem Text="All" Value="" />
                            </telerik:RadComboBox>
                        </FilterTemplate>
                    </telerik:GridBoundColumn>
                </Columns>
            </MasterTableView>
        </telerik:RadGrid>
    </form>
</body>
</html>
