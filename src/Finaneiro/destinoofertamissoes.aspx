<%@ Page Language="C#" AutoEventWireup="false" Inherits="PROJETO.DataPages.destinoofertamissoes" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server">
    <meta charset="utf-8" />
    <title>Destino da oferta missionária</title>
    <script type="text/javascript" src="../Scripts/Projeto.js"></script>
    <script type="text/javascript">
        function sweetAlert_SweetAlert1() { alert("Não foi possível salvar o destino."); }
    </script>
</head>
<body>
    <form id="Form1" runat="server">
        <layout:Header ID="gvLayoutHeader" runat="server" />
        <layout:Sidebar_Financeiro ID="gvLayoutSidebar" runat="server" />
        <telerik:RadAjaxPanel ID="MainAjaxPanel" runat="server">
            <h2><telerik:RadLabel ID="labModuleTitle" runat="server" Text="Destino da oferta missionária" /></h2>
            <telerik:RadLabel ID="labError" runat="server" ForeColor="Red" />
            <p>
                <telerik:RadLabel ID="Label_OFERTA_DESTINO" runat="server" Text="Destino" AssociatedControlID="RadTextBox_OFERTA_DESTINO" />
                <telerik:RadTextBox ID="RadTextBox_OFERTA_DESTINO" runat="server" MaxLength="100" />
            </p>
            <p>
                <telerik:RadLabel ID="Label_PERC_DESTINO" runat="server" Text="Percentual" AssociatedControlID="RadTextBox_PERC_DESTINO" />
                <telerik:RadTextBox ID="RadTextBox_PERC_DESTINO" runat="server" />
            </p>
            <p>
                <telerik:RadLabel ID="Label1" runat="server" Text="Grupo" AssociatedControlID="ComboBox2" />
                <telerik:RadComboBox ID="ComboBox2" runat="server" OnItemsRequested="___ComboBox2_OnItemsRequested" />
            </p>
            <p>
                Soma dos percentuais: <telerik:RadTextBox ID="TxtSomaPercentual" runat="server" ReadOnly="true" />
            </p>
            <telerik:RadButton ID="Button1" runat="server" Text="Salvar" OnClick="___Button1_OnClick" />
            <telerik:RadGrid ID="Grid_TB_PARAM_OFERTA_MISSAO" runat="server" AllowPaging="true" AllowSorting="true" PageSize="10"
                OnInit="Grid_Init" OnNeedDataSource="Grid_NeedDataSource" OnItemCreated="Grid_TB_PARAM_OFERTA_MISSAO_ItemCreated"
                OnItemDataBound="Grid_TB_PARAM_OFERTA_MISSAO_ItemDataBound" OnItemCommand="Grid_TB_PARAM_OFERTA_MISSAO_ItemCommand"
                OnUpdateCommand="Grid_UpdateCommand" OnInsertCommand="Grid_InsertCommand" OnDeleteCommand="Grid_DeleteCommand">
                <MasterTableView DataKeyNames="IDFERTAMISSAO" CommandItemDisplay="Top">
                    <Columns>
                        <telerik:GridEditCommandColumn UniqueName="EditCommandColumn" />
                        <telerik:GridBoundColumn UniqueName="GridColumn_OFERTA_DESTINO" DataField="OFERTA_DESTINO" HeaderText="Destino" />
                        <telerik:GridBoundColumn UniqueName="GridColumn_PERC_DESTINO" DataField="PERC_DESTINO" HeaderText="Percentual" />
                        <telerik:GridBoundColumn UniqueName="GridColumn_CAT_ID" DataField="CAT_NOME" HeaderText="Categoria" />
                        <telerik:GridButtonColumn UniqueName="GridColumn1" CommandName="GridColumn1" Text="Abrir" />
                        <telerik:GridButtonColumn UniqueName="DeleteColumn" CommandName="Delete" Text="Excluir" />
                    </Columns>
                </MasterTableView>
            </telerik:RadGrid>
        </telerik:RadAjaxPanel>
    </form>
</body>
</html>
