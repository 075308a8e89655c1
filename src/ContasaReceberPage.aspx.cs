/*
 * Code-behind for a page that lists TB_LANCAMENTO records in a paged, sortable RadGrid (Grid1)
 * narrowed by six filter combo boxes, with row buttons that open other pages for the chosen
 * record. InitializeAlias copies the combo selections and the current record's values into public
 * fields and republishes them in PageProvider.AliasVariables. InitializeGridData then turns the
 * combo fields, through MeuFiltro, into a WHERE fragment ANDed onto the grid provider's
 * FiltroAtual. Grid_NeedDataSource reads that filter, adds the sort order and fetches one page,
 * while the grid command handlers insert, update, delete or select rows through the same grid
 * provider. CreateProvider must run before any member that touches PageProvider, and the combo
 * fields only carry a filter after InitializeAlias has run in the request.
 */
namespace PROJETO.DataPages {
    using Telerik.Web.UI;
    using COMPONENTS.Data;
    using COMPONENTS;
    using System;
    using System.Web;
    using System.Security.Cryptography;
    using System.Web.UI;
    using System.Web.UI.WebControls;
    using System.Web.UI.HtmlControls;
    using System.Collections;
    using System.Collections.Generic;
    using System.Linq;
    using System.Data; 
    using System.Web.Profile; 
    using PROJETO.DataProviders;
    using PROJETO;
    using System.Data.SqlClient; 
    
    
    public partial class ContasaReceberPage : GeneralDataPage, System.Web.SessionState.IRequiresSessionState {
        
        /// <summary>
        /// Casts the request's profile to DefaultProfile on each read; a profile of another type
        /// makes the cast throw InvalidCastException.
        /// </summary>
        protected DefaultProfile Profile {
            get { return ((DefaultProfile)(this.Context.Profile)); }
        }
        
        /// <summary>
        /// Casts the running application object to the site's global_asax type on each read, so its
        /// members can be reached with static typing.
        /// </summary>
        protected ASP.global_asax ApplicationInstance {
            get {
                return ((ASP.global_asax)(this.Context.ApplicationInstance));
            }
        }
        
        /// <summary>
        /// Selected value of ComboBox11, set by InitializeAlias; MeuFiltro adds a CAT_ID condition
        /// when it is not empty, and an empty string leaves that column unfiltered.
        /// </summary>
        public string CBCategoriaField = "";
        
        /// <summary>
        /// Selected value of ComboBox2; MeuFiltro adds a COR_ID condition when it is not empty.
        /// </summary>
        public string CBCorrentistaField = "";
        
        /// <summary>
        /// Selected value of ComboBox3; MeuFiltro compares it as quoted text with the recebimento
        /// column.
        /// </summary>
        public string CBPagaField = "";
        
        /// <summary>
        /// Selected value of ComboBox4; MeuFiltro compares it as quoted text with CC_ID.
        /// </summary>
        public string CBCentroCustoField = "";
        
        /// <summary>
        /// Selected value of ComboBox6; MeuFiltro adds a numeric CT_ID condition from it.
        /// </summary>
        public string CBContaField = "";
        
        /// <summary>
        /// Selected value of CBMes; MeuFiltro compares it as quoted text with MES_VENCIMENTO.
        /// </summary>
        public string CBMesField = "";
        
        /// <summary>
        /// From here to codIgrejaField the fields hold the current record's column values, copied
        /// by InitializeAlias; each resets to 0, "", false or null when the item is null or its
        /// text fails to parse.
        /// </summary>
        public long LANC_IDField = 0;
        
        public string LANC_DESCRICAOField = "";
        
        public Nullable<DateTime> LANC_DATAField = null;
        
        public string LANC_TIPOField = "";
        
        public double LANC_VALORField = 0;
        
        public bool LANC_PAGOField = false;
        
        public Nullable<DateTime> LANC_DATA_HORA_INCLUSAOField = null;
        
        public long COR_IDField = 0;
        
        public long CAT_IDField = 0;
        
        public long CT_IDField = 0;
        
        public long CC_IDField = 0;
        
        public string nota_reciboField = "";
        
        public long id_membroField = 0;
        
        public bool tipo_ofertanteField = false;
        
        public string plano_contaField = "";
        
        public string forma_pagamentoField = "";
        
        public string CAT_NOMEField = "";
        
        public long mesReferenciaField = 0;
        
        public long anoReferenciaField = 0;
        
        public long GC_IDField = 0;
        
        public string CriadoPorField = "";
        
        public Nullable<DateTime> AtualizadoEmField = null;
        
        public string AtualizadoPorField = "";
        
        public string anexo2Field = "";
        
        public string anexo3Field = "";
        
        public long idLancamentoMissaoField = 0;
        
        public long mesRecebidoField = 0;
        
        public Nullable<DateTime> DataRecebidoField = null;
        
        public string codIgrejaField = "";
        
        protected Telerik.Web.UI.RadStyleSheetManager styleSheetManager;
        
        protected Telerik.Web.UI.RadCodeBlock HeaderCodeBlock;
        
        protected System.Web.UI.HtmlControls.HtmlHead Head1;
        
        protected Telerik.Web.UI.RadCodeBlock BodyCodeBlock;
        
        protected System.Web.UI.ScriptManager MainScriptManager;
        
        protected Telerik.Web.UI.RadWindowManager WindowSettings4;
        
        protected Telerik.Web.UI.RadWindowManager WindowSettings3;
        
        protected Telerik.Web.UI.RadWindowManager WindowSettings1;
        
        protected Telerik.Web.UI.RadWindowManager WindowSettings2;
        
        protected Telerik.Web.UI.RadLabel Label5;
        
        protected Telerik.Web.UI.RadButton Button18;
        
        protected Telerik.Web.UI.RadButton Button19;
        
        protected System.Web.UI.HtmlControls.HtmlGenericControl Div1;
        
        protected Telerik.Web.UI.RadComboBox ComboBox11;
        
        protected Telerik.Web.UI.RadComboBox ComboBox2;
        
        protected Telerik.Web.UI.RadComboBox ComboBox3;
        
        protected Telerik.Web.UI.RadComboBox ComboBox4;
        
        protected Telerik.Web.UI.RadComboBox ComboBox6;
        
        protected Telerik.Web.UI.RadComboBox CBMes;
        
        protected Telerik.Web.UI.RadGrid Grid1;
        
        protected System.Web.UI.HtmlControls.HtmlGenericControl LayoutContainer1;
        
        protected Header gvLayoutHeader;
        
        protected Sidebar_Financeiro gvLayoutSidebar;
        
        protected Telerik.Web.UI.RadAjaxLoadingPanel ___Form1_AjaxLoading;
        
        protected Telerik.Web.UI.RadAjaxPanel MainAjaxPanel;
        
        protected System.Web.UI.HtmlControls.HtmlForm Form1;
        
        protected Telerik.Web.UI.RadCodeBlock EndCodeBlock;
        
        /// <summary>
        /// Page-level provider created in CreateProvider; it owns the Grid1 provider, the combo
        /// providers and item lists, and the AliasVariables dictionary that InitializeAlias
        /// rebuilds.
        /// </summary>
        protected PrvContasaReceberPageProvider PageProvider;
        
        public override string FormID {
            get {
                return "35615";
            }
        }
        
        /// <summary>
        /// Fixed identifiers returned to GeneralDataPage; the table the page works on is
        /// TB_LANCAMENTO.
        /// </summary>
        public override string TableName {
            get {
                return "TB_LANCAMENTO";
            }
        }
        
        public override string DatabaseName {
            get {
                return "bririvik_quarerex";
            }
        }
        
        public override string PageName {
            get {
                return "ContasaReceberPage.aspx";
            }
        }
        
        public override string ProjectID {
            get {
                return "25BD3B22";
            }
        }
        
        public override string TableParameters {
            get {
                return "false";
            }
        }
        
