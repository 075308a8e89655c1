/*
 * Edits the TB_PARAM_OFERTA_MISSAO rows that belong to one ParamIDFERTAMISSAO value, using a form
 * (two text boxes and a combo) and a paged, editable grid. OnInit resolves the parameter from the
 * query string, then the session, then "0", and SetStartFilter turns it into the provider's start
 * filter. Values move from controls into provider items through LoadItemFromControl and
 * UpdateItemFromControl, and back into controls through DefinePageContent. InitializeAlias copies
 * each item's values into the public *Field members and into PageProvider.AliasVariables. Every
 * grid event reaches its data through GetGridProvider, which maps the single grid to
 * Grid_OFERTA_MISSAOProvider.
 */
using System;
using System.Globalization;
using System.Collections;
using System.Collections.Generic;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Linq;
using PROJETO.DataProviders;
using PROJETO;
using Telerik.Web.UI;

namespace PROJETO.DataPages
{
    public class destinoofertamissoes : GeneralDataPage, System.Web.SessionState.IRequiresSessionState
    {
        /// <summary>
        /// InitializeAlias fills these fields from the current item. It then publishes each one
        /// into PageProvider.AliasVariables under a key that matches the field's own name.
        /// </summary>
        public string OFERTA_DESTINOField = "";
        public double PERC_DESTINOField = 0;
        public long GC_IDField = 0;
        public string TxtSomaPercentualField = "";
        public long IDFERTAMISSAOField = 0;
        public long CAT_IDField = 0;
        public string CAT_NOMEField = "";
        /// <summary>
        /// OnInit sets this before base.OnInit runs, so it never ends OnInit null or empty.
        /// SetStartFilter reads it, and InitializeAlias exposes it as an alias.
        /// </summary>
        public string ParamIDFERTAMISSAO = "";

        /// <summary>
        /// CreateProvider creates this. Each data operation on the page, form or grid, goes through
        /// it.
        /// </summary>
        protected global::PROJETO.DataProviders.prvdestinoofertamissoesPageProvider PageProvider;
        protected global::Telerik.Web.UI.RadStyleSheetManager styleSheetManager;
        protected global::Telerik.Web.UI.RadCodeBlock HeaderCodeBlock;
        protected System.Web.UI.HtmlControls.HtmlHead Head1;
        protected global::Telerik.Web.UI.RadCodeBlock BodyCodeBlock;
        protected global::System.Web.UI.ScriptManager MainScriptManager;
        protected global::Telerik.Web.UI.RadLabel labModuleTitle;
        protected global::Telerik.Web.UI.RadLabel Label_OFERTA_DESTINO;
        protected global::Telerik.Web.UI.RadTextBox RadTextBox_OFERTA_DESTINO;
        protected global::Telerik.Web.UI.RadLabel Label_PERC_DESTINO;
        protected global::Telerik.Web.UI.RadTextBox RadTextBox_PERC_DESTINO;
        protected global::Telerik.Web.UI.RadLabel Label1;
        protected global::Telerik.Web.UI.RadComboBox ComboBox2;
        protected global::Telerik.Web.UI.RadButton Button2;
        protected global::Telerik.Web.UI.RadTextBox TxtSomaPercentual;
        protected global::Telerik.Web.UI.RadButton Button1;
        protected global::Telerik.Web.UI.RadGrid Grid_TB_PARAM_OFERTA_MISSAO;
        protected global::Telerik.Web.UI.RadLabel labError;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl LayoutContainer1;
        new protected global::PROJETO.Header gvLayoutHeader;
        protected global::PROJETO.Sidebar_Financeiro gvLayoutSidebar;
        protected global::Telerik.Web.UI.RadAjaxLoadingPanel ___Form1_AjaxLoading;
        protected global::Telerik.Web.UI.RadAjaxPanel MainAjaxPanel;
        protected global::System.Web.UI.HtmlControls.HtmlForm Form1;
        protected global::Telerik.Web.UI.RadCodeBlock EndCodeBlock;

        /// <summary>
        /// FormID, TableName, DatabaseName, PageName, ProjectID and TableParameters return fixed
        /// strings that identify this page to GeneralDataPage.
        /// </summary>
        public override string FormID
        {
            get
            {
                return "35699";
            }
        }

        public override string TableName
        {
            get
            {
                return "TB_PARAM_OFERTA_MISSAO";
            }
        }

        public override string DatabaseName
        {
            get
            {
                return "bririvik_quarerex";
            }
        }

        public override string PageName
        {
            get
            {
                return "destinoofertamissoes.aspx";
            }
        }

        public override string ProjectID
        {
            get
            {
                return "25BD3B22";
            }
        }

        public override string TableParameters
        {
            get
            {
                return "false";
            }
        }

        new protected System.Web.Profile.DefaultProfile Profile
        {
            get
            {
                return ((System.Web.Profile.DefaultProfile)(this.Context.Profile));
            }
        }

        new protected ASP.global_asax ApplicationInstance
        {
            get
            {
                return ((ASP.global_asax)(this.Context.ApplicationInstance));
            }
        }

        /// <summary>
        /// Because this is true, OnInit never calls DisableEnableContros(false), and ClearFields
        /// always takes its enabling branch.
        /// </summary>
        public override bool PageInsert
        {
            get
            {
                return true;
            }
        }

        /// <summary>
        /// CanEdit, CanInsert and CanDelete are recomputed on every read by calling the matching
        /// validation method, so the answer can change during a request.
        /// </summary>
        public override bool CanEdit
        {
            get
            {
                return UpdateValidation();
            }
        }

