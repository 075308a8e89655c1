/*
 * Renders and saves the two repasse percentages of one TB_PARAMETRO record, picked by the
 * PAR_CAT_TRANSF value passed in the route. OnInit resolves that key, defaulting to "0", and
 * SetStartFilter turns it into the main provider's start filter. DefinePageContent copies the
 * record into the Telerik text boxes, swapping dots for commas. UpdateItemFromControl and
 * LoadItemFromControl copy the box texts back into an item. InitializeAlias parses the item's
 * fields into the public fields and republishes them, with the page itself, in
 * PageProvider.AliasVariables ahead of validation.
 */
using System;
using System.Collections.Generic;
using System.Data.OleDb;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Globalization;
using Telerik.Web.UI;

using COMPONENTS.Data;
using System.Web.Configuration;
using System.Web.Profile;
using PROJETO;
using PROJETO.DataProviders;

namespace PROJETO.DataPages
{
    public partial class entradaofertamissionaria : GeneralDataPage
    {
        /// <summary>
        /// Created in CreateProvider. Its MainProvider.DataProvider receives the start filter, and
        /// its AliasVariables dictionary is rebuilt by InitializeAlias.
        /// </summary>
        protected PrventradaofertamissionariaPageProvider PageProvider;

        /// <summary>
        /// These values are refreshed from the current item by InitializeAlias. Each one falls back
        /// to 0 when the item is null or parsing throws, and each is published to AliasVariables
        /// under its own name.
        /// </summary>
        public double PERC_REPASSE_AMField = 0;
        public double PERC_REPASSE_NACIONALField = 0;
        public Int64 PAR_CAT_TRANSFField = 0;
        public Int64 CC_SAIDA_CONTRIBUICAOMMField = 0;
        public Int64 PAR_CENTROCUSTOField = 0;
        public Int64 CAT_MISSOES_AMField = 0;
        public Int64 CAT_MISSOES_NACIONALField = 0;

        /// <summary>
        /// Key of the record to show. OnInit reads it from route data and leaves it as "0" when the
        /// route has no usable value.
        /// </summary>
        public string ParamPAR_CAT_TRANSF = "";

        public override string FormID
        {
            get { return "35708"; }
        }
        public override string TableName
        {
            get { return "TB_PARAMETRO"; }
        }
        public override string DatabaseName
        {
            get { return "bririvik_quarerex"; }
        }
        public override string PageName
        {
            get { return "entradaofertamissionaria.aspx"; }
        }
        public override string ProjectID
        {
            get { return "25BD3B22"; }
        }
        public override string TableParameters
        {
            get { return "true"; }
        }
        public override bool PageInsert
        {
            get { return true; }
        }

        /// <summary>
        /// Each read re-runs the base page's validation method, so rights are not cached on the
        /// page.
        /// </summary>
        public override bool CanEdit
        {
            get { return this.UpdateValidation(); }
        }
        public override bool CanInsert
        {
            get { return this.InsertValidation(); }
        }
        public override bool CanDelete
        {
            get { return this.DeleteValidation(); }
        }
        public override bool CanView
        {
            get { return true; }
        }
        public override bool OpenInEditMode
        {
            get { return true; }
        }

        /// <summary>
        /// Limits the main provider to rows whose quoted PAR_CAT_TRANSF column equals the
        /// parameter, converted by Dao.ToSql as a long integer. "1 = 2" matches no row, so an empty
        /// parameter or a failure while building the filter shows nothing instead of the whole
        /// table.
        /// </summary>
        public override void SetStartFilter()
        {
            try
            {
                if (!String.IsNullOrEmpty(ParamPAR_CAT_TRANSF))
                {
                    PageProvider.MainProvider.DataProvider.StartFilter = Dao.PoeColAspas("PAR_CAT_TRANSF") + " = " + Dao.ToSql(ParamPAR_CAT_TRANSF, FieldType.LongInteger, true);
                }
                else
                {
                    PageProvider.MainProvider.DataProvider.StartFilter = "1 = 2";
                }
            }
            catch
            {
                PageProvider.MainProvider.DataProvider.StartFilter = "1 = 2";
            }
        }
        public override void CreateProvider()
        {
            this.PageProvider = new PrventradaofertamissionariaPageProvider(this);
        }