        /// <summary>
        /// False here, so OnInit and ClearFields take the branch that disables the page's controls
        /// while the page is browsing.
        /// </summary>
        public override bool PageInsert {
            get {
                return false;
            }
        }
        
        /// <summary>
        /// The three permission properties call their validation methods on every read, so each
        /// access gives a fresh answer and nothing is cached.
        /// </summary>
        public override bool CanEdit {
            get {
                return UpdateValidation();
            }
        }
        
        public override bool CanInsert {
            get {
                return InsertValidation();
            }
        }
        
        public override bool CanDelete {
            get {
                return DeleteValidation();
            }
        }
        
        public override bool CanView {
            get {
                return true;
            }
        }
        
        public override bool OpenInEditMode {
            get {
                return false;
            }
        }
        
        /// <summary>
        /// Must run before any member that uses PageProvider; the page passes itself so the
        /// provider can reach the page.
        /// </summary>
        public override void CreateProvider() {
            this.PageProvider = new PrvContasaReceberPageProvider(this);
        }
        
        private void InitializePageContent() {
        }
        
        /// <summary>
        /// Moves back to the first page so that a narrower filter cannot leave the grid on a page
        /// past the new row count; clearing DataSource before Rebind makes the grid raise
        /// NeedDataSource and query again.
        /// </summary>
        public override void GridRebind() {
            this.Grid1.CurrentPageIndex = 0;
            this.Grid1.DataSource = null;
            this.Grid1.Rebind();
        }
        
        /// <summary>
        /// The AJAX panel is assigned first because both scripts are queued on it; InitializeClient
        /// is queued only on postbacks, and RegisterClientValidateScript on every request, each
        /// delayed 100 ms on the client.
        /// </summary>
        protected override void OnInit(EventArgs e) {
            this.AjaxPanel = this.MainAjaxPanel;
            if (this.IsPostBack) {
                this.AjaxPanel.ResponseScripts.Add("setTimeout(\"InitializeClient();\",100);");
            }
            this.AjaxPanel.ResponseScripts.Add("setTimeout(\"RegisterClientValidateScript();\",100);");
            if (!this.PageInsert) {
                // DisableEnableContros has an empty body in this class, so this call has no effect
                // here.
                this.DisableEnableContros(false);
            }           
            base.OnInit(e);
        }
        
        /// <summary>
        /// Both state branches are empty, so the only effect is to refresh the alias fields and
        /// variables from Item.
        /// </summary>
        public override void UpdateItemFromControl(GeneralDataProviderItem Item) {
            if (this.PageState != FormStateEnum.Browse) {
                if (this.IsPostBack) {
                }
            }
            this.InitializeAlias(Item);
        }
        
        /// <summary>
        /// Builds the item the base page will save or show: a blank item from the page provider
        /// outside Browse state, or the row at PageNumber from the main provider while browsing.
        /// With validation on, the alias variables are refreshed first so validation can read them,
        /// auxiliary tables are filled only on insert, and the item's errors are then merged into
        /// PageErrors.
        /// </summary>
        public override GeneralDataProviderItem LoadItemFromControl(bool EnableValidation) {
            GeneralDataProviderItem Item = this.PageProvider.GetDataProviderItem(this.DataProvider);
            if ((this.PageState != FormStateEnum.Browse)) {
            }
            else {
                Item = PageProvider.MainProvider.DataProvider.SelectItem(PageNumber, FormPositioningEnum.SamePage);
            }
            if (EnableValidation) {
                this.InitializeAlias(Item);
                if ((this.PageState == FormStateEnum.Insert)) {
                    this.FillAuxiliarTables();
                }
                this.PageProvider.Validate(Item);
            }
            // The null check lets the method return a null item without adding errors.
            if ((Item != null)) {
                this.PageErrors.Add(Item.Errors);
            }
            return Item;
        }
        
        public override void DefineMask() {
        }
        
        /// <summary>
        /// Sets each of the six filter combos so that pressing Enter moves focus to the next
        /// control, as Tab does.
        /// </summary>
        public override void DefineStartScripts() {
            Utility.SetControlTabOnEnter(this.ComboBox11);
            Utility.SetControlTabOnEnter(this.ComboBox2);
            Utility.SetControlTabOnEnter(this.ComboBox3);
            Utility.SetControlTabOnEnter(this.ComboBox4);
            Utility.SetControlTabOnEnter(this.ComboBox6);
            Utility.SetControlTabOnEnter(this.CBMes);
        }
        
        public override void DisableEnableContros(bool Action) {
        }
        
        /// <summary>
        /// The ShouldClearFields branch is empty; since PageInsert is false, controls are disabled
        /// in Browse state and enabled in every other state.
        /// </summary>
        public override void ClearFields(bool ShouldClearFields) {
            if (ShouldClearFields) {
            }
            if (!this.PageInsert && this.PageState == FormStateEnum.Browse) {
                this.DisableEnableContros(false);
            }
            else {
                this.DisableEnableContros(true);
            }            
        }
        
        public override void ShowInitialValues() {
        }
        
        /// <summary>
        /// Controls are enabled before the base edit logic runs, so it works on enabled controls.
        /// </summary>
        public override void PageEdit() {
            this.DisableEnableContros(true);
            base.PageEdit();
        }
        
        /// <summary>
        /// Escapes the angle brackets in Label5's text so that markup in it is shown as literal
        /// characters.
        /// </summary>
        public override void ShowFormulas() {
            this.Label5.Text = this.Label5.Text.Replace("<", "&lt;");
            this.Label5.Text = this.Label5.Text.Replace(">", "&gt;");
        }
        
        public override void DefinePageContent(GeneralDataProviderItem Item) {
            this.InitializePageContent();
            base.DefinePageContent(Item);
        }
        
        /// <summary>
        /// Looks the value up only when the combo has no items yet and the value is not empty; on a
        /// match it shows that item's text and value and sets AllowFilter to False. In every other
        /// case, such as a combo that already has 3 items or a value with no match, the combo's
        /// text and selection are cleared.
        /// </summary>
        private void SelectComboItem(RadComboBox Combo, GeneralDataProvider Provider, string Value) {
            if (((Combo.Items.Count == 0) 
                        && !(string.IsNullOrEmpty(Value)))) {
                GeneralDataProviderItem Item = this.PageProvider.GetComboItem(Provider, Value);
                if ((Item != null)) {
                    Combo.Text = this.PageProvider.GetItemText(Provider, Item);
                    Combo.SelectedValue = this.PageProvider.GetItemValue(Provider, Item).ToString();
                    Combo.Attributes.Add("AllowFilter", "False");
                    return;
                }
            }
            Combo.Text = null;
            Combo.SelectedValue = null;
        }
        