        public override bool CanInsert
        {
            get
            {
                return InsertValidation();
            }
        }

        public override bool CanDelete
        {
            get
            {
                return DeleteValidation();
            }
        }

        public override bool CanView
        {
            get
            {
                return true;
            }
        }

        public override bool OpenInEditMode
        {
            get
            {
                return true;
            }
        }

        /// <summary>
        /// Builds the provider's start filter from ParamIDFERTAMISSAO. For "42", it is the column
        /// name passed through Dao.PoeColAspas, then " = ", then Dao.ToSql's integer rendering of
        /// 42.
        /// </summary>
        public override void SetStartFilter()
        {
            try
            {
                if (!string.IsNullOrEmpty(ParamIDFERTAMISSAO))
                {
                    this.PageProvider.MainProvider.DataProvider.StartFilter = this.Dao.PoeColAspas("IDFERTAMISSAO") + " = " + this.Dao.ToSql(ParamIDFERTAMISSAO, COMPONENTS.Data.FieldType.Integer, true);
                }
                else
                {
                    // "1 = 2" is never true, so the provider selects no rows. A conversion failure
                    // in the try block falls back to the same filter.
                    this.PageProvider.MainProvider.DataProvider.StartFilter = "1 = 2";
                }
            }
            catch (Exception ex)
            {
                this.PageProvider.MainProvider.DataProvider.StartFilter = "1 = 2";
            }
        }

        public override void CreateProvider()
        {
            this.PageProvider = new prvdestinoofertamissoesPageProvider(this);
        }

        private void InitializePageContent()
        {
        }

        /// <summary>
        /// Returns to the first page and drops the cached DataSource, so Rebind raises
        /// Grid_NeedDataSource and rows are fetched again.
        /// </summary>
        public override void GridRebind()
        {
            this.Grid_TB_PARAM_OFERTA_MISSAO.CurrentPageIndex = 0;
            this.Grid_TB_PARAM_OFERTA_MISSAO.DataSource = null;
            this.Grid_TB_PARAM_OFERTA_MISSAO.Rebind();
        }

        protected override void OnInit(EventArgs e)
        {
            // The query string takes precedence over the session value.
            this.ParamIDFERTAMISSAO = HttpContext.Current.Request.QueryString["ParamIDFERTAMISSAO"];
            try
            {
                // If the session has no such key, the indexer returns null and ToString throws.
                // The empty catch then leaves the value as it was.
                if (string.IsNullOrEmpty(this.ParamIDFERTAMISSAO)) this.ParamIDFERTAMISSAO = HttpContext.Current.Session["ParamIDFERTAMISSAO"].ToString();
            }
            catch
            {
            }
            // With no query string value and no session entry, the parameter becomes "0", and
            // SetStartFilter then filters on IDFERTAMISSAO = 0.
            if (this.ParamIDFERTAMISSAO == null || this.ParamIDFERTAMISSAO == "") this.ParamIDFERTAMISSAO = "0";

            this.AjaxPanel = MainAjaxPanel;

            if (IsPostBack)
            {
                // On postbacks the client re-initialisation call is queued through the ajax panel,
                // with a 100 ms delay.
                this.AjaxPanel.ResponseScripts.Add("setTimeout(\"InitializeClient();\",100);");
            }

            // A request without a Referer header is sent to Utility.StartPageName, and base.OnInit
            // is skipped. Response.Redirect with one argument also ends the response.
            if (HttpContext.Current.Request.UrlReferrer == null)
            {
                HttpContext.Current.Response.Redirect(Utility.StartPageName);
            }
            else
            {
                this.AjaxPanel.ResponseScripts.Add("setTimeout(\"RegisterClientValidateScript();\",100);");
                // The error label and the control state are set before base.OnInit runs.
                base.ErrorLabel = this.labError;
                if (!PageInsert) this.DisableEnableContros(false);
                base.OnInit(e);
            }
        }

        /// <summary>
        /// Copies the form controls into Item only in a non-Browse state on a postback. On a first
        /// GET the controls hold no user input. InitializeAlias runs in every case, so the aliases
        /// match the item.
        /// </summary>
        public override void UpdateItemFromControl(GeneralDataProviderItem Item)
        {
            RadTextBox CONTROL;
            RadComboBox COMBO;
            if ((PageState != FormStateEnum.Browse) && (IsPostBack))
            {
                CONTROL = RadTextBox_OFERTA_DESTINO;
                Item.SetFieldValue(Item["OFERTA_DESTINO"], CONTROL.Text, false);
                CONTROL = RadTextBox_PERC_DESTINO;
                Item.SetFieldValue(Item["PERC_DESTINO"], CONTROL.Text, false);
                COMBO = ComboBox2;
                Item.SetFieldValue(Item["GC_ID"], COMBO.SelectedValue);
            }

            InitializeAlias(Item);
        }