        private void InitializePageContent()
        {
        }

        protected override void OnInit(EventArgs e)
        {
            try
            {
                // When the route lacks this key, the lookup yields null and ToString throws. The
                // empty catch swallows that, leaving the default below to apply.
                if (String.IsNullOrEmpty(ParamPAR_CAT_TRANSF)) ParamPAR_CAT_TRANSF = RouteData.Values["ParamPAR_CAT_TRANSF"].ToString();
            }
            catch { }
            // After this line the parameter is never empty, so SetStartFilter filters on key 0
            // rather than taking its "1 = 2" branch.
            if (String.IsNullOrEmpty(ParamPAR_CAT_TRANSF)) ParamPAR_CAT_TRANSF = "0";
            this.AjaxPanel = MainAjaxPanel;
            if (IsPostBack)
            {
                // On postbacks the AJAX panel queues a call to InitializeClient after 100 ms, so
                // client-side setup runs again after a partial update.
                this.AjaxPanel.ResponseScripts.Add("setTimeout(\"InitializeClient();\",100);");
            }
            // Requests without a referrer, such as a typed URL, are sent to the start page. Error
            // label wiring and base.OnInit happen only in the else branch.
            if (HttpContext.Current.Request.UrlReferrer == null)
            {
                HttpContext.Current.Response.Redirect(PROJETO.Utility.StartPageName);
            }
            else
            {
                this.AjaxPanel.ResponseScripts.Add("setTimeout(\"RegisterClientValidateScript();\",100);");
                this.ErrorLabel = labError;
                if (!PageInsert) DisableEnableContros(false);
                base.OnInit(e);
            }
        }

        /// <summary>
        /// The text boxes are read only on a postback outside Browse mode, since on a first load
        /// they hold no user input. Alias values are refreshed from the item in every case.
        /// </summary>
        public override void UpdateItemFromControl(GeneralDataProviderItem Item)
        {
            if (PageState != FormStateEnum.Browse && IsPostBack)
            {
                Item.SetFieldValue(Item["PERC_REPASSE_AM"], RadTextBox_PERC_REPASSE_AM.Text, false);
                Item.SetFieldValue(Item["PERC_REPASSE_NACIONAL"], RadTextBox_PERC_REPASSE_NACIONAL.Text, false);
            }
            this.InitializeAlias(Item);
        }
        /// <summary>
        /// Outside Browse mode it builds a fresh provider item from the two boxes. In Browse mode
        /// it re-selects the record at PageNumber instead. With validation on, aliases are
        /// refreshed before Validate so rules see the current values, and auxiliary tables are
        /// filled only for inserts.
        /// </summary>
        public override GeneralDataProviderItem LoadItemFromControl(bool EnableValidation)
        {
            GeneralDataProviderItem Item = PageProvider.GetDataProviderItem(this.DataProvider);
            if (PageState != FormStateEnum.Browse)
            {
                Item.SetFieldValue(Item["PERC_REPASSE_AM"], RadTextBox_PERC_REPASSE_AM.Text, false);
                Item.SetFieldValue(Item["PERC_REPASSE_NACIONAL"], RadTextBox_PERC_REPASSE_NACIONAL.Text, false);
            }
            else
            {
                Item = PageProvider.MainProvider.DataProvider.SelectItem(PageNumber, FormPositioningEnum.SamePage);
            }
            if (EnableValidation)
            {
                this.InitializeAlias(Item);
                if (PageState == FormStateEnum.Insert)
                {
                    this.FillAuxiliarTables();

                }
                this.PageProvider.Validate(Item);
            }
            // Item errors go into PageErrors even when validation was skipped.
            if (Item != null) PageErrors.Add(Item.Errors);
            return Item;
        }