        /// <summary>
        /// Rebuilds PageProvider.AliasVariables from scratch: the six combo selections are read
        /// first, then each record column is read from Item. Numbers and dates are parsed from the
        /// formatted text with the current culture, so under pt-BR "1.234,50" becomes 1234.5. Any
        /// failure, including a missing column, sets that field's fallback and does not stop the
        /// others.
        /// </summary>
        public override void InitializeAlias(GeneralDataProviderItem Item) {
            PageProvider.AliasVariables = new Dictionary<string, object>();
            PageProvider.AliasVariables.Clear();
            // A failing read of SelectedValue leaves the filter field empty, which MeuFiltro
            // treats as no condition.
            try {
                this.CBCategoriaField = this.ComboBox11.SelectedValue;
            } catch {
                this.CBCategoriaField = "";
            }
            try {
                this.CBCorrentistaField = this.ComboBox2.SelectedValue;
            } catch {
                this.CBCorrentistaField = "";
            }
            try {
                this.CBPagaField = this.ComboBox3.SelectedValue;
            } catch {
                this.CBPagaField = "";
            }
            try {
                this.CBCentroCustoField = this.ComboBox4.SelectedValue;
            } catch {
                this.CBCentroCustoField = "";
            }
            try {
                this.CBContaField = this.ComboBox6.SelectedValue;
            } catch {
                this.CBContaField = "";
            }
            try {
                this.CBMesField = this.CBMes.SelectedValue;
            } catch {
                this.CBMesField = "";
            }
            // LANC_ID is parsed as Int64; non-numeric or empty text falls back to 0.
            try {
                if ((Item != null)) {
                    this.LANC_IDField = Int64.Parse(Item["LANC_ID"].GetFormattedValue(), System.Globalization.CultureInfo.CurrentCulture);
                }
                else {
                    this.LANC_IDField = 0;
                }
            } catch {
                this.LANC_IDField = 0;
            }
            try {
                if ((Item != null)) {
                    this.LANC_DESCRICAOField = Item["LANC_DESCRICAO"].GetFormattedValue();
                }
                else {
                    this.LANC_DESCRICAOField = "";
                }
            } catch {
                this.LANC_DESCRICAOField = "";
            }
            // Dates are nullable, so an unparsable or absent date is stored as null rather than
            // DateTime.MinValue.
            try {
                if ((Item != null)) {
                    this.LANC_DATAField = DateTime.Parse(Item["LANC_DATA"].GetFormattedValue(), System.Globalization.CultureInfo.CurrentCulture);
                }
                else {
                    this.LANC_DATAField = null;
                }
            } catch {
                this.LANC_DATAField = null;
            }
            try {
                if ((Item != null)) {
                    this.LANC_TIPOField = Item["LANC_TIPO"].GetFormattedValue();
                }
                else {
                    this.LANC_TIPOField = "";
                }
            } catch {
                this.LANC_TIPOField = "";
            }
            try {
                if ((Item != null)) {
                    this.LANC_VALORField = Double.Parse(Item["LANC_VALOR"].GetFormattedValue(), System.Globalization.CultureInfo.CurrentCulture);
                }
                else {
                    this.LANC_VALORField = 0;
                }
            } catch {
                this.LANC_VALORField = 0;
            }
            // Flags go through Utility.StringConverterToBool; if that call throws, the flag falls
            // back to false.
            try {
                if ((Item != null)) {
                    this.LANC_PAGOField = Utility.StringConverterToBool(Item["LANC_PAGO"].GetFormattedValue());
                }
                else {
                    this.LANC_PAGOField = false;
                }
            } catch {
                this.LANC_PAGOField = false;
            }
            try {
                if ((Item != null)) {
                    this.LANC_DATA_HORA_INCLUSAOField = DateTime.Parse(Item["LANC_DATA_HORA_INCLUSAO"].GetFormattedValue(), System.Globalization.CultureInfo.CurrentCulture);
                }
                else {
                    this.LANC_DATA_HORA_INCLUSAOField = null;
                }
            } catch {
                this.LANC_DATA_HORA_INCLUSAOField = null;
            }
            try {
                if ((Item != null)) {
                    this.COR_IDField = Int64.Parse(Item["COR_ID"].GetFormattedValue(), System.Globalization.CultureInfo.CurrentCulture);
                }
                else {
                    this.COR_IDField = 0;
                }
            } catch {
                this.COR_IDField = 0;
            }
            try {
                if ((Item != null)) {
                    this.CAT_IDField = Int64.Parse(Item["CAT_ID"].GetFormattedValue(), System.Globalization.CultureInfo.CurrentCulture);
                }
                else {
                    this.CAT_IDField = 0;
                }
            } catch {
                this.CAT_IDField = 0;
            }
            try {
                if ((Item != null)) {
                    this.CT_IDField = Int64.Parse(Item["CT_ID"].GetFormattedValue(), System.Globalization.CultureInfo.CurrentCulture);
                }
                else {
                    this.CT_IDField = 0;
                }
            } catch {
                this.CT_IDField = 0;
            }
            try {
                if ((Item != null)) {
                    this.CC_IDField = Int64.Parse(Item["CC_ID"].GetFormattedValue(), System.Globalization.CultureInfo.CurrentCulture);
                }
                else {
                    this.CC_IDField = 0;
                }
            } catch {
                this.CC_IDField = 0;
            }
            try {
                if ((Item != null)) {
                    this.nota_reciboField = Item["nota_recibo"].GetFormattedValue();
                }
                else {
                    this.nota_reciboField = "";
                }
            } catch {
                this.nota_reciboField = "";
            }
            try {
                if ((Item != null)) {
                    this.id_membroField = Int64.Parse(Item["id_membro"].GetFormattedValue(), System.Globalization.CultureInfo.CurrentCulture);
                }
                else {
                    this.id_membroField = 0;
                }
            } catch {
                this.id_membroField = 0;
            }
            try {
                if ((Item != null)) {
                    this.tipo_ofertanteField = Utility.StringConverterToBool(Item["tipo_ofertante"].GetFormattedValue());
                }
                else {
                    this.tipo_ofertanteField = false;
                }
            } catch {
                this.tipo_ofertanteField = false;
            }
            try {
                if ((Item != null)) {
                    this.plano_contaField = Item["plano_conta"].GetFormattedValue();
                }
                else {
                    this.plano_contaField = "";
                }
            } catch {
                this.plano_contaField = "";
            }
            try {
                if ((Item != null)) {
                    this.forma_pagamentoField = Item["forma_pagamento"].GetFormattedValue();
                }
                else {
                    this.forma_pagamentoField = "";
                }
            } catch {
                this.forma_pagamentoField = "";
            }
            try {
                if ((Item != null)) {
                    this.CAT_NOMEField = Item["CAT_NOME"].GetFormattedValue();
                }
                else {
                    this.CAT_NOMEField = "";
                }
            } catch {
                this.CAT_NOMEField = "";
            }
            try {
                if ((Item != null)) {
                    this.mesReferenciaField = Int64.Parse(Item["mesReferencia"].GetFormattedValue(), System.Globalization.CultureInfo.CurrentCulture);
                }
                else {
                    this.mesReferenciaField = 0;
                }
            } catch {
                this.mesReferenciaField = 0;
            }
            try {
                if ((Item != null)) {
                    this.anoReferenciaField = Int64.Parse(Item["anoReferencia"].GetFormattedValue(), System.Globalization.CultureInfo.CurrentCulture);
                }
                else {
                    this.anoReferenciaField = 0;
                }
            } catch {
                this.anoReferenciaField = 0;
            }
            try {
                if ((Item != null)) {
                    this.GC_IDField = Int64.Parse(Item["GC_ID"].GetFormattedValue(), System.Globalization.CultureInfo.CurrentCulture);
                }
                else {
                    this.GC_IDField = 0;
                }
            } catch {
                this.GC_IDField = 0;
            }
            try {
                if ((Item != null)) {
                    this.CriadoPorField = Item["CriadoPor"].GetFormattedValue();
                }
                else {
                    this.CriadoPorField = "";
                }
            } catch {
                this.CriadoPorField = "";
            }
            try {
                if ((Item != null)) {
                    this.AtualizadoEmField = DateTime.Parse(Item["AtualizadoEm"].GetFormattedValue(), System.Globalization.CultureInfo.CurrentCulture);
                }
                else {
                    this.AtualizadoEmField = null;
                }
            } catch {
                this.AtualizadoEmField = null;
            }
            try {
                if ((Item != null)) {
                    this.AtualizadoPorField = Item["AtualizadoPor"].GetFormattedValue();
                }
                else {
                    this.AtualizadoPorField = "";
                }
            } catch {
                this.AtualizadoPorField = "";
            }
            try {
                if ((Item != null)) {
                    this.anexo2Field = Item["anexo2"].GetFormattedValue();
                }
                else {
                    this.anexo2Field = "";
                }
            } catch {
                this.anexo2Field = "";
            }
            try {
                if ((Item != null)) {
                    this.anexo3Field = Item["anexo3"].GetFormattedValue();
                }
                else {
                    this.anexo3Field = "";
                }
            } catch {
                this.anexo3Field = "";
            }
            try {
                if ((Item != null)) {
                    this.idLancamentoMissaoField = Int64.Parse(Item["idLancamentoMissao"].GetFormattedValue(), System.Globalization.CultureInfo.CurrentCulture);
                }
                else {
                    this.idLancamentoMissaoField = 0;
                }
            } catch {
                this.idLancamentoMissaoField = 0;
            }
            try {
                if ((Item != null)) {
                    this.mesRecebidoField = Int64.Parse(Item["mesRecebido"].GetFormattedValue(), System.Globalization.CultureInfo.CurrentCulture);
                }
                else {
                    this.mesRecebidoField = 0;
                }
            } catch {
                this.mesRecebidoField = 0;
            }
            try {
                if ((Item != null)) {
                    this.DataRecebidoField = DateTime.Parse(Item["DataRecebido"].GetFormattedValue(), System.Globalization.CultureInfo.CurrentCulture);
                }
                else {
                    this.DataRecebidoField = null;
                }
            } catch {
                this.DataRecebidoField = null;
            }
            try {
                if ((Item != null)) {
                    this.codIgrejaField = Item["codIgreja"].GetFormattedValue();
                }
                else {
                    this.codIgrejaField = "";
                }
            } catch {
                this.codIgrejaField = "";
            }
            // Every key is added once to the freshly created dictionary, so Add cannot meet a
            // duplicate key; the names match the field names so consumers can look values up by
            // them.
            PageProvider.AliasVariables.Add("CBCategoriaField", this.CBCategoriaField);
            PageProvider.AliasVariables.Add("CBCorrentistaField", this.CBCorrentistaField);
            PageProvider.AliasVariables.Add("CBPagaField", this.CBPagaField);
            PageProvider.AliasVariables.Add("CBCentroCustoField", this.CBCentroCustoField);
            PageProvider.AliasVariables.Add("CBContaField", this.CBContaField);
            PageProvider.AliasVariables.Add("CBMesField", this.CBMesField);
            PageProvider.AliasVariables.Add("LANC_IDField", this.LANC_IDField);
            PageProvider.AliasVariables.Add("LANC_DESCRICAOField", this.LANC_DESCRICAOField);
            PageProvider.AliasVariables.Add("LANC_DATAField", this.LANC_DATAField);
            PageProvider.AliasVariables.Add("LANC_TIPOField", this.LANC_TIPOField);
            PageProvider.AliasVariables.Add("LANC_VALORField", this.LANC_VALORField);
            PageProvider.AliasVariables.Add("LANC_PAGOField", this.LANC_PAGOField);
            PageProvider.AliasVariables.Add("LANC_DATA_HORA_INCLUSAOField", this.LANC_DATA_HORA_INCLUSAOField);
            PageProvider.AliasVariables.Add("COR_IDField", this.COR_IDField);
            PageProvider.AliasVariables.Add("CAT_IDField", this.CAT_IDField);
            PageProvider.AliasVariables.Add("CT_IDField", this.CT_IDField);
            PageProvider.AliasVariables.Add("CC_IDField", this.CC_IDField);
            PageProvider.AliasVariables.Add("nota_reciboField", this.nota_reciboField);
            PageProvider.AliasVariables.Add("id_membroField", this.id_membroField);
            PageProvider.AliasVariables.Add("tipo_ofertanteField", this.tipo_ofertanteField);
            PageProvider.AliasVariables.Add("plano_contaField", this.plano_contaField);
            PageProvider.AliasVariables.Add("forma_pagamentoField", this.forma_pagamentoField);
            PageProvider.AliasVariables.Add("CAT_NOMEField", this.CAT_NOMEField);
            PageProvider.AliasVariables.Add("mesReferenciaField", this.mesReferenciaField);
            PageProvider.AliasVariables.Add("anoReferenciaField", this.anoReferenciaField);
            PageProvider.AliasVariables.Add("GC_IDField", this.GC_IDField);
            PageProvider.AliasVariables.Add("CriadoPorField", this.CriadoPorField);
            PageProvider.AliasVariables.Add("AtualizadoEmField", this.AtualizadoEmField);
            PageProvider.AliasVariables.Add("AtualizadoPorField", this.AtualizadoPorField);
            PageProvider.AliasVariables.Add("anexo2Field", this.anexo2Field);
            PageProvider.AliasVariables.Add("anexo3Field", this.anexo3Field);
            PageProvider.AliasVariables.Add("idLancamentoMissaoField", this.idLancamentoMissaoField);
            PageProvider.AliasVariables.Add("mesRecebidoField", this.mesRecebidoField);
            PageProvider.AliasVariables.Add("DataRecebidoField", this.DataRecebidoField);
            PageProvider.AliasVariables.Add("codIgrejaField", this.codIgrejaField);
            // Exposes the page itself to alias consumers under the key "BasePage".
            PageProvider.AliasVariables.Add("BasePage", this);
        }
 
