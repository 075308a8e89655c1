<%@ Page Language="C#" AutoEventWireup="false" Inherits="PROJETO.DataPages.TB_PARAM_OFERTA_MISSAO_Grid" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server">
    <meta charset="utf-8" />
    <title>Destinos da oferta missionária</title>
    <script type="text/javascript" src="../Scripts/Projeto.js"></script>
</head>
<body>
    <form id="Form1" runat="server">
        <telerik:RadAjaxPanel ID="MainAjaxPanel" runat="server">
            <h2><telerik:RadLabel ID="labModuleTitle" runat="server" Text="Destinos da oferta missionária" /></h2>
            <telerik:RadLabel ID="labError" runat="server" ForeColor="Red" />
            <telerik:RadGrid ID="Grid_TB_PARAM_OFERTA_MISSAO" runat="server" AllowPaging="true" AllowSorting="true" PageSize="10"
                OnInit="Grid_Init" OnNeedDataSource="Grid_NeedDataSource" OnItemCreated="Grid_TB_PARAM_OFERTA_MISSAO_ItemCreated"
                OnItemDataBound="Grid_TB_PARAM_OFERTA_MISSAO_ItemDataBound" OnItemCommand="Grid_TB_PARAM_OFERTA_MISSAO_ItemCommand"
                OnUpdateCommand="Grid_UpdateCommand" OnInsertCommand="Grid_InsertCommand" OnDeleteCommand="Grid_DeleteCommand">
                <MasterTableView DataKeyNames="IDFERTAMISSAO" CommandItemDisplay="Top">
                    <Columns>
                        <telerik:GridEditCommandColumn UniqueName="EditCommandColumn" />
                        <telerik:GridBoundColumn UniqueName="GridColumn_OFERTA_DESTINO" DataField="OFERTA_DESTINO" HeaderText="Destino" />
                        <telerik:GridBoundColumn UniqueName="GridColumn_PERC_DESTINO" DataField="PERC_DESTINO" HeaderText="Percentual" />
                        <telerik:GridBoundColumn UniqueName="GridColumn_CAT_ID" DataField="CAT_ID" HeaderText="Categoria" />
                        <telerik:GridButtonColumn UniqueName="DeleteColumn" CommandName="Delete" Text="Excluir" />
                    </Columns>
                </MasterTableView>
            </telerik:RadGrid>
        </telerik:RadAjaxPanel>
    </form>
</body>
</html>