        public override void DefineMask()
        {
            // The same mask is used for both boxes: eight integer digits, a comma and two
            // decimals, 11 characters in total.
            Mask.SetMask(RadTextBox_PERC_REPASSE_AM, "99999999,99", 11, true);
            Mask.SetMask(RadTextBox_PERC_REPASSE_NACIONAL, "99999999,99", 11, true);
        }

        public override void DefineStartScripts()
        {
        }
        public override void DisableEnableContros(bool Action)
        {
            RadTextBox_PERC_REPASSE_AM.Attributes.Add("EnableEdit", "True");
            RadTextBox_PERC_REPASSE_NACIONAL.Attributes.Add("EnableEdit", "True");
        }
        public override void ClearFields(bool ShouldClearFields)
        {
            RadTextBox_PERC_REPASSE_AM.Text = "";
            RadTextBox_PERC_REPASSE_NACIONAL.Text = "";
            if (ShouldClearFields)
            {
            }
            // PageInsert is true on this page, so controls are always re-enabled here.
            if (!PageInsert && PageState == FormStateEnum.Browse) DisableEnableContros(false); else DisableEnableContros(true);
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
            // Escapes angle brackets so label text shows literally. Because "&lt;" and "&gt;"
            // contain neither bracket, running this twice leaves the text unchanged.
            Label1.Text = Label1.Text.Replace("<", "&lt;");
            Label1.Text = Label1.Text.Replace(">", "&gt;");
            Label_PERC_REPASSE_AM.Text = Label_PERC_REPASSE_AM.Text.Replace("<", "&lt;");
            Label_PERC_REPASSE_AM.Text = Label_PERC_REPASSE_AM.Text.Replace(">", "&gt;");
            Label_PERC_REPASSE_NACIONAL.Text = Label_PERC_REPASSE_NACIONAL.Text.Replace("<", "&lt;");
            Label_PERC_REPASSE_NACIONAL.Text = Label_PERC_REPASSE_NACIONAL.Text.Replace(">", "&gt;");
        }

        public override void DefinePageContent(GeneralDataProviderItem Item)
        {
            try
            {
                if (Item != null)
                {

                    // Dots become commas to match the mask's separator, so "12.50" is shown as
                    // "12,50". Any exception, including a missing field, leaves the box empty.
                    RadTextBox_PERC_REPASSE_AM.Text = Item["PERC_REPASSE_AM"].GetFormattedValue().Replace(".", "\x2c");

                }
                else
                {
                    RadTextBox_PERC_REPASSE_AM.Text = "";
                }
            }
            catch { RadTextBox_PERC_REPASSE_AM.Text = ""; }
            try
            {
                if (Item != null)
                {

                    RadTextBox_PERC_REPASSE_NACIONAL.Text = Item["PERC_REPASSE_NACIONAL"].GetFormattedValue().Replace(".", "\x2c");

                }
                else
                {
                    RadTextBox_PERC_REPASSE_NACIONAL.Text = "";
                }
            }
            catch { RadTextBox_PERC_REPASSE_NACIONAL.Text = ""; }
            // Masks are applied only after both texts are set, so they format the loaded values.
            // The base implementation runs last.
            ApplyMasks(RadTextBox_PERC_REPASSE_AM);
            ApplyMasks(RadTextBox_PERC_REPASSE_NACIONAL);
            InitializePageContent();
            base.DefinePageContent(Item);
        }

