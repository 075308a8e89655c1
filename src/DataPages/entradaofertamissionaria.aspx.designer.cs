namespace PROJETO.DataPages
{
    public partial class entradaofertamissionaria
    {
        protected global::Telerik.Web.UI.RadAjaxPanel MainAjaxPanel;
        protected global::Telerik.Web.UI.RadLabel labError;
        protected global::Telerik.Web.UI.RadLabel Label1;
        protected global::Telerik.Web.UI.RadLabel Label_PERC_REPASSE_AM;
        protected global::Telerik.Web.UI.RadTextBox RadTextBox_PERC_REPASSE_AM;
        protected global::Telerik.Web.UI.RadLabel Label_PERC_REPASSE_NACIONAL;
        protected global::Telerik.Web.UI.RadTextBox RadTextBox_PERC_REPASSE_NACIONAL;
    }
}