        /// <summary>
        /// Forwards every server command unchanged to the local command handler.
        /// </summary>
        public override void ExecuteServerCommandRequest(string CommandName, string TargetName, string[] Parameters) {
            this.ExecuteLocalCommandRequest(CommandName, TargetName, Parameters);
        }
        
        #region DataGrid Handling

        /// <summary>
        /// Builds the item for a Grid1 row: it reuses the provider's current item when there is one
        /// and otherwise creates a blank one, sets relation fields, and copies six column values
        /// from GridData into it. It then refreshes the grid provider's aliases and validates only
        /// when asked. Any other GridId skips the switch and returns null.
        /// </summary>
        public override GeneralDataProviderItem LoadItemFromGridControl(bool EnableValidation, string GridId) {
            GeneralDataProviderItem Item = null;
            switch (GridId) {
                case "Grid1":
                    if ((this.PageProvider.ContasaaReceberPage_Grid1Provider.DataProvider.Item == null)) {
                        Item = this.PageProvider.ContasaaReceberPage_Grid1Provider.GetDataProviderItem();
                    }
                    else {
                        Item = this.PageProvider.ContasaaReceberPage_Grid1Provider.DataProvider.Item;
                    }
                    this.PageProvider.ContasaaReceberPage_Grid1Provider.RaiseSetRelationFields(this.PageProvider.ContasaaReceberPage_Grid1Provider, Item);
                    Item.SetFieldValue(Item["CAT_NOME"], this.PageProvider.ContasaaReceberPage_Grid1Provider.GridData["CAT_NOME"]);
                    Item.SetFieldValue(Item["LANC_DESCRICAO"], this.PageProvider.ContasaaReceberPage_Grid1Provider.GridData["LANC_DESCRICAO"]);
                    Item.SetFieldValue(Item["LANC_DATA"], this.PageProvider.ContasaaReceberPage_Grid1Provider.GridData["LANC_DATA"]);
                    Item.SetFieldValue(Item["CT_NOME"], this.PageProvider.ContasaaReceberPage_Grid1Provider.GridData["CT_NOME"]);
                    Item.SetFieldValue(Item["LANC_VALOR"], this.PageProvider.ContasaaReceberPage_Grid1Provider.GridData["LANC_VALOR"]);
                    Item.SetFieldValue(Item["recebimento"], this.PageProvider.ContasaaReceberPage_Grid1Provider.GridData["recebimento"]);
                    this.PageProvider.ContasaaReceberPage_Grid1Provider.InitializeAlias(Item);
                    if ((EnableValidation == true)) {
                        this.PageProvider.ContasaaReceberPage_Grid1Provider.Validate(Item);
                    }
                    break;
            }
            return Item;
        }