        public override void InitializeAlias(GeneralDataProviderItem Item)
        {
            // A new dictionary on every call keeps values from an earlier item from lingering. It
            // also keeps the Add calls below from throwing on keys already present.
            PageProvider.AliasVariables = new Dictionary<string, object>();
            PageProvider.AliasVariables.Clear();
            try
            {
                if (Item != null)
                {

                    // The comma swap followed by double.Parse with the current culture means the
                    // result depends on that culture. Under a culture with a comma decimal
                    // separator, "12,50" parses as 12.5.
                    PERC_REPASSE_AMField = double.Parse(Item["PERC_REPASSE_AM"].GetFormattedValue().Replace(".", "\x2c"));

                }
                else
                {
                    PERC_REPASSE_AMField = 0;
                }
            }
            catch { PERC_REPASSE_AMField = 0; }
            try
            {
                if (Item != null)
                {

                    PERC_REPASSE_NACIONALField = double.Parse(Item["PERC_REPASSE_NACIONAL"].GetFormattedValue().Replace(".", "\x2c"));

                }
                else
                {
                    PERC_REPASSE_NACIONALField = 0;
                }
            }
            catch { PERC_REPASSE_NACIONALField = 0; }
            try
            {
                if (Item != null)
                {

                    // Integer keys are parsed without the comma swap. An empty or non-numeric
                    // formatted value throws and falls back to 0.
                    PAR_CAT_TRANSFField = long.Parse(Item["PAR_CAT_TRANSF"].GetFormattedValue(), CultureInfo.CurrentCulture);

                }
                else
                {
                    PAR_CAT_TRANSFField = 0;
                }
            }
            catch { PAR_CAT_TRANSFField = 0; }
            try
            {
                if (Item != null)
                {

                    CC_SAIDA_CONTRIBUICAOMMField = long.Parse(Item["CC_SAIDA_CONTRIBUICAOMM"].GetFormattedValue(), CultureInfo.CurrentCulture);

                }
                else
                {
                    CC_SAIDA_CONTRIBUICAOMMField = 0;
                }
            }
            catch { CC_SAIDA_CONTRIBUICAOMMField = 0; }
            try
            {
                if (Item != null)
                {

                    PAR_CENTROCUSTOField = long.Parse(Item["PAR_CENTROCUSTO"].GetFormattedValue(), CultureInfo.CurrentCulture);

                }
                else
                {
                    PAR_CENTROCUSTOField = 0;
                }
            }
            catch { PAR_CENTROCUSTOField = 0; }
            try
            {
                if (Item != null)
                {

                    CAT_MISSOES_AMField = long.Parse(Item["CAT_MISSOES_AM"].GetFormattedValue(), CultureInfo.CurrentCulture);

                }
                else
                {
                    CAT_MISSOES_AMField = 0;
                }
            }
            catch { CAT_MISSOES_AMField = 0; }
            try
            {
                if (Item != null)
                {

                    CAT_MISSOES_NACIONALField = long.Parse(Item["CAT_MISSOES_NACIONAL"].GetFormattedValue(), CultureInfo.CurrentCulture);

                }
                else
                {
                    CAT_MISSOES_NACIONALField = 0;
                }
            }
            catch { CAT_MISSOES_NACIONALField = 0; }
            // Key names mirror the field names exactly. "BasePage" gives any holder of
            // AliasVariables access to this page instance.
            PageProvider.AliasVariables.Add("PERC_REPASSE_AMField", PERC_REPASSE_AMField);
            PageProvider.AliasVariables.Add("PERC_REPASSE_NACIONALField", PERC_REPASSE_NACIONALField);
            PageProvider.AliasVariables.Add("PAR_CAT_TRANSFField", PAR_CAT_TRANSFField);
            PageProvider.AliasVariables.Add("CC_SAIDA_CONTRIBUICAOMMField", CC_SAIDA_CONTRIBUICAOMMField);
            PageProvider.AliasVariables.Add("PAR_CENTROCUSTOField", PAR_CENTROCUSTOField);
            PageProvider.AliasVariables.Add("CAT_MISSOES_AMField", CAT_MISSOES_AMField);
            PageProvider.AliasVariables.Add("CAT_MISSOES_NACIONALField", CAT_MISSOES_NACIONALField);
            PageProvider.AliasVariables.Add("ParamPAR_CAT_TRANSF", ParamPAR_CAT_TRANSF);
            PageProvider.AliasVariables.Add("BasePage", this);
        }
        /// <summary>
        /// Server command requests are passed unchanged to the local command handler.
        /// </summary>
        public override void ExecuteServerCommandRequest(string CommandName, string TargetName, string[] Parameters)
        {
            ExecuteLocalCommandRequest(CommandName, TargetName, Parameters);
        }
    }
}