        /// <summary>
        /// In Browse mode, returns the stored record at PageNumber and ignores the controls.
        /// Otherwise it builds a fresh item, sets its table sequence and fills it from the
        /// controls.
        /// </summary>
        public override GeneralDataProviderItem LoadItemFromControl(bool EnableValidation)
        {
            GeneralDataProviderItem _Item = null;
            RadTextBox CONTROL;
            RadComboBox COMBO;

            _Item = PageProvider.GetDataProviderItem(DataProvider);

            if (PageState == FormStateEnum.Browse)
            {
                _Item = PageProvider.MainProvider.DataProvider.SelectItem(PageNumber, PROJETO.DataProviders.FormPositioningEnum.SamePage);
            }
            else
            {
                DataProvider.SetCurrentTableSequence(_Item);

                CONTROL = RadTextBox_OFERTA_DESTINO;
                _Item.SetFieldValue(_Item["OFERTA_DESTINO"], CONTROL.Text, false);
                CONTROL = RadTextBox_PERC_DESTINO;
                _Item.SetFieldValue(_Item["PERC_DESTINO"], CONTROL.Text, false);
                COMBO = ComboBox2;
                _Item.SetFieldValue(_Item["GC_ID"], COMBO.SelectedValue);
            }

            // When validating, aliases are refreshed first so validation rules can read them.
            // Auxiliary tables are filled only for inserts.
            if (EnableValidation)
            {
                InitializeAlias(_Item);
                if (PageState == FormStateEnum.Insert) FillAuxiliarTables();
                PageProvider.Validate(_Item);
            }

            // SelectItem may return null, so errors are collected only when an item exists.
            if (_Item != null) PageErrors.Add(_Item.Errors);
            return _Item;
        }

        /// <summary>
        /// The mask allows up to 8 integer digits, a comma and 2 decimals: 8 + 1 + 2 = 11
        /// characters, the length passed here.
        /// </summary>
        public override void DefineMask()
        {
            PROJETO.Mask.SetMask(this.RadTextBox_PERC_DESTINO, "99999999,99", 11, true);
        }

        public override void DefineStartScripts()
        {
            // Registers Enter-as-Tab navigation on these three controls.
            Utility.SetControlTabOnEnter(RadTextBox_OFERTA_DESTINO);
            Utility.SetControlTabOnEnter(ComboBox2);
            Utility.SetControlTabOnEnter(TxtSomaPercentual);
        }

        /// <summary>
        /// The Action argument is not read. Each of the three editors gets EnableEdit="True" on
        /// every call.
        /// </summary>
        public override void DisableEnableContros(bool Action)
        {
            this.RadTextBox_OFERTA_DESTINO.Attributes.Add("EnableEdit", "True");
            this.RadTextBox_PERC_DESTINO.Attributes.Add("EnableEdit", "True");
            this.ComboBox2.Attributes.Add("EnableEdit", "True");
        }

        public override void ClearFields(bool ShouldClearFields)
        {
            // The combo is cleared by index and by text, so neither a selection nor typed text
            // remains.
            if (ShouldClearFields)
            {
                this.RadTextBox_OFERTA_DESTINO.Text = "";
                this.RadTextBox_PERC_DESTINO.Text = "";
                this.ComboBox2.SelectedIndex = -1;
                this.ComboBox2.Text = "";
            }

            // With PageInsert fixed at true, this always calls DisableEnableContros(true).
            if (!this.PageInsert && this.PageState == FormStateEnum.Browse) DisableEnableContros(false);
            else DisableEnableContros(true);
        }

        public override void ShowInitialValues()
        {
        }

        public override void PageEdit()
        {
            base.PageEdit();
        }

        public override void ShowFormulas()
        {
            // Replacing < and > with entities makes any angle brackets in the label captions
            // render as text, not markup.
            this.Label_OFERTA_DESTINO.Text = this.Label_OFERTA_DESTINO.Text.Replace("<", "&lt;");
            this.Label_OFERTA_DESTINO.Text = this.Label_OFERTA_DESTINO.Text.Replace(">", "&gt;");
            this.Label_PERC_DESTINO.Text = this.Label_PERC_DESTINO.Text.Replace("<", "&lt;");
            this.Label_PERC_DESTINO.Text = this.Label_PERC_DESTINO.Text.Replace(">", "&gt;");
            this.Label1.Text = this.Label1.Text.Replace("<", "&lt;");
            this.Label1.Text = this.Label1.Text.Replace(">", "&gt;");
            try
            {
                // The total percentage comes from the auxiliary provider's TotalPercentual field.
                // Any failure leaves the box empty.
                this.TxtSomaPercentual.Text = this.PageProvider.AUX_VV_SOMA_PERC_OFERTAMISSAOProvider["TotalPercentual"].GetFormattedValue();
            }
            catch
            {
                this.TxtSomaPercentual.Text = "";
            }
            // If the formatted value is the current culture's NaN text, it is blanked. For
            // example, a NaN total shows an empty box.
            this.TxtSomaPercentual.Text = this.TxtSomaPercentual.Text.Replace(System.Double.NaN.ToString(), "");
        }

        /// <summary>
        /// Each field is filled in its own try block, so a bad value blanks only that control.
        /// </summary>
        public override void DefinePageContent(GeneralDataProviderItem Item)
        {
            try
            {
                if (Item != null)
                {
                    this.RadTextBox_OFERTA_DESTINO.Text = (Item["OFERTA_DESTINO"].GetFormattedValue());
                }
                else
                {
                    this.RadTextBox_OFERTA_DESTINO.Text = "";
                }
            }
            catch
            {
                this.RadTextBox_OFERTA_DESTINO.Text = "";
            }
            try
            {
                if (Item != null)
                {

                    // Dots are turned into commas to suit the comma-decimal mask: a formatted
                    // "12.5" shows as "12,5".
                    this.RadTextBox_PERC_DESTINO.Text = (Item["PERC_DESTINO"].GetFormattedValue().Replace(".", ","));
                }
                else
                {
                    this.RadTextBox_PERC_DESTINO.Text = "";
                }
            }
            catch
            {
                this.RadTextBox_PERC_DESTINO.Text = "";
            }
            try
            {
                // A null Item, or a GC_ID that FindComboBoxItem cannot match, throws here. The
                // catch then clears the combo.
                string SelectedValue = Item["GC_ID"].GetFormattedValue();
                RadComboBoxDataItem ComboItem = Utility.FindComboBoxItem(PageProvider.ComboBox2Items, SelectedValue);
                this.ComboBox2.Text = ComboItem.Text;
                this.ComboBox2.SelectedValue = ComboItem.Value;
                // "AllowFilter" is the same key that ___ComboBox2_OnItemsRequested reads from the
                // request context.
                this.ComboBox2.Attributes.Add("AllowFilter", "False");
            }
            catch
            {
                this.ComboBox2.SelectedValue = "";
                this.ComboBox2.Text = "";
            }

            // Masks are applied after the text is set, so they act on the loaded values.
            ApplyMasks(this.RadTextBox_OFERTA_DESTINO);
            ApplyMasks(RadTextBox_PERC_DESTINO);
            ApplyMasks(TxtSomaPercentual);

            InitializePageContent();
            // The base implementation runs last, after every control on this page holds the item's
            // values.
            base.DefinePageContent(Item);
        }

