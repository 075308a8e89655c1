<%@ Page Language="C#" AutoEventWireup="false" Inherits="PROJETO.DataPages.ListaDeGruposPage" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server">
    <meta charset="utf-8" />
    <title>Lista de Grupos</title>
    <script type="text/javascript" src="../Scripts/Projeto.js"></script>
</head>
<body>
    <form id="Form1" runat="server">
        <layout:Header ID="gvLayoutHeader" runat="server" />
        <layout:Sidebar_Financeiro ID="gvLayoutSidebar" runat="server" />
        <telerik:RadAjaxPanel ID="MainAjaxPanel" runat="server">
            <h2><telerik:RadLabel ID="Label1" runat="server" Text="Grupos de categorias" /></h2>
            <telerik:RadGrid ID="Grid1" runat="server" AllowPaging="true" AllowSorting="true" PageSize="10"
                OnInit="Grid_Init" OnNeedDataSource="Grid_NeedDataSource" OnItemCreated="Grid1_ItemCreated"
                OnItemDataBound="Grid1_ItemDataBound" OnItemCommand="Grid1_ItemCommand" OnUpdateCommand="Grid_UpdateCommand"
                OnInsertCommand="Grid_InsertCommand" OnDeleteCommand="Grid_DeleteCommand" OnPreRender="Grid1_PreRender">
                <MasterTableView DataKeyNames="GC_ID" CommandItemDisplay="Top">
                    <Columns>
                        <telerik:GridEditCommandColumn UniqueName="EditCommandColumn" />
                        <telerik:GridBoundColumn UniqueName="GridColumn1" DataField="GC_ID" HeaderText="Código" />
                        <telerik:GridBoundColumn UniqueName="GridColumn2" DataField="GC_NOME" HeaderText="Nome" />
                        <telerik:GridButtonColumn UniqueName="GridColumn3" CommandName="GridColumn3" Text="Categorias" />
                        <telerik:GridButtonColumn UniqueName="DeleteColumn" CommandName="Delete" Text="Excluir" />
                    </Columns>
                </MasterTableView>
            </telerik:RadGrid>
        </telerik:RadAjaxPanel>
    </form>
</body>
</html>
