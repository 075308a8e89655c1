<%@ Page Language="C#" AutoEventWireup="false" Inherits="PROJETO.DataPages.entradaofertamissionaria" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <meta charset="utf-8" />
    <title>Repasses da oferta missionária</title>
    <script type="text/javascript" src="<%= ResolveUrl("~/Scripts/Projeto.js") %>"></script>
</head>
<body>
    <form id="Form1" runat="server">
        <telerik:RadAjaxPanel ID="MainAjaxPanel" runat="server">
            <h2><telerik:RadLabel ID="Label1" runat="server" Text="Repasses da oferta missionária" /></h2>
            <telerik:RadLabel ID="labError" runat="server" ForeColor="Red" />
            <p>
                <telerik:RadLabel ID="Label_PERC_REPASSE_AM" runat="server" Text="Percentual de repasse AM" AssociatedControlID="RadTextBox_PERC_REPASSE_AM" />
                <telerik:RadTextBox ID="RadTextBox_PERC_REPASSE_AM" runat="server" />
            </p>
            <p>
                <telerik:RadLabel ID="Label_PERC_REPASSE_NACIONAL" runat="server" Text="Percentual de repasse nacional" AssociatedControlID="RadTextBox_PERC_REPASSE_NACIONAL" />
                <telerik:RadTextBox ID="RadTextBox_PERC_REPASSE_NACIONAL" runat="server" />
            </p>
            <input type="button" value="Salvar" onclick="__doPostBack('__Page', 'Save')" />
        </telerik:RadAjaxPanel>
    </form>
</body>
</html>