        /// <summary>
        /// Looks up Value through the provider only when the combo has no loaded items and Value is
        /// non-empty. A successful lookup shows that item and returns. Every other case clears both
        /// Text and SelectedValue.
        /// </summary>
        private void SelectComboItem(RadComboBox Combo, GeneralDataProvider Provider, string Value)
        {
            if (Combo.Items.Count == 0 && !string.IsNullOrEmpty(Value))
            {
                GeneralDataProviderItem Item = this.PageProvider.GetComboItem(Provider, Value);
                if (Item != null)
                {
                    Combo.Text = this.PageProvider.GetItemText(Provider, Item);
                    Combo.SelectedValue = (this.PageProvider.GetItemValue(Provider, Item)).ToString();
                    Combo.Attributes.Add("AllowFilter", "False");
                    return;
                }
            }
            Combo.Text = null;
            Combo.SelectedValue = null;
        }

        public override void InitializeAlias(GeneralDataProviderItem Item)
        {
            RadTextBox CONTROL;

            // A new dictionary is created on every call, so the Add calls below never meet
            // duplicate keys from an earlier call.
            PageProvider.AliasVariables = new Dictionary<string, object>();
            this.PageProvider.AliasVariables.Clear();
            try
            {
                if (Item != null)
                {
                    OFERTA_DESTINOField = (Item["OFERTA_DESTINO"].GetFormattedValue());
                }
                else
                {
                    OFERTA_DESTINOField = "";
                }
            }
            catch
            {
                OFERTA_DESTINOField = "";
            }
            try
            {
                if (Item != null)
                {
                    // Dots become commas and the text is parsed with the current culture. The
                    // resulting number therefore depends on that culture's decimal and group
                    // separators. Any parse failure gives 0.
                    PERC_DESTINOField = Double.Parse(Item["PERC_DESTINO"].GetFormattedValue().Replace(".", ","));
                }
                else
                {
                    PERC_DESTINOField = 0;
                }
            }
            catch
            {
                PERC_DESTINOField = 0;
            }
            try
            {
                if (Item != null)
                {
                    // GC_ID, IDFERTAMISSAO and CAT_ID parse as Int64. Empty or non-numeric text
                    // ends up as 0 through the catch.
                    GC_IDField = Int64.Parse(Item["GC_ID"].GetFormattedValue());
                }
                else
                {
                    GC_IDField = 0;
                }
            }
            catch
            {
                GC_IDField = 0;
            }

            try
            {
                CONTROL = this.TxtSomaPercentual;
                // This value is read straight from the control's text, not from Item.
                TxtSomaPercentualField = CONTROL.Text;
            }
            catch
            {
                TxtSomaPercentualField = "";
            }
            try
            {
                if (Item != null)
                {
                    IDFERTAMISSAOField = Int64.Parse((Item["IDFERTAMISSAO"].GetFormattedValue()), CultureInfo.CurrentCulture);
                }
                else
                {
                    IDFERTAMISSAOField = 0;
                }
            }
            catch
            {
                IDFERTAMISSAOField = 0;
            }
            try
            {
                if (Item != null)
                {
                    CAT_IDField = Int64.Parse((Item["CAT_ID"].GetFormattedValue()), CultureInfo.CurrentCulture);
                }
                else
                {
                    CAT_IDField = 0;
                }
            }
            catch
            {
                CAT_IDField = 0;
            }
            try
            {
                if (Item != null)
                {
                    CAT_NOMEField = (Item["CAT_NOME"].GetFormattedValue());
                }
                else
                {
                    CAT_NOMEField = "";
                }
            }
            catch
            {
                CAT_NOMEField = "";
            }

            this.PageProvider.AliasVariables.Add("OFERTA_DESTINOField", OFERTA_DESTINOField);
            this.PageProvider.AliasVariables.Add("PERC_DESTINOField", PERC_DESTINOField);
            this.PageProvider.AliasVariables.Add("GC_IDField", GC_IDField);
            this.PageProvider.AliasVariables.Add("TxtSomaPercentualField", TxtSomaPercentualField);
            this.PageProvider.AliasVariables.Add("IDFERTAMISSAOField", IDFERTAMISSAOField);
            this.PageProvider.AliasVariables.Add("CAT_IDField", CAT_IDField);
            this.PageProvider.AliasVariables.Add("CAT_NOMEField", CAT_NOMEField);
            this.PageProvider.AliasVariables.Add("ParamIDFERTAMISSAO", ParamIDFERTAMISSAO);
            // "BasePage" lets alias consumers reach this page instance.
            this.PageProvider.AliasVariables.Add("BasePage", this);
        }