        /// <summary>
        /// Applies the page's permissions to Grid1: without insert the command bar is hidden,
        /// without update an edit column in the first slot is hidden, and without delete a Delete
        /// button column in the last slot is hidden.
        /// </summary>
        public override void setGridPerm() {
            if ((this.PageOperations.AllowInsert == false)) {
                this.Grid1.MasterTableView.CommandItemDisplay = GridCommandItemDisplay.None;
            }
            if ((this.Grid1.Columns[0] is GridEditCommandColumn)) {
                if ((this.PageOperations.AllowUpdate == false)) {
                    this.Grid1.Columns[0].Visible = false;
                }
            }
            if ((this.Grid1.Columns.Count > 0)) {
                if ((this.Grid1.Columns[(this.Grid1.Columns.Count - 1)] is GridButtonColumn)) {
                    if (((this.Grid1.Columns[(this.Grid1.Columns.Count - 1)] as GridButtonColumn).CommandName == "Delete")) {
                        if ((this.PageOperations.AllowDelete == false)) {
                            this.Grid1.Columns[(this.Grid1.Columns.Count - 1)].Visible = false;
                        }
                    }
                }
            }
        }
        
        /// <summary>
        /// Runs only for rows opening in edit or insert mode. It sets each column editor's width,
        /// client validation attributes and input masks, then registers the jQuery validation
        /// engine on the grid.
        /// </summary>
        protected void Grid1_ItemCreated(object sender, GridItemEventArgs e) {
            if (((e.Item is GridEditableItem) 
                        && e.Item.IsInEditMode)) {
                // With update allowed, the edit column's header width toggles: a visible column at
                // 20 px becomes 70 px, and any other case is set to 20 px.
                if ((this.Grid1.Columns[0].ColumnType == "GridEditCommandColumn")) {
                    if ((this.PageOperations.AllowUpdate == true)) {
                        if (((this.Grid1.Columns[0].HeaderStyle.Width == Unit.Pixel(20)) 
                                    && this.Grid1.Columns[0].Visible)) {
                            this.Grid1.Columns[0].HeaderStyle.Width = Unit.Pixel(70);
                        }
                        else {
                            this.Grid1.Columns[0].HeaderStyle.Width = Unit.Pixel(20);
                        }
                    }
                }
                // Each editor is looked up by its column's unique name; the casts assume those
                // columns use text box or date editors.
                GridEditableItem editedItem = ((GridEditableItem)(e.Item));
                TextBox editorCAT_NOMEGridColumn;
                editorCAT_NOMEGridColumn = ((GridTextBoxColumnEditor)(editedItem.EditManager.GetColumnEditor("GridColumn_CAT_NOME"))).TextBoxControl;
                editorCAT_NOMEGridColumn.Width = Unit.Pixel(78);
                TextBox editorLANC_DESCRICAOGridColumn;
                editorLANC_DESCRICAOGridColumn = ((GridTextBoxColumnEditor)(editedItem.EditManager.GetColumnEditor("GridColumn_LANC_DESCRICAO"))).TextBoxControl;
                editorLANC_DESCRICAOGridColumn.Width = Unit.Pixel(78);
                // These two attributes link the text box to a client validation function and the
                // message shown when it fails.
                editorLANC_DESCRICAOGridColumn.Attributes.Add("data-validation-engine", "validate[funcCall[GridColumn_LANC_DESCRICAO_Validation]]");
                editorLANC_DESCRICAOGridColumn.Attributes.Add("data-validation-message", "LANC_DESCRICAO não pode ser vazio!");
                RadDatePicker editorLANC_DATAGridColumn;
                editorLANC_DATAGridColumn = ((GridDateTimeColumnEditor)(editedItem.EditManager.GetColumnEditor("GridColumn_LANC_DATA"))).PickerControl;
                editorLANC_DATAGridColumn.Width = Unit.Pixel(78);
                editorLANC_DATAGridColumn.DateInput.Attributes.Add("data-validation-engine", "validate[funcCall[GridColumn_LANC_DATA_Validation]]");
                editorLANC_DATAGridColumn.DateInput.Attributes.Add("data-validation-message", "LANC_DATA não pode ser vazio!");
                // Two-digit-year day/month mask with a maximum length of 8 characters, such as
                // 05/03/24.
                Mask.SetMask(editorLANC_DATAGridColumn.DateInput, "dd/MM/yy", 8, false);
                editorLANC_DATAGridColumn.DateInput.Attributes.Add("onblur", "OnMaskBlur();");
                editorLANC_DATAGridColumn.DateInput.Attributes.Add("isGrid", "true");
                ApplyMasks(editorLANC_DATAGridColumn.DateInput);
                TextBox editorCT_NOMEGridColumn;
                editorCT_NOMEGridColumn = ((GridTextBoxColumnEditor)(editedItem.EditManager.GetColumnEditor("GridColumn_CT_NOME"))).TextBoxControl;
                editorCT_NOMEGridColumn.Width = Unit.Pixel(78);
                editorCT_NOMEGridColumn.Attributes.Add("data-validation-engine", "validate[funcCall[GridColumn_CT_NOME_Validation]]");
                editorCT_NOMEGridColumn.Attributes.Add("data-validation-message", "CT_NOME não pode ser vazio!");
                TextBox editorLANC_VALORGridColumn;
                editorLANC_VALORGridColumn = ((GridTextBoxColumnEditor)(editedItem.EditManager.GetColumnEditor("GridColumn_LANC_VALOR"))).TextBoxControl;
                editorLANC_VALORGridColumn.Width = Unit.Pixel(78);
                // Mask of 13 characters: up to ten integer digits, a comma and two decimals.
                Mask.SetMask(editorLANC_VALORGridColumn, "9999999999,99", 13, true);
                editorLANC_VALORGridColumn.Attributes.Add("onblur", "OnMaskBlur();");
                editorLANC_VALORGridColumn.Attributes.Add("isGrid", "true");
                ApplyMasks(editorLANC_VALORGridColumn);
                TextBox editorpagamentoGridColumn;
                editorpagamentoGridColumn = ((GridTextBoxColumnEditor)(editedItem.EditManager.GetColumnEditor("GridColumn_pagamento"))).TextBoxControl;
                editorpagamentoGridColumn.Width = Unit.Pixel(78);
                editorpagamentoGridColumn.Attributes.Add("data-validation-engine", "validate[funcCall[GridColumn_pagamento_Validation]]");
                editorpagamentoGridColumn.Attributes.Add("data-validation-message", "recebimento não pode ser vazio!");
                // Queued once for each edited item created, so the grid's client-side validation
                // covers the new editors.
                this.AjaxPanel.ResponseScripts.Add("jQuery(\"#Grid1\").validationEngine();");
                GridItemCreatedFinished(sender, e);
            }
        }
        
        /// <summary>
        /// Hides the page-size selector and its label in the pager, so users cannot change the
        /// grid's page size.
        /// </summary>
        protected void Grid1_ItemDataBound(object sender, GridItemEventArgs e) {
            if ((e.Item is GridPagerItem)) {
                GridPagerItem Pager;
                Pager = ((GridPagerItem)(e.Item));
                RadComboBox PageSizeComboBox;
                PageSizeComboBox = ((RadComboBox)(Pager.FindControl("PageSizeComboBox")));
                PageSizeComboBox.Visible = false;
                Label ChangePageLabel;
                ChangePageLabel = ((Label)(Pager.FindControl("ChangePageSizeLabel")));
                ChangePageLabel.Visible = false;
            }
        }
        
