namespace PROJETO
{
    ///<summary>
    /// Cabeçalho do layout (Finaneiro/Layout/Header.ascx)
    ///</summary>
    public class Header : System.Web.UI.UserControl
    {
    }

    ///<summary>
    /// Menu lateral do módulo financeiro (Finaneiro/Layout/Sidebar_Financeiro.ascx)
    ///</summary>
    public class Sidebar_Financeiro : System.Web.UI.UserControl
    {
    }
}