        #region "CallBacks"

        protected void ___Form1_OnSaveFailed(GeneralDataProviderItem Item)
        {
            bool ActionSucceded = true;
            try
            {
                string URL;
                // Removing the placeholder leaves the parameter empty, so on reload OnInit falls
                // back to the session value or "0".
                URL = this.ResolveUrl("~/Finaneiro/destinoofertamissoes.aspx?ParamIDFERTAMISSAO={ParamIDFERTAMISSAO}");
                URL = URL.Replace("{ParamIDFERTAMISSAO}", "");
                try
                {
                    // A first request gets a page startup script. A postback queues the navigation
                    // through the ajax panel's ResponseScripts.
                    if (!IsPostBack)
                    {
                        ClientScript.RegisterStartupScript(this.GetType(), "OnSaveFailed_Browser", "<script>NavigateBrowser('" + URL + "');</script>");
                    }
                    else
                    {
                        this.AjaxPanel.ResponseScripts.Add("NavigateBrowser('" + URL + "');");
                    }
                }
                catch (Exception Redirect_ex)
                {
                }
            }
            catch (Exception ex)
            {
                ActionSucceded = false;
                PageErrors.Add("Error", ex.Message);
                this.ShowErrors();
            }
        }

        /// <summary>
        /// Runs the save. A thrown exception is recorded in PageErrors and shown, then the
        /// SweetAlert1 script is queued for the client.
        /// </summary>
        protected void ___Button1_OnClick(object sender, System.EventArgs e)
        {
            bool ActionSucceded = true;
            try
            {
                Button1_OnClick_1(sender, e);
            }
            catch (Exception ex)
            {
                ActionSucceded = false;
                PageErrors.Add("Error", ex.Message);
                this.ShowErrors();
            }
            try
            {
                if (!ActionSucceded)
                {
                    this.AjaxPanel.ResponseScripts.Add("sweetAlert_SweetAlert1();");
                }
            }
            catch (Exception ex)
            {
                PageErrors.Add("Error", ex.Message);
                this.ShowErrors();

            }
        }

        #endregion

        /// <summary>
        /// Server command requests are forwarded unchanged to the base ExecuteLocalCommandRequest.
        /// </summary>
        public override void ExecuteServerCommandRequest(string CommandName, string TargetName, string[] Parameters)
        {
            base.ExecuteLocalCommandRequest(CommandName, TargetName, Parameters);
        }

        public override GeneralDataProviderItem LoadItemFromGridControl(bool EnableValidation, string GridId)
        {
            GeneralDataProviderItem _Item = null;

            switch (GridId)
            {
                case "Grid_TB_PARAM_OFERTA_MISSAO":
                    // Reuses the provider's current item when it has one, so values already set on
                    // it are kept. Otherwise it starts from a new item.
                    if (this.PageProvider.Grid_OFERTA_MISSAOProvider.DataProvider.Item == null)
                    {
                        _Item = this.PageProvider.Grid_OFERTA_MISSAOProvider.GetDataProviderItem();
                    }
                    else
                    {
                        _Item = this.PageProvider.Grid_OFERTA_MISSAOProvider.DataProvider.Item;
                    }

                    // Relation fields are set before the grid values are copied in. Aliases are
                    // refreshed before validation, which may read them.
                    this.PageProvider.Grid_OFERTA_MISSAOProvider.RaiseSetRelationFields(this.PageProvider.Grid_OFERTA_MISSAOProvider, _Item);
                    _Item.SetFieldValue(_Item["OFERTA_DESTINO"], this.PageProvider.Grid_OFERTA_MISSAOProvider.GridData["OFERTA_DESTINO"]);
                    _Item.SetFieldValue(_Item["PERC_DESTINO"], this.PageProvider.Grid_OFERTA_MISSAOProvider.GridData["PERC_DESTINO"]);
                    _Item.SetFieldValue(_Item["CAT_NOME"], this.PageProvider.Grid_OFERTA_MISSAOProvider.GridData["CAT_NOME"]);
                    this.PageProvider.Grid_OFERTA_MISSAOProvider.InitializeAlias(_Item);

                    if (EnableValidation)
                    {
                        this.PageProvider.Grid_OFERTA_MISSAOProvider.Validate(_Item);
                    }
                    break;
            }
            // An unrecognised GridId returns null.
            return _Item;
        }

        public override void setGridPerm()
        {
            // Hides the insert command bar, the edit column (when column 0 is an edit column) and
            // the last column (when it is a Delete button column), each when its operation is not
            // permitted.
            if (!PageOperations.AllowInsert)
            {
                this.Grid_TB_PARAM_OFERTA_MISSAO.MasterTableView.CommandItemDisplay = GridCommandItemDisplay.None;
            }

            if (this.Grid_TB_PARAM_OFERTA_MISSAO.Columns[0] is GridEditCommandColumn)
            {
                if (!PageOperations.AllowUpdate)
                {
                    this.Grid_TB_PARAM_OFERTA_MISSAO.Columns[0].Visible = false;
                }
            }

            if (Grid_TB_PARAM_OFERTA_MISSAO.Columns.Count != 0 && Grid_TB_PARAM_OFERTA_MISSAO.Columns[Grid_TB_PARAM_OFERTA_MISSAO.Columns.Count - 1] is GridButtonColumn)
            {
                if ((Grid_TB_PARAM_OFERTA_MISSAO.Columns[Grid_TB_PARAM_OFERTA_MISSAO.Columns.Count - 1] as GridButtonColumn).CommandName == "Delete")
                {
                    if (!PageOperations.AllowDelete)
                    {
                        this.Grid_TB_PARAM_OFERTA_MISSAO.Columns[Grid_TB_PARAM_OFERTA_MISSAO.Columns.Count - 1].Visible = false;
                    }
                }
            }
        }