        protected void Grid1_ItemCommand(object source, GridCommandEventArgs e) {
            RadGrid Grid = ((RadGrid)(source));
            // Closing open edit forms before an insert keeps one form open at a time; likewise
            // Edit closes any pending insert form.
            if ((e.CommandName == "InitInsert")) {
                Grid.MasterTableView.ClearEditItems();
            }
            if ((e.CommandName == "Edit")) {
                e.Item.OwnerTableView.IsItemInserted = false;
            }
            // Collapses every other expanded row, so only the row that was clicked can stay open.
            if ((e.CommandName == "ExpandCollapse")) {
                foreach (GridItem Item in e.Item.OwnerTableView.Items) {
                    if (Item.Expanded) {
                        if ((Item != e.Item)) {
                            Item.Expanded = false;
                        }
                    }
                }
            }
            // For the four export commands, paging is turned off and ignored so that every row is
            // exported, not just the visible page; the file opens in a new window.
            if (((e.CommandName == "ExportToWord") 
                        || ((e.CommandName == "ExportToPdf") 
                        || ((e.CommandName == "ExportToExcel") 
                        || (e.CommandName == "ExportToCsv"))))) {
                Grid.AllowPaging = false;
                Grid.ExportSettings.IgnorePaging = true;
                Grid.ExportSettings.OpenInNewWindow = true;
            }
            // Handles commands raised on existing data rows, excluding insert rows and Cancel,
            // Update and Insert. It selects the row through the grid provider and then runs the
            // row button's action.
            if (((e.Item is GridDataItem) 
                        && ((e.Item is GridDataInsertItem) == false) 
                        && ((e.Item is GridEditFormInsertItem) == false) 
                        && (e.CommandName != "Cancel") 
                        && (e.CommandName != "Update") 
                        && (e.CommandName != "Insert"))) {
                GeneralGridProvider Provider = this.GetGridProvider(Grid);
                Hashtable Params = new Hashtable();
                GridDataItem gridItem = ((GridDataItem)(e.Item));
                // A numeric CommandArgument names a row on the current page, so "2" picks the
                // third row instead of the row that raised the command.
                if (((e.CommandArgument != null) 
                            && (e.CommandArgument.ToString() != ""))) {
                    int rowIndex = 0;
                    if (int.TryParse(e.CommandArgument.ToString(), out rowIndex)) {
                        gridItem = e.Item.OwnerTableView.Items[rowIndex];
                    }
                }
                gridItem.ExtractValues(Params);
                this.InitializeGridData(Grid);
                string strFilter = "";
                Dictionary<string, FieldBase> Campos = Provider.DataProvider.CreateItemFields();
                // For each data key the value goes into Params under the field alias when one
                // exists, or else under the column name, and one "column = value AND " clause is
                // added, with the column quoted by PoeColAspas and the value rendered by ToSql for
                // its field type. With one key LANC_ID the loop yields a single clause ending in "
                // AND ".
                foreach (string Name in gridItem.OwnerTableView.DataKeyNames) {
                    if ((Provider.DataProvider.Item.GetFieldAliasByFieldName(Name) != "")) {
                        Params[Provider.DataProvider.Item.GetFieldAliasByFieldName(Name)] = gridItem.GetDataKeyValue(Name);
                    }
                    else {
                        Params[Name] = gridItem.GetDataKeyValue(Name);
                    }
                    FieldBase Campo = Provider.DataProvider.GetFieldByName(Campos, Name);
                    FieldType FieldType = (Campo != null) ? Campo.FieldType : FieldType.Unknown;
                    if ((Provider.DataProvider.Item.GetFieldAliasByFieldName(Name) != "")) {
                        strFilter = (strFilter + string.Format("{0} = {1} AND ", Dao.PoeColAspas(Name), Dao.ToSql(Params[Provider.DataProvider.Item.GetFieldAliasByFieldName(Name)].ToString(), FieldType)));
                    }
                    else {
                        strFilter = (strFilter + string.Format("{0} = {1} AND ", Dao.PoeColAspas(Name), Dao.ToSql(Params[Name].ToString(), FieldType)));
                    }
                }
                // Cuts the trailing " AND " (5 characters) and either uses the result as the
                // filter or ANDs it onto the existing filter inside parentheses.
                if ((strFilter.Length > 0)) {
                    if (string.IsNullOrEmpty(Provider.DataProvider.FiltroAtual)) {
                        Provider.DataProvider.FiltroAtual = strFilter.Substring(0, (strFilter.Length - 5));
                    }
                    else {
                        Provider.DataProvider.FiltroAtual = string.Format("({0}) AND {1}", Provider.DataProvider.FiltroAtual, strFilter.Substring(0, (strFilter.Length - 5)));
                    }
                }
                // The row's LANC_ID is read from Provider.DataProvider.Item after this call.
                Provider.SelectItem(this, Grid.ID, Params);
                switch (e.CommandName) {
                    // Opens the payment page for the selected record through the client-side
                    // Navigate function, non-modal and not centred. LANC_ID is converted with
                    // Convert.ToInt32, so a value above 2,147,483,647 throws OverflowException,
                    // which the outer catch reports.
                    case "GridColumn1":
                        bool PageRedirected1 = true;
                        try {
                            string url = this.ResolveUrl("~/Finaneiro/PagarReeberPage.aspx?ParamIDlancamento={ParamIDlancamento}");
                            url = url.Replace("{ParamIDlancamento}", Convert.ToInt32(Provider.DataProvider.Item["LANC_ID"].GetValue()).ToString());
                            try {
                                this.AjaxPanel.ResponseScripts.Add(("Navigate(\'" 
                                                + (url + "\', true, null, { Modal: false, Center: false });")));
                            }
                            catch (Exception ex) {
                            }
                        }
                        catch (Exception ex) {
                            {
                                // On failure the exception message goes into PageErrors and
                                // ShowErrors displays it.
                                PageRedirected1 = false;
                                this.PageErrors.Add("Error", ex.Message);
                                this.ShowErrors();
                            }
                        }
                        break;
                    // Same flow as GridColumn1, but it opens the deletion process page with the
                    // record's LANC_ID as ParamLancID.
                    case "GridColumn2":
                        bool PageRedirected2 = true;
                        try {
                            string url = this.ResolveUrl("~/Finaneiro/Processos/Processo_Excluir_Lancamento.aspx?ParamLancID={ParamLancID}");
                            url = url.Replace("{ParamLancID}", Convert.ToInt32(Provider.DataProvider.Item["LANC_ID"].GetValue()).ToString());
                            try {
                                this.AjaxPanel.ResponseScripts.Add(("Navigate(\'" 
                                                + (url + "\', true, null, { Modal: false, Center: false });")));
                            }
                            catch (Exception ex) {
                            }
                        }
                        catch (Exception ex) {
                            {
                                PageRedirected2 = false;
                                this.PageErrors.Add("Error", ex.Message);
                                this.ShowErrors();
                            }
                        }
                        break;
                }
            }
        }
        
        /// <summary>
        /// Closes any open edit or insert form, so a form from the previous record does not stay
        /// open after navigation.
        /// </summary>
        public override void RefreshOnNavigation() {
            this.Grid1.MasterTableView.ClearEditItems();
            this.Grid1.MasterTableView.IsItemInserted = false;
        }
        
        /// <summary>
        /// Removes Between and NotBetween from the grid's filter menu. The index moves forward only
        /// when nothing is removed, because RemoveAt shifts the next item into slot i. For
        /// [EqualTo, Between, NotBetween, Contains]: keep EqualTo (i=1), remove Between, remove
        /// NotBetween (now at 1), keep Contains (i=2), stop.
        /// </summary>
        protected void Grid_Init(object sender, EventArgs e) {
            RadGrid Grid;
            Grid = ((RadGrid)(sender));
            GridFilterMenu menu;
            menu = Grid.FilterMenu;
            int i = 0;
            for (
            ; (i < menu.Items.Count); 
            ) {
                if (((menu.Items[i].Value == "Between") 
                            || (menu.Items[i].Value == "NotBetween"))) {
                    menu.Items.RemoveAt(i);
                }
                else {
                    i = (i + 1);
                }
            }
        }
        
