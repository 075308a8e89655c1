<%@ Page Language="C#" AutoEventWireup="false" Inherits="PROJETO.DataPages.ContasaReceberPage" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server">
    <meta charset="utf-8" />
    <title>Contas a receber</title>
    <script type="text/javascript" src="../Scripts/Projeto.js"></script>
</head>
<body>
    <form id="Form1" runat="server">
        <layout:Header ID="gvLayoutHeader" runat="server" />
        <layout:Sidebar_Financeiro ID="gvLayoutSidebar" runat="server" />
        <telerik:RadAjaxPanel ID="MainAjaxPanel" runat="server">
            <h2><telerik:RadLabel ID="Label5" runat="server" Text="Contas a receber" /></h2>
            <div id="Div1" runat="server">
                Categoria <telerik:RadComboBox ID="ComboBox11" runat="server" AutoPostBack="true" OnItemsRequested="___ComboBox11_OnItemsRequested" />
                Correntista <telerik:RadComboBox ID="ComboBox2" runat="server" AutoPostBack="true" OnItemsRequested="___ComboBox2_OnItemsRequested" />
                Recebimento <telerik:RadComboBox ID="ComboBox3" runat="server" AutoPostBack="true" OnItemsRequested="___ComboBox3_OnItemsRequested" />
                Centro de custo <telerik:RadComboBox ID="ComboBox4" runat="server" AutoPostBack="true" OnItemsRequested="___ComboBox4_OnItemsRequested" />
                Conta <telerik:RadComboBox ID="ComboBox6" runat="server" AutoPostBack="true" OnItemsRequested="___ComboBox6_OnItemsRequested" />
                Mês <telerik:RadComboBox ID="CBMes" runat="server" AutoPostBack="true" OnItemsRequested="___CBMes_OnItemsRequested" />
            </div>
            <telerik:RadGrid ID="Grid1" runat="server" AllowPaging="true" AllowSorting="true" PageSize="10"
                OnInit="Grid_Init" OnNeedDataSource="Grid_NeedDataSource" OnItemCreated="Grid1_ItemCreated"
                OnItemDataBound="Grid1_ItemDataBound" OnItemCommand="Grid1_ItemCommand" OnUpdateCommand="Grid_UpdateCommand"
                OnInsertCommand="Grid_InsertCommand" OnDeleteCommand="Grid_DeleteCommand">
                <MasterTableView DataKeyNames="LANC_ID" CommandItemDisplay="Top">
                    <Columns>
                        <telerik:GridEditCommandColumn UniqueName="EditCommandColumn" />
                        <telerik:GridBoundColumn UniqueName="GridColumn_CAT_NOME" DataField="CAT_NOME" HeaderText="Categoria" />
                        <telerik:GridBoundColumn UniqueName="GridColumn_LANC_DESCRICAO" DataField="LANC_DESCRICAO" HeaderText="Descrição" />
                        <telerik:GridDateTimeColumn UniqueName="GridColumn_LANC_DATA" DataField="LANC_DATA" HeaderText="Vencimento" DataFormatString="{0:dd/MM/yy}" />
                        <telerik:GridBoundColumn UniqueName="GridColumn_CT_NOME" DataField="CT_NOME" HeaderText="Conta" />
                        <telerik:GridBoundColumn UniqueName="GridColumn_LANC_VALOR" DataField="LANC_VALOR" HeaderText="Valor" DataFormatString="{0:N2}" />
                        <telerik:GridBoundColumn UniqueName="GridColumn_pagamento" DataField="recebimento" HeaderText="Recebimento" />
                        <telerik:GridButtonColumn UniqueName="GridColumn1" CommandName="GridColumn1" Text="Receber" />
                        <telerik:GridButtonColumn UniqueName="GridColumn2" CommandName="GridColumn2" Text="Excluir lançamento" />
                        <telerik:GridButtonColumn UniqueName="DeleteColumn" CommandName="Delete" Text="Excluir" />
                    </Columns>
                </MasterTableView>
            </telerik:RadGrid>
        </telerik:RadAjaxPanel>
    </form>
</body>
</html>