        protected void Grid_TB_PARAM_OFERTA_MISSAO_ItemCreated(object sender, GridItemEventArgs e)
        {
            // Runs for rows opened in edit or insert mode.
            if (e.Item is GridEditableItem && e.Item.IsInEditMode)
            {
                if (this.Grid_TB_PARAM_OFERTA_MISSAO.Columns[0].ColumnType == "GridEditCommandColumn" && PageOperations.AllowUpdate)
                {
                    // Switches the edit column's header width: at 20 and visible it becomes 70,
                    // and in every other case it becomes 20.
                    if (Grid_TB_PARAM_OFERTA_MISSAO.Columns[0].HeaderStyle.Width == 20 && this.Grid_TB_PARAM_OFERTA_MISSAO.Columns[0].Visible)
                    {
                        Grid_TB_PARAM_OFERTA_MISSAO.Columns[0].HeaderStyle.Width = 70;
                    }
                    else
                    {
                        Grid_TB_PARAM_OFERTA_MISSAO.Columns[0].HeaderStyle.Width = 20;
                    }
                }
                GridEditableItem item = (GridEditableItem)e.Item;
				System.Web.UI.WebControls.TextBox CONTROL;
                CONTROL = ((GridTextBoxColumnEditor)item.EditManager.GetColumnEditor("GridColumn_OFERTA_DESTINO")).TextBoxControl;
                CONTROL.Width = 78;

                // The grid's PERC_DESTINO editor gets the same 11-character comma mask as the form
                // field. It also gets an onblur handler and an isGrid marker attribute.
                CONTROL = ((GridTextBoxColumnEditor)item.EditManager.GetColumnEditor("GridColumn_PERC_DESTINO")).TextBoxControl;
                CONTROL.Width = 78;
                PROJETO.Mask.SetMask(CONTROL, "99999999,99", 11, true);
                CONTROL.Attributes.Add("onblur", "OnMaskBlur();");
                CONTROL.Attributes.Add("isGrid", "true");
                ApplyMasks(CONTROL);
                CONTROL = ((GridTextBoxColumnEditor)item.EditManager.GetColumnEditor("GridColumn_CAT_ID")).TextBoxControl;
                CONTROL.Width = 78;

                // Called after every editor has been set up.
                GridItemCreatedFinished(sender, e);


            }
        }

        protected void Grid_TB_PARAM_OFERTA_MISSAO_ItemDataBound(object sender, GridItemEventArgs e)
        {
            // Hides the pager's page-size combo and its label, leaving only page navigation.
            if (e.Item is GridPagerItem)
            {
                GridPagerItem pager = (GridPagerItem)e.Item;

                RadComboBox PageSizeComboBox = (RadComboBox)pager.FindControl("PageSizeComboBox");
                PageSizeComboBox.Visible = false;

                Label ChangePageSizeLabel = (Label)pager.FindControl("ChangePageSizeLabel");
                ChangePageSizeLabel.Visible = false;
            }
        }

        protected void Grid_TB_PARAM_OFERTA_MISSAO_ItemCommand(object source, GridCommandEventArgs e)
        {
            RadGrid Grid = (RadGrid)source;

            if (e.CommandName == "InitInsert")
            {
                // Starting an insert closes any open edit forms, so only the insert form is shown.
                Grid.MasterTableView.ClearEditItems();
            }

            if (e.CommandName == "Edit")
            {
                e.Item.OwnerTableView.IsItemInserted = false;
            }

            if (e.CommandName == "ExpandCollapse")
            {
                // Collapses every other expanded row, so at most one row stays expanded after the
                // toggle.
                foreach (GridItem item in e.Item.OwnerTableView.Items)
                {
                    if (item.Expanded == true && item != e.Item)
                    {
                        item.Expanded = false;
                    }
                }
            }

            if (e.CommandName == "ExportToWord" || e.CommandName == "ExportToPdf" ||
                e.CommandName == "ExportToExcel" || e.CommandName == "ExportToCsv")
            {
                // Exports switch paging off, so every row is exported, and the result opens in a
                // new window.
                Grid.AllowPaging = false;
                Grid.ExportSettings.IgnorePaging = true;
                Grid.ExportSettings.OpenInNewWindow = true;
            }

            // Runs only for commands on existing data rows, not on insert rows, and not for
            // Cancel, Update or Insert.
            if (e.Item is GridDataItem && !(e.Item is GridDataInsertItem || e.Item is GridEditFormInsertItem) && e.CommandName != "Cancel" && e.CommandName != "Update" && e.CommandName != "Insert")
            {
                GeneralGridProvider Provider = GetGridProvider(Grid);
                Hashtable keyValues = new Hashtable();

                GridDataItem gridItem = (GridDataItem)e.Item;
                if (e.CommandArgument != null &&
                    e.CommandArgument.ToString() != "")
                {
                    int intValue = 0;
                    // A numeric CommandArgument picks a row by index in the same table view,
                    // instead of the row that raised the command.
                    if (int.TryParse(e.CommandArgument.ToString(), out intValue)) gridItem = e.Item.OwnerTableView.Items[intValue];
                }

                gridItem.ExtractValues(keyValues);
                foreach (string key in gridItem.OwnerTableView.DataKeyNames)
                {
                    // Each data key is stored under the provider's field alias when one exists,
                    // otherwise under the key name itself. Provider.SelectItem then loads that
                    // record.
                    if (Provider.DataProvider.Item.GetFieldAliasByFieldName(key) != "") keyValues[Provider.DataProvider.Item.GetFieldAliasByFieldName(key)] = gridItem.GetDataKeyValue(key);
                    else keyValues[key] = gridItem.GetDataKeyValue(key);
                }

                Provider.SelectItem(this, ((RadGrid)source).ID, keyValues);
                bool ActionSucceded = true;
                switch (e.CommandName)
                {
                    case "GridColumn1":

                        try
                        {
                            string URL;
                            URL = this.ResolveUrl("~/Finaneiro/destinoofertamissoes.aspx?ParamIDFERTAMISSAO={ParamIDFERTAMISSAO}");
                            // Reloads this page for the selected row. An IDFERTAMISSAO of 42 gives
                            // "...?ParamIDFERTAMISSAO=42".
                            URL = URL.Replace("{ParamIDFERTAMISSAO}", Convert.ToInt32(Provider.DataProvider.Item["IDFERTAMISSAO"].GetValue()).ToString());
                            try
                            {
                                this.Response.Redirect(URL);
                            }
                            catch (Exception Redirect_ex)
                            {
                            }
                        }
                        catch (Exception ex)
                        {
                            ActionSucceded = false;
                            PageErrors.Add("Error", ex.Message);
                            this.ShowErrors();
                        }

                        break;
                }
            }
        }