        /// <summary>
        /// Supplies one page of Grid1 rows. It applies the combo filter, turns the grid's sort
        /// expressions into ORDER BY text, fetches the page and sets VirtualItemCount to the total
        /// row count so the pager can show every page. Sorting on LANC_DATA descending, then
        /// LANC_VALOR ascending, builds "LANC_DATA DESC, LANC_VALOR ASC, ", and the last two
        /// characters are removed.
        /// </summary>
        protected void Grid_NeedDataSource(object source, GridNeedDataSourceEventArgs e) {
            int recordCount = 0;
            RadGrid Grid = ((RadGrid)(source));
            this.InitializeGridData(Grid);
            if ((Grid.MasterTableView.SortExpressions.Count > 0)) {
                string orderExpression;
                orderExpression = "";
                foreach (GridSortExpression expression in Grid.MasterTableView.SortExpressions) {
                    orderExpression = string.Concat(new string[] {
                                orderExpression,
                                this.GetGridProvider(Grid).DataProvider.Dao.PoeColAspas(expression.FieldName),
                                " ",
                                expression.SortOrderAsString(),
                                ", "});
                }
                this.GetGridProvider(Grid).DataProvider.OrderBy = orderExpression.Remove((orderExpression.Length - 2));
            }
            Grid.DataSource = this.GetGridProvider(Grid).DataProvider.SelectItems(Grid.CurrentPageIndex, Grid.PageSize, ref recordCount);
            Grid.VirtualItemCount = recordCount;
        }
        
        /// <summary>
        /// Saves an edited row with the new values (after DefineGridInsertValues) and the old key
        /// values from FillGridValues. On provider errors the command is cancelled so the edit form
        /// stays open; on success the grid is re-queried and the page is shown again at the same
        /// position.
        /// </summary>
        protected void Grid_UpdateCommand(object source, GridCommandEventArgs e) {
            GridEditableItem editedItem = ((GridEditableItem)(e.Item));
            RadGrid Grid = ((RadGrid)(source));
            Tuple<Hashtable, Hashtable> GridInfo = this.FillGridValues(editedItem, Grid);
            this.GetGridProvider(Grid).UpdateItem(this, Grid.ID, this.DefineGridInsertValues(Grid.ID, GridInfo.Item1), GridInfo.Item2);
            if ((this.GetGridProvider(Grid).PageErrors != null)) {
                e.Canceled = true;
                this.PageErrors.Add(this.GetGridProvider(Grid).PageErrors);
            }
            else {
                Grid.DataSource = null;
                Grid.Rebind();
                this.PageShow(FormPositioningEnum.SamePage, true, false, false);
            }
        }
        
        /// <summary>
        /// Inserts the values from the insert form; unlike update, no key values are added, because
        /// a new row has none yet. Provider errors cancel the command and keep the form open.
        /// </summary>
        protected void Grid_InsertCommand(object source, GridCommandEventArgs e) {
            GridEditableItem editedItem = ((GridEditableItem)(e.Item));
            RadGrid Grid = ((RadGrid)(source));
            Hashtable newValues = new Hashtable();
            e.Item.OwnerTableView.ExtractValuesFromItem(newValues, editedItem);
            this.GetGridProvider(Grid).InsertItem(this, Grid.ID, this.DefineGridInsertValues(Grid.ID, newValues));
            if ((this.GetGridProvider(Grid).PageErrors != null)) {
                e.Canceled = true;
                this.PageErrors.Add(this.GetGridProvider(Grid).PageErrors);
            }
            else {
                this.PageShow(FormPositioningEnum.SamePage, true, false, false);
            }
        }

        /// <summary>
        /// Deletes only the clicked row; errors cancel the command and are merged into PageErrors,
        /// and success redisplays the page at the same position.
        /// </summary>
        protected void Grid_DeleteCommand(object source, GridCommandEventArgs e) {
            RadGrid Grid = ((RadGrid)(source));
            this.DeleteGrid(Grid, false, ((GridEditableItem)(e.Item)));
            if ((this.GetGridProvider(Grid).PageErrors != null)) {
                e.Canceled = true;
                this.PageErrors.Add(this.GetGridProvider(Grid).PageErrors);
            }
            else {
                this.PageShow(FormPositioningEnum.SamePage, true, false, false);
            }
        }
        
        public override void DeleteChildItens() {
            base.DeleteChildItens();
        }

        /// <summary>
        /// Deletes either one row or every row. In single mode it starts at SingleItem's index,
        /// deletes that row, rebinds once and stops. In all mode it goes to page 0 and deletes each
        /// row on that page, rebinding and repeating until the grid is empty or PageErrors holds an
        /// error. With 25 rows and a page size of 10, all mode deletes 10, 10 and then 5.
        /// </summary>
        public void DeleteGrid(RadGrid Grid, bool DeleteAllItems, GridEditableItem SingleItem) {
            int I;
            I = 0;
            if ((DeleteAllItems == false)) {
                I = SingleItem.ItemIndex;
            }
            else {
                Grid.DataSource = null;
                Grid.CurrentPageIndex = 0;
                Grid.Rebind();
            }
            while (((Grid.Items.Count != 0) 
                        && (this.PageErrors.Count == 0))) {
                for (int Index = I
                ; (Index 
                            <= (Grid.MasterTableView.Items.Count - 1)); 
                Index = (Index + 1)) {
                    Tuple<Hashtable, Hashtable> GridData = this.FillGridValues(Grid.MasterTableView.Items[Index], Grid);
                    this.GetGridProvider(Grid).DeleteItem(this, Grid.ID, GridData.Item1, GridData.Item2);
                    if ((this.GetGridProvider(Grid).PageErrors != null)) {
                        this.PageErrors.Add(this.GetGridProvider(Grid).PageErrors);
                    }
                    if ((DeleteAllItems == false)) {
                        break;
                    }
                }
                Grid.DataSource = null;
                if ((DeleteAllItems == true)) {
                    Grid.CurrentPageIndex = 0;
                }
                // Items.Count is still the count from before the delete, so 1 means the deleted
                // row was the last on its page; stepping back one page, for example from index 2
                // to 1, avoids showing an empty page.
                if (((DeleteAllItems == false) 
                            && ((Grid.Items.Count == 1) 
                            && (Grid.CurrentPageIndex > 0)))) {
                    Grid.CurrentPageIndex = (Grid.CurrentPageIndex - 1);
                }
                Grid.Rebind();
                if ((DeleteAllItems == false)) {
                    break;
                }
            }
        }

        /// <summary>
        /// Returns the row's new values and a copy of them used as old values. For rows that
        /// already exist, each data key is added to the new values under its column name and set in
        /// the old values under its binding name, which is the Fields key whose field Name equals
        /// the column. A data key with no matching field gives a null binding name, and the
        /// Hashtable call on a null key throws.
        /// </summary>
        private Tuple<Hashtable, Hashtable> FillGridValues(GridEditableItem editableItem, RadGrid Grid) {
            Hashtable newValues = new Hashtable();
            editableItem.OwnerTableView.ExtractValuesFromItem(newValues, editableItem);
            Hashtable oldValues = newValues.Clone() as Hashtable;

            if (!(editableItem is GridDataInsertItem || editableItem is GridEditFormInsertItem))
            {
                string[] keyNames = Grid.MasterTableView.DataKeyNames;
                for (int x = 0; x < keyNames.Length; x++)
                {
                    string key = keyNames[x];
                    Dictionary<string, FieldBase> campos = GetGridProvider(Grid).DataProvider.Item.Fields;
                    string bindingName = campos.Where(f => f.Value.Name == key).Select(f => f.Key).FirstOrDefault();
                    if (!newValues.ContainsKey(key))
                        newValues.Add(key, editableItem.GetDataKeyValue(key));
                    if (!oldValues.ContainsKey(bindingName))
                    {
                        oldValues.Add(bindingName, editableItem.GetDataKeyValue(key));
                    }
                    else
                    {
                        oldValues[bindingName] = editableItem.GetDataKeyValue(key);
                    }
                }
            }
            return new Tuple<Hashtable, Hashtable>(newValues, oldValues);
        }
        