        /// <summary>
        /// Closes any open edit or insert form when the user moves to another record.
        /// </summary>
        public override void RefreshOnNavigation()
        {
            this.Grid_TB_PARAM_OFERTA_MISSAO.MasterTableView.ClearEditItems();
            this.Grid_TB_PARAM_OFERTA_MISSAO.MasterTableView.IsItemInserted = false;
        }

        #region "Grid Events"

        protected void Grid_Init(object sender, EventArgs e)
        {
            RadGrid Grid = (RadGrid)sender;
            GridFilterMenu menu = Grid.FilterMenu;
            int i = 0;
            // The index advances only when nothing is removed, so two matching entries side by
            // side are both removed.
            while (i < menu.Items.Count)
            {
                if ((menu.Items[i].Value == "Between") || (menu.Items[i].Value == "NotBetween"))
                {
                    menu.Items.RemoveAt(i);
                }
                else
                {
                    i++;
                }
            }
        }

        protected void Grid_NeedDataSource(object source, GridNeedDataSourceEventArgs e)
        {
            int recordCount = 0;
            RadGrid Grid = (RadGrid)source;
            // Builds a comma-separated ORDER BY. For example, "A ASC, B DESC, " loses its trailing
            // ", " on the Remove call.
            if (Grid.MasterTableView.SortExpressions.Count > 0)
            {
                string Expressions = "";
                foreach (GridSortExpression sortExpression in Grid.MasterTableView.SortExpressions)
                {
                    Expressions += GetGridProvider(Grid).DataProvider.Dao.PoeColAspas(sortExpression.FieldName) + " " + sortExpression.SortOrderAsString() + ", ";
                }
                GetGridProvider(Grid).DataProvider.OrderBy = Expressions.Remove(Expressions.Length - 2);
            }
            // Only the current page is fetched. recordCount comes back by ref and becomes
            // VirtualItemCount, so the pager can show the total number of pages.
            Grid.DataSource = GetGridProvider(Grid).DataProvider.SelectItems(Grid.CurrentPageIndex, Grid.PageSize, ref recordCount);
            Grid.VirtualItemCount = recordCount;
        }

        protected void Grid_UpdateCommand(Object source, GridCommandEventArgs e)
        {
            GridEditableItem editableItem = ((GridEditableItem)(e.Item));
            RadGrid Grid = (RadGrid)source;

            // Item1 holds the edited values and Item2 the original key values. Only Item1 passes
            // through DefineGridInsertValues.
            var gridValues = FillGridValues(editableItem, Grid);

		    GetGridProvider(Grid).UpdateItem(this, Grid.ID, DefineGridInsertValues(Grid.ID, gridValues.Item1), gridValues.Item2);
            // A non-null PageErrors cancels the command, so the edit form stays open, and the
            // errors are copied to the page. On success the grid reloads and the form is refreshed
            // at the same record.
            if (GetGridProvider(Grid).PageErrors != null)
            {
                e.Canceled = true;
                PageErrors.Add(GetGridProvider(Grid).PageErrors);
            }
            else
            {
                Grid.DataSource = null;
                Grid.Rebind();
                this.PageShow(FormPositioningEnum.SamePage, true, false, false);
            }
        }

        protected void Grid_InsertCommand(Object source, GridCommandEventArgs e)
        {
            GridEditableItem editableItem = ((GridEditableItem)(e.Item));
            RadGrid Grid = (RadGrid)source;

            Hashtable gridInsertValues = new Hashtable();
            // Inserts carry only the new values; there are no original keys to match.
            e.Item.OwnerTableView.ExtractValuesFromItem(gridInsertValues, editableItem);
            GetGridProvider(Grid).InsertItem(this, Grid.ID, DefineGridInsertValues(Grid.ID, gridInsertValues));

            if (GetGridProvider(Grid).PageErrors != null)
            {
                e.Canceled = true;
                PageErrors.Add(GetGridProvider(Grid).PageErrors);
            }
            else
                this.PageShow(FormPositioningEnum.SamePage, true, false, false);
        }
        protected void Grid_DeleteCommand(object source, GridCommandEventArgs e)
        {
            RadGrid Grid = (RadGrid)source;
            // Deletes just the clicked row. The error handling that follows is the same as for
            // update and insert.
            this.DeleteGrid(Grid, false, (GridEditableItem)e.Item);

            if (GetGridProvider(Grid).PageErrors != null)
            {
                e.Canceled = true;
                PageErrors.Add(GetGridProvider(Grid).PageErrors);
            }
            else this.PageShow(FormPositioningEnum.SamePage, true, false, false);
        }

        public override void DeleteChildItens()
        {
            base.DeleteChildItens();
        }

        /// <summary>
        /// With DeleteAllItems false, deletes the row at SingleItem's index, then rebinds and
        /// returns. With true, it rebinds from page 0 and deletes the page's rows in turn. It
        /// repeats until the grid is empty, or returns once PageErrors holds anything.
        /// </summary>
        public void DeleteGrid(RadGrid Grid, bool DeleteAllItems, GridEditableItem SingleItem)
        {
            int i = 0;
            if (!DeleteAllItems) i = SingleItem.ItemIndex;
            else
            {
                Grid.DataSource = null;
                Grid.CurrentPageIndex = 0;
                Grid.Rebind();
            }
            while (Grid.Items.Count != 0)
            {
                if (PageErrors.Count > 0) return;
                for (int index = i; Grid.MasterTableView.Items.Count > index; index++)
                {
                    var gridValues = FillGridValues(Grid.MasterTableView.Items[index], Grid);

			        GetGridProvider(Grid).DeleteItem(this, Grid.ID, gridValues.Item1, gridValues.Item2);
                    if (GetGridProvider(Grid).PageErrors != null) PageErrors.Add(GetGridProvider(Grid).PageErrors);
                    if (!DeleteAllItems)
                    {
                        break;
                    }
                }

                Grid.DataSource = null;
                if (DeleteAllItems) Grid.CurrentPageIndex = 0;
                // Items.Count is read before Rebind, so it is the row count before the delete.
                // Removing the only row on page 3 moves the index back to page 2.
                if (!DeleteAllItems && Grid.Items.Count == 1 && Grid.CurrentPageIndex > 0) Grid.CurrentPageIndex -= 1;
                Grid.Rebind();
                if (!DeleteAllItems) return;
            }
        }

        private Tuple<Hashtable, Hashtable> FillGridValues(GridEditableItem editableItem, RadGrid Grid)
        {
            Hashtable newValues = new Hashtable();
            editableItem.OwnerTableView.ExtractValuesFromItem(newValues, editableItem);
            // The copy is shallow: both tables start with the editor values and share their
            // objects.
            Hashtable oldValues = newValues.Clone() as Hashtable;
            if (!(editableItem is GridDataInsertItem || editableItem is GridEditFormInsertItem))
            {
                // For existing rows, each data key value is added to newValues under the key's own
                // name if missing. It is also written into oldValues under the provider's field
                // key whose field Name equals that data key, so the provider can find the stored
                // row.
                var keys = Grid.MasterTableView.DataKeyNames;
                var fields = GetGridProvider(Grid).DataProvider.Item.Fields;
                foreach (var key in keys)
                {
                    var fieldData = fields.Where(f => f.Value.Name == key).Select(f => f.Key).FirstOrDefault();

                    if (!newValues.ContainsKey(key))
                        newValues.Add(key, editableItem.GetDataKeyValue(key));

                    if (!oldValues.ContainsKey(fieldData))
                    {
                        oldValues.Add(fieldData, editableItem.GetDataKeyValue(key));
                    }
                    else
                    {
                        oldValues[fieldData] = editableItem.GetDataKeyValue(key);
                    }
                }
            }
            return new Tuple<Hashtable, Hashtable>(newValues, oldValues);
        }

        public override GeneralGridProvider GetGridProvider(RadGrid Grid)
        {

            // Only Grid_TB_PARAM_OFERTA_MISSAO is mapped; any other grid ID gives null.
            switch (Grid.ID)
            {
                case "Grid_TB_PARAM_OFERTA_MISSAO":
                    return this.PageProvider.Grid_OFERTA_MISSAOProvider;
            }

            return null;
        }
        #endregion
        #region "Combo Events"

        protected void ___ComboBox2_OnItemsRequested(object sender, RadComboBoxItemsRequestedEventArgs e)
        {
            // The client context may carry "AllowFilter"; when it does not, filtering stays off.
            var AllowFilterEntry = e.Context.FirstOrDefault(c => c.Key == "AllowFilter");
            bool AllowFilter = false;
            if (AllowFilterEntry.Value != null) AllowFilter = Convert.ToBoolean(AllowFilterEntry.Value);
            // e.NumberOfItems is how many items the combo already holds, used as the offset for
            // load-on-demand. FillCombo's result tells the combo whether any more items remain.
            e.EndOfItems = PageProvider.FillCombo(PageProvider.ComboBox2Items, sender as RadComboBox, e.NumberOfItems, e.Text, AllowFilter);
        }

        #endregion
        /// <summary>
        /// A failed save runs the same callback that reloads the page with an empty parameter.
        /// </summary>
        public override void SaveFailed(GeneralDataProviderItem Item)
        {
            this.___Form1_OnSaveFailed(Item);
        }


        protected void Button1_OnClick_1(object sender, EventArgs e)
        {
            // Button1's saves are routed through ___Button1_OnClick, which handles any exception
            // from here.
            this.PageSave();
        }
    }
}