        /// <summary>
        /// Applies the combo filter to Grid1: an existing FiltroAtual is wrapped as "(old) AND
        /// (combo filter)", and an empty one is replaced. Each call wraps the current value again.
        /// If building the filter throws, the filter becomes "1 = 2", which is always false, so the
        /// grid shows no rows.
        /// </summary>
        private void InitializeGridData(RadGrid Grid) {
            switch (Grid.ID) {
                case "Grid1":
                    try {
                        if (((this.GetGridProvider(Grid).DataProvider.FiltroAtual != null) 
                                    && (this.GetGridProvider(Grid).DataProvider.FiltroAtual.Trim().Length > 0))) {
                            this.GetGridProvider(Grid).DataProvider.FiltroAtual = ("(" 
                                        + (this.GetGridProvider(Grid).DataProvider.FiltroAtual + (") AND (" 
                                        + (this.MeuFiltro() + ")"))));
                        }
                        else {
                            this.GetGridProvider(Grid).DataProvider.FiltroAtual = this.MeuFiltro();
                        }
                    }
                    catch {
                        this.GetGridProvider(Grid).DataProvider.FiltroAtual = "1 = 2";
                    }
                    break;
            }
        }
        
        /// <summary>
        /// Only Grid1 has a provider; any other grid ID returns null, and callers that then use the
        /// result will throw.
        /// </summary>
        public override GeneralGridProvider GetGridProvider(RadGrid Grid) {
            switch (Grid.ID) {
                case "Grid1":
                    return this.PageProvider.ContasaaReceberPage_Grid1Provider;
                default:
                    return null;
            }
        }
        #endregion
		
		#region Event Handlers
		#endregion
        /// <summary>
        /// Loads combo items on demand, including when the user types. AllowFilter comes from the
        /// client's request context; when the key is absent, FirstOrDefault returns a default pair
        /// whose Value is null, so filtering stays off. FillCombo's result tells the combo whether
        /// more items remain to load.
        /// </summary>
        protected void ___ComboBox11_OnItemsRequested(object sender, RadComboBoxItemsRequestedEventArgs e) {
            bool AllowFilter = false;
            KeyValuePair<string, object> AllowFilterEntry = e.Context.FirstOrDefault(c => c.Key == "AllowFilter");
            if ((AllowFilterEntry.Value != null)) {
                AllowFilter = Convert.ToBoolean(AllowFilterEntry.Value);
            }
            e.EndOfItems = this.PageProvider.FillCombo(this.PageProvider.ComboBox11Provider, sender as RadComboBox, e.NumberOfItems, e.Text, AllowFilter);
        }

        /// <summary>
        /// Same pattern as the ComboBox11 handler, using the ComboBox2 provider.
        /// </summary>
        protected void ___ComboBox2_OnItemsRequested(object sender, RadComboBoxItemsRequestedEventArgs e) {
            bool AllowFilter = false;
            KeyValuePair<string, object> AllowFilterEntry = e.Context.FirstOrDefault(c => c.Key == "AllowFilter");
            if ((AllowFilterEntry.Value != null)) {
                AllowFilter = Convert.ToBoolean(AllowFilterEntry.Value);
            }
            e.EndOfItems = this.PageProvider.FillCombo(this.PageProvider.ComboBox2Provider, sender as RadComboBox, e.NumberOfItems, e.Text, AllowFilter);
        }

        /// <summary>
        /// Same pattern, but ComboBox3 is filled from the provider's ComboBox3Items list rather
        /// than a data provider.
        /// </summary>
        protected void ___ComboBox3_OnItemsRequested(object sender, RadComboBoxItemsRequestedEventArgs e) {
            bool AllowFilter = false;
            KeyValuePair<string, object> AllowFilterEntry = e.Context.FirstOrDefault(c => c.Key == "AllowFilter");
            if ((AllowFilterEntry.Value != null)) {
                AllowFilter = Convert.ToBoolean(AllowFilterEntry.Value);
            }
            e.EndOfItems = this.PageProvider.FillCombo(this.PageProvider.ComboBox3Items, sender as RadComboBox, e.NumberOfItems, e.Text, AllowFilter);
        }

        /// <summary>
        /// Same pattern, using the ComboBox4 provider.
        /// </summary>
        protected void ___ComboBox4_OnItemsRequested(object sender, RadComboBoxItemsRequestedEventArgs e) {
            bool AllowFilter = false;
            KeyValuePair<string, object> AllowFilterEntry = e.Context.FirstOrDefault(c => c.Key == "AllowFilter");
            if ((AllowFilterEntry.Value != null)) {
                AllowFilter = Convert.ToBoolean(AllowFilterEntry.Value);
            }
            e.EndOfItems = this.PageProvider.FillCombo(this.PageProvider.ComboBox4Provider, sender as RadComboBox, e.NumberOfItems, e.Text, AllowFilter);
        }

        /// <summary>
        /// Same pattern, using the ComboBox6 provider.
        /// </summary>
        protected void ___ComboBox6_OnItemsRequested(object sender, RadComboBoxItemsRequestedEventArgs e) {
            bool AllowFilter = false;
            KeyValuePair<string, object> AllowFilterEntry = e.Context.FirstOrDefault(c => c.Key == "AllowFilter");
            if ((AllowFilterEntry.Value != null)) {
                AllowFilter = Convert.ToBoolean(AllowFilterEntry.Value);
            }
            e.EndOfItems = this.PageProvider.FillCombo(this.PageProvider.ComboBox6Provider, sender as RadComboBox, e.NumberOfItems, e.Text, AllowFilter);
        }

        /// <summary>
        /// Same pattern, filling CBMes from the provider's CBMesItems list.
        /// </summary>
        protected void ___CBMes_OnItemsRequested(object sender, RadComboBoxItemsRequestedEventArgs e) {
            bool AllowFilter = false;
            KeyValuePair<string, object> AllowFilterEntry = e.Context.FirstOrDefault(c => c.Key == "AllowFilter");
            if ((AllowFilterEntry.Value != null)) {
                AllowFilter = Convert.ToBoolean(AllowFilterEntry.Value);
            }
            e.EndOfItems = this.PageProvider.FillCombo(this.PageProvider.CBMesItems, sender as RadComboBox, e.NumberOfItems, e.Text, AllowFilter);
        }

        /// <summary>
        /// Builds the WHERE fragment from the combo fields, starting from " 1 = 1 " so that each
        /// condition can simply begin with AND. Numeric columns go through SqlNumber and text
        /// columns are quoted through SqlText. For category "7" and payment status "S" the result
        /// is " 1 = 1  AND CAT_ID = 7 AND recebimento = 'S'".
        /// </summary>
        private string MeuFiltro()
        {
            string result = " 1 = 1 ";
            if (this.CBCategoriaField != "") { result = result + " AND CAT_ID = " + this.SqlNumber(this.CBCategoriaField); }
            if (this.CBCorrentistaField != "") { result = result + " AND COR_ID = " + this.SqlNumber(this.CBCorrentistaField); }
            if (this.CBContaField != "") { result = result + " AND CT_ID = " + this.SqlNumber(this.CBContaField); }
            if (this.CBPagaField != "") { result = result + " AND recebimento = '" + this.SqlText(this.CBPagaField) + "'"; }
            if (this.CBCentroCustoField != "") { result = result + " AND CC_ID = '" + this.SqlText(this.CBCentroCustoField) + "'"; }
            if (this.CBMesField != "") { result = result + " AND MES_VENCIMENTO = '" + this.SqlText(this.CBMesField) + "'"; }
            return result;
        }

        /// <summary>
        /// Renders a whole number in invariant form; text that is not a whole number, such as
        /// "abc", becomes NULL, giving "CAT_ID = NULL", which under standard SQL comparison rules
        /// matches no row.
        /// </summary>
        private string SqlNumber(string Value)
        {
            long Number;
            return long.TryParse(Value, out Number) ? Number.ToString(System.Globalization.CultureInfo.InvariantCulture) : "NULL";
        }

        /// <summary>
        /// Doubles each single quote so the value stays inside its quoted literal, for example a'b
        /// becomes a''b; null becomes an empty string.
        /// </summary>
        private string SqlText(string Value)
        {
            return (Value ?? "").Replace("'", "''");
        }

    }
}
