/*
 * A browse-only page that shows one parameter record and a paged, sortable grid of groups (GC_ID,
 * GC_NOME) served by a grid provider. CreateProvider builds the page provider, and every grid
 * handler reaches the data through GetGridProvider, which maps the grid ID "Grid1" to that
 * provider's listagrupod_Grid1Provider. Grid_NeedDataSource loads one page of rows, using the
 * default order from InitializeGridData plus any user sort. The update, insert and delete handlers
 * pass the row values to the grid provider; on errors they cancel and copy them into PageErrors,
 * otherwise they rebind and reshow the page. A row command named GridColumn3 selects the clicked
 * row and redirects to a category page, passing its GC_ID as ParamGrupo.
 */
using System;
using COMPONENTS;
using System.Collections;
using Telerik.Web;
using Telerik.Web.UI;
using COMPONENTS.Data;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using PROJETO.DataProviders;
using PROJETO;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.UI;
namespace PROJETO.DataPages{
/// <summary>
/// Implementing IRequiresSessionState makes ASP.NET give this handler read and write access to
/// session state.
/// </summary>
public class ListaDeGruposPage : GeneralDataPage, System.Web.SessionState.IRequiresSessionState {

    protected Telerik.Web.UI.RadStyleSheetManager styleSheetManager;

    protected Telerik.Web.UI.RadCodeBlock HeaderCodeBlock;

    protected System.Web.UI.HtmlControls.HtmlHead Head1;

    protected Telerik.Web.UI.RadCodeBlock BodyCodeBlock;

    protected System.Web.UI.ScriptManager MainScriptManager;

    protected Telerik.Web.UI.RadLabel Label1;

    protected Telerik.Web.UI.RadButton Button17;

    protected Telerik.Web.UI.RadButton Button18;

    protected Telerik.Web.UI.RadButton Button19;

    protected System.Web.UI.HtmlControls.HtmlGenericControl Div1;

    protected Telerik.Web.UI.RadGrid Grid1;

    protected System.Web.UI.HtmlControls.HtmlGenericControl LayoutContainer1;

    protected PROJETO.Header gvLayoutHeader;

    protected PROJETO.Sidebar_Financeiro gvLayoutSidebar;

    protected Telerik.Web.UI.RadAjaxLoadingPanel ___Form1_AjaxLoading;

    protected Telerik.Web.UI.RadAjaxPanel MainAjaxPanel;

    protected System.Web.UI.HtmlControls.HtmlForm Form1;

    protected Telerik.Web.UI.RadCodeBlock EndCodeBlock;

    /// <summary>
    /// Created in CreateProvider; GetGridProvider, InitializeAlias and LoadItemFromControl all
    /// dereference it, so they throw NullReferenceException if called before it is set.
    /// </summary>
    protected PROJETO.DataProviders.ProvListaDeGruposPageProvider PageProvider;

    /// <summary>
    /// Hides the base Profile with a typed cast; the cast throws InvalidCastException if the
    /// context profile is of another type.
    /// </summary>
    protected new System.Web.Profile.DefaultProfile Profile {
        get {
            return ((System.Web.Profile.DefaultProfile)(base.Context.Profile));
        }
    }

    /// <summary>
    /// Same typed-cast pattern for the application instance, which must be the site's global_asax
    /// type.
    /// </summary>
    protected new ASP.global_asax ApplicationInstance {
        get {
            return ((ASP.global_asax)(base.Context.ApplicationInstance));
        }
    }

    /// <summary>
    /// This field and the six after it are filled by InitializeAlias from the current item. Each
    /// falls back to 0 when its value cannot be parsed, and each is published to
    /// PageProvider.AliasVariables under its own field name.
    /// </summary>
    public long PAR_CAT_TRANSFField = 0L;

    public long CC_SAIDA_CONTRIBUICAOMMField = 0L;

    public long PAR_CENTROCUSTOField = 0L;

    public double PERC_REPASSE_AMField = 0;

    public double PERC_REPASSE_NACIONALField = 0;

    public long CAT_MISSOES_AMField = 0L;

    public long CAT_MISSOES_NACIONALField = 0L;

    /// <summary>
    /// These overrides tell the base page which form, table, database, page file and project it
    /// represents; TableParameters is returned as the string "true", not a bool.
    /// </summary>
    public override string FormID { get { return "33275"; } }

    public override string TableName { get { return "TB_PARAMETRO"; } }

    public override string DatabaseName { get { return "bririvik_quarerex"; } }

    public override string PageName { get { return "ListaDeGruposPage.aspx"; } }

    public override string ProjectID { get { return "25BD3B22"; } }

    public override string TableParameters { get { return "true"; } }

    /// <summary>
    /// With PageInsert, CanEdit, CanInsert and CanDelete all false and only CanView true, the main
    /// record can only be browsed.
    /// </summary>
    public override bool PageInsert { get { return false; } }

    public override bool CanEdit { get { return false; } }

    public override bool CanInsert { get { return false; } }

    public override bool CanDelete { get { return false; } }

    public override bool CanView { get { return true; } }

    public override bool OpenInEditMode { get { return false; } }

    ///<summary>
    /// Cria o provedor de dados para a página
    ///</summary>
    public override void CreateProvider()
    {
        // Passes the page itself to the provider; this must run before any grid event or alias
        // step that reads PageProvider.
        this.PageProvider = new PROJETO.DataProviders.ProvListaDeGruposPageProvider(this);
    }

    private void InitializePageContent()
    {
    }

    public override void GridRebind()
    {
        // Going back to page 0 and clearing DataSource makes Rebind raise NeedDataSource, so the
        // rows are reloaded from the provider instead of reused. Starting at page 0 also keeps a
        // smaller result set from leaving the grid past its last page.
        this.Grid1.CurrentPageIndex = 0;
        this.Grid1.DataSource = null;
        this.Grid1.Rebind();
    }

    protected void Grid1_PreRender(Object sender, EventArgs e)
    {
        
        // With no rows, the header is hidden unless an insert row is open, so an empty grid shows
        // no bare column titles but an insert form still gets its headers.
        if (this.Grid1.MasterTableView.Items.Count == 0)
        {
            if (!this.Grid1.MasterTableView.IsItemInserted)
            {
                this.Grid1.ShowHeader = false;
            }
            else
            {
                this.Grid1.ShowHeader = true;
            }
        }
        else
        {
            this.Grid1.ShowHeader = true;
        }
    }

    ///<summary>
    /// Executa a inicialização da página
    ///</summary>
    protected override void OnInit(System.EventArgs e)
    {
        // The panel is assigned before base.OnInit so the base class works with this page's main
        // AJAX panel. Both scripts wait 100 ms so they run after the AJAX response is applied;
        // InitializeClient is queued only on postbacks, and RegisterClientValidateScript on every
        // request.
        this.AjaxPanel = this.MainAjaxPanel;
        if (this.IsPostBack)
        {
            this.AjaxPanel.ResponseScripts.Add("setTimeout(\"InitializeClient();\",100);");
        }
        this.AjaxPanel.ResponseScripts.Add("setTimeout(\"RegisterClientValidateScript();\",100);");
        // PageInsert is false here, so this call happens on every init; DisableEnableContros has
        // an empty body in this class.
        if (!PageInsert)
            DisableEnableContros(false);

        base.OnInit(e);
    }

    ///<summary>
    /// Transfere os dados da página para o provedor
    ///</summary>
    public override void UpdateItemFromControl(PROJETO.DataProviders.GeneralDataProviderItem Item)
    {
        // The state check has an empty body, so in practice this method only refreshes the alias
        // values from Item.
        if (this.PageState != PROJETO.FormStateEnum.Browse && this.IsPostBack)
        {
        }
        InitializeAlias(Item);
    }

    ///<summary>
    /// Carrega os dados da página para o item
    ///<param name="EnableValidation">Indica se os valores devem ser validados</param>
    ///</summary>
    public override PROJETO.DataProviders.GeneralDataProviderItem LoadItemFromControl(bool EnableValidation)
    {
        // Starts from the provider's item for the current DataProvider. In Browse state that item
        // is replaced by the record reselected at PageNumber, so validation checks the stored
        // values.
        PROJETO.DataProviders.GeneralDataProviderItem tempItem = this.PageProvider.GetDataProviderItem(this.DataProvider);
        if (this.PageState == PROJETO.FormStateEnum.Browse)
        {
            tempItem = PageProvider.MainProvider.DataProvider.SelectItem(this.PageNumber,FormPositioningEnum.SamePage);
        }
        // Aliases are refreshed before Validate so the provider sees current values;
        // FillAuxiliarTables runs only in Insert state. A null item is tolerated by
        // InitializeAlias because each parse sits in its own try/catch and falls back to 0.
        if(EnableValidation){
            InitializeAlias(tempItem);
            if (PageState == PROJETO.FormStateEnum.Insert)
            {
                this.FillAuxiliarTables();
            }

            this.PageProvider.Validate(tempItem);
        }
        // Errors are copied into PageErrors only when an item exists; a null item is returned as
        // is.
        if (tempItem != null)
            this.PageErrors.Add(tempItem.Errors);
        return tempItem;
    }

    public override void DefineMask()
    {
    }

    public override void DefineStartScripts()
    {
    }

    ///<summary>
    /// Habilita/Desabilita os valores por operação
    ///</summary>
    public override void DisableEnableContros(bool Action)
    {
    }

    ///<summary>
    /// Limpa os campos da página
    ///</summary>
    public override void ClearFields(bool ShouldClearFields)
    {
        if (ShouldClearFields)
        {
        }
        // Controls are disabled only when the page is browsing and cannot insert; any other state
        // enables them. ShouldClearFields has nothing to clear on this page.
        if (!PageInsert && this.PageState == PROJETO.FormStateEnum.Browse)
            DisableEnableContros(false);
        else
            DisableEnableContros(true);
    }

    ///<summary>
    /// Mostra os valores iniciais
    ///</summary>
    public override void ShowInitialValues()
    {
    }

    public override void PageEdit()
    {
        // Controls are enabled before the base edit logic runs.
        DisableEnableContros(true);
        base.PageEdit();
    }

    public override void ShowFormulas()
    {
        // Escapes angle brackets so the label text shows literally instead of as markup: "<b>"
        // becomes "&lt;b&gt;". A second call changes nothing more, because the replacements
        // contain no angle brackets.
        this.Label1.Text = this.Label1.Text.Replace("<","&lt;");
        this.Label1.Text = this.Label1.Text.Replace(">","&gt;");
    }

    ///<summary>
    /// Inicializa os valores da página a partir do item
    ///<param name="Item">Item a partir do qual a página será inicializada</param>
    ///</summary>
    public override void DefinePageContent(PROJETO.DataProviders.GeneralDataProviderItem Item)
    {
        InitializePageContent();
        base.DefinePageContent(Item);
    }

    ///<summary>
    /// Inicializa os campos do item com valores da página
    ///<param name="Item">Item a partir do qual os alias serão definidos</param>
    ///</summary>
    public override void InitializeAlias(PROJETO.DataProviders.GeneralDataProviderItem Item)
    {
        // A new dictionary is made on each call, so entries from earlier calls never remain and
        // the Add calls below cannot hit duplicate keys; the Clear that follows has nothing to
        // remove.
        this.PageProvider.AliasVariables = new System.Collections.Generic.Dictionary<string,object>();
        this.PageProvider.AliasVariables.Clear();
        // Each value is read as formatted text and parsed with the current culture. Any failure,
        // such as a missing field, a null item or text that is not a number, leaves the field at
        // 0. Under a culture that uses a decimal comma, "12,5" in PERC_REPASSE_AM becomes 12.5.
        try{ PAR_CAT_TRANSFField = Int64.Parse(Item["PAR_CAT_TRANSF"].GetFormattedValue(), System.Globalization.CultureInfo.CurrentCulture); } catch {PAR_CAT_TRANSFField = 0;}
        try{ CC_SAIDA_CONTRIBUICAOMMField = Int64.Parse(Item["CC_SAIDA_CONTRIBUICAOMM"].GetFormattedValue(), System.Globalization.CultureInfo.CurrentCulture); } catch {CC_SAIDA_CONTRIBUICAOMMField = 0;}
        try{ PAR_CENTROCUSTOField = Int64.Parse(Item["PAR_CENTROCUSTO"].GetFormattedValue(), System.Globalization.CultureInfo.CurrentCulture); } catch {PAR_CENTROCUSTOField = 0;}
        try{ PERC_REPASSE_AMField = Double.Parse(Item["PERC_REPASSE_AM"].GetFormattedValue(), System.Globalization.CultureInfo.CurrentCulture); } catch {PERC_REPASSE_AMField = 0;}
        try{ PERC_REPASSE_NACIONALField = Double.Parse(Item["PERC_REPASSE_NACIONAL"].GetFormattedValue(), System.Globalization.CultureInfo.CurrentCulture); } catch {PERC_REPASSE_NACIONALField = 0;}
        try{ CAT_MISSOES_AMField = Int64.Parse(Item["CAT_MISSOES_AM"].GetFormattedValue(), System.Globalization.CultureInfo.CurrentCulture); } catch {CAT_MISSOES_AMField = 0;}
        try{ CAT_MISSOES_NACIONALField = Int64.Parse(Item["CAT_MISSOES_NACIONAL"].GetFormattedValue(), System.Globalization.CultureInfo.CurrentCulture); } catch {CAT_MISSOES_NACIONALField = 0;}
        this.PageProvider.AliasVariables.Add("PAR_CAT_TRANSFField", this.PAR_CAT_TRANSFField);
        this.PageProvider.AliasVariables.Add("CC_SAIDA_CONTRIBUICAOMMField", this.CC_SAIDA_CONTRIBUICAOMMField);
        this.PageProvider.AliasVariables.Add("PAR_CENTROCUSTOField", this.PAR_CENTROCUSTOField);
        this.PageProvider.AliasVariables.Add("PERC_REPASSE_AMField", this.PERC_REPASSE_AMField);
        this.PageProvider.AliasVariables.Add("PERC_REPASSE_NACIONALField", this.PERC_REPASSE_NACIONALField);
        this.PageProvider.AliasVariables.Add("CAT_MISSOES_AMField", this.CAT_MISSOES_AMField);
        this.PageProvider.AliasVariables.Add("CAT_MISSOES_NACIONALField", this.CAT_MISSOES_NACIONALField);
        // The page instance is also published, under the key "BasePage", so provider code gets a
        // reference to it alongside the numeric values.
        this.PageProvider.AliasVariables.Add("BasePage", this);
    }

    ///<summary>
    /// Executa localmente o comando recebido do controle
    ///<param name="CommandName">Nome do comando recebido do controle</param>
    ///</summary>
    public override void ExecuteServerCommandRequest(string CommandName, string TargetName, string[] Parameters)
    {
        // Every command received from a control is handled locally; this page adds no other
        // dispatch.
        this.ExecuteLocalCommandRequest(CommandName, TargetName, Parameters);
    }

    ///<summary>
    /// Carrega o item a partir dos dados preenchidos nos controles da tela
    ///<param name="EnableValidation">Indica se os valores devem ser validados</param>
    ///<param name="GridId">Grid de onde serão pegos os valores</param>
    ///</summary>
    public override PROJETO.DataProviders.GeneralDataProviderItem LoadItemFromGridControl(bool EnableValidation, string GridId)
    {
        // Any GridId other than "Grid1" falls through and returns null.
        PROJETO.DataProviders.GeneralDataProviderItem GridItem = null;
        switch (GridId)
        {
            case "Grid1":
            // Reuses the provider's current item if it has one, otherwise gets a fresh one.
            // Relation fields are set first, then GC_ID and GC_NOME are copied from GridData, then
            // aliases are set, and validation runs only when requested.
            if (this.PageProvider.listagrupod_Grid1Provider.DataProvider.Item == null){
                GridItem = this.PageProvider.listagrupod_Grid1Provider.GetDataProviderItem();
            }else{
                GridItem = this.PageProvider.listagrupod_Grid1Provider.DataProvider.Item;
            }
            this.PageProvider.listagrupod_Grid1Provider.RaiseSetRelationFields(this.PageProvider.listagrupod_Grid1Provider, GridItem);
            GridItem.SetFieldValue(GridItem["GC_ID"], this.PageProvider.listagrupod_Grid1Provider.GridData["GC_ID"]);
            GridItem.SetFieldValue(GridItem["GC_NOME"], this.PageProvider.listagrupod_Grid1Provider.GridData["GC_NOME"]);
            this.PageProvider.listagrupod_Grid1Provider.InitializeAlias(GridItem);
            if(EnableValidation){
                this.PageProvider.listagrupod_Grid1Provider.Validate(GridItem);
            }
                break;
        }
        return GridItem;
    }

    public override void setGridPerm()
    {
        // Without insert permission the command bar, including its add button, is hidden.
        if (!PageOperations.AllowInsert)
        {
            this.Grid1.MasterTableView.CommandItemDisplay = GridCommandItemDisplay.None;
        }
        // The first column is hidden only if it is the edit column and updates are not allowed.
        // The last column is hidden only if it is a button column whose command is "Delete" and
        // deletes are not allowed.
        if (this.Grid1.Columns[0] is GridEditCommandColumn && !PageOperations.AllowUpdate)
        {
            this.Grid1.Columns[0].Visible = false;
        }
        if (this.Grid1.Columns.Count > 0 && this.Grid1.Columns[this.Grid1.Columns.Count - 1] is GridButtonColumn && (this.Grid1.Columns[this.Grid1.Columns.Count - 1] as GridButtonColumn).CommandName == "Delete" && !PageOperations.AllowDelete)
        {
            this.Grid1.Columns[this.Grid1.Columns.Count - 1].Visible = false;
        }
    }

    protected void Grid1_ItemCreated(Object sender, GridItemEventArgs e)
    {
        if (e.Item is GridEditableItem && e.Item.IsInEditMode)
        {
            // Each time an edit-mode item is created, the edit column switches width: 20 becomes
            // 70 while the column is visible, and any other width (such as 70) is set back to 20.
            if (this.Grid1.Columns[0].ColumnType == "GridEditCommandColumn" && PageOperations.AllowUpdate)
            {
    	        if (this.Grid1.Columns[0].HeaderStyle.Width == 20 && this.Grid1.Columns[0].Visible)
    	        {
    	            this.Grid1.Columns[0].HeaderStyle.Width = 70;
    	        }
    	        else
    	        {
    	            this.Grid1.Columns[0].HeaderStyle.Width = 20;
    	        }
            }
            GridEditableItem editedItem = (GridEditableItem)e.Item;

            // The GridColumn1 editor gets the ten-character mask "9999999999" with length 10, runs
            // OnMaskBlur when it loses focus, and is marked with isGrid for the client mask code;
            // ApplyMasks then applies the base page's mask handling.
            TextBox EditBox = ((GridTextBoxColumnEditor)editedItem.EditManager.GetColumnEditor("GridColumn1")).TextBoxControl;
            EditBox.Width = 78;
            Mask.SetMask(EditBox, @"9999999999", 10, true);
            EditBox.Attributes.Add("onblur","OnMaskBlur();");
            EditBox.Attributes.Add("isGrid", "true");
            this.ApplyMasks(EditBox);

            EditBox = ((GridTextBoxColumnEditor)editedItem.EditManager.GetColumnEditor("GridColumn2")).TextBoxControl;
            EditBox.Width = 278;
            // The GridColumn2 editor is checked on the client by GridColumn2_Validation, and its
            // message says GC_NOME cannot be empty. The script re-attaches validationEngine to
            // #Grid1 after each AJAX response so the new edit box is included.
            EditBox.Attributes.Add("data-validation-engine","validate[funcCall[GridColumn2_Validation]]");
            EditBox.Attributes.Add("data-validation-message", "GC_NOME não pode ser vazio!");
            this.AjaxPanel.ResponseScripts.Add("jQuery(\"#Grid1\").validationEngine();");
            this.GridItemCreatedFinished(sender, e);
        }
    }

    protected void Grid1_ItemDataBound(Object sender, GridItemEventArgs e)
    {
        // The page-size combo and its label are hidden in the pager, so users cannot change the
        // page size.
        if (e.Item is GridPagerItem)
        {
            GridPagerItem pagerItem = (GridPagerItem)e.Item;
            RadComboBox PageSizeComboBox = (RadComboBox)pagerItem.FindControl("PageSizeComboBox");
            PageSizeComboBox.Visible = false;
            Label ChangePageSizeLabel = (Label)pagerItem.FindControl("ChangePageSizeLabel");
            ChangePageSizeLabel.Visible = false;
        }
    }

    protected void Grid1_ItemCommand(Object source, GridCommandEventArgs e)
    {
        RadGrid gridSource = ((RadGrid)source); 
        // Starting an insert closes any open edit forms, and starting an edit closes the insert
        // form, so only one form is open at a time.
        if (e.CommandName == RadGrid.InitInsertCommandName)
        {
            gridSource.MasterTableView.ClearEditItems();
        }
        if (e.CommandName == RadGrid.FilterCommandName)
        {
        // Filtering forces the header on, since Grid1_PreRender would otherwise hide it when the
        // filter leaves no rows, and turns off the group panel, footer and status bar.
        gridSource.MasterTableView.ShowHeader = true;
        gridSource.ShowGroupPanel = false;
        gridSource.ShowFooter = false;
        gridSource.ShowStatusBar = false;
        }

        if (e.CommandName == RadGrid.EditCommandName)
        {
            e.Item.OwnerTableView.IsItemInserted = false;
        }
        
        // Expanding a row collapses every other expanded row in the same table, so at most one
        // stays open.
        if (e.CommandName == RadGrid.ExpandCollapseCommandName)
        {
            foreach (GridItem item in e.Item.OwnerTableView.Items)
            {
                if (item.Expanded && item != e.Item)
                {
                    item.Expanded = false;
                }
            }
        }
        // Exports turn paging off and ignore it, so every row is written, not just the current
        // page; the file opens in a new window.
        if (e.CommandName == RadGrid.ExportToWordCommandName || e.CommandName == RadGrid.ExportToPdfCommandName || e.CommandName == RadGrid.ExportToExcelCommandName || e.CommandName == RadGrid.ExportToCsvCommandName)
        {
            gridSource.AllowPaging = false;
            gridSource.ExportSettings.IgnorePaging = true;
            gridSource.ExportSettings.OpenInNewWindow = true;
        }
        // Runs only for ordinary data rows and for commands other than Cancel, Update and Insert.
        // A numeric CommandArgument picks a row by index, so "3" uses the fourth row of the table
        // view. Each data key is stored under the provider's alias for it when one exists,
        // otherwise under the key name, and the provider then selects that item.
        if (e.Item is GridDataItem && !(e.Item is GridDataInsertItem) && !(e.Item is GridEditFormInsertItem) && e.CommandName != RadGrid.CancelCommandName && e.CommandName != RadGrid.UpdateCommandName && e.CommandName != "Insert")
        {
            GeneralGridProvider GProvider = this.GetGridProvider(gridSource);
            Hashtable hash = new Hashtable();
            GridDataItem dataItem = (GridDataItem)e.Item;
            if (e.CommandArgument != null && e.CommandArgument.ToString() != "") {
                int ind = 0;
                if (int.TryParse(e.CommandArgument.ToString(), out ind))
                    dataItem = e.Item.OwnerTableView.Items[ind];
            }
            dataItem.ExtractValues(hash);
            foreach (string key in dataItem.OwnerTableView.DataKeyNames)
            {
                if (GProvider.DataProvider.Item.GetFieldAliasByFieldName(key) != "")
                    hash[GProvider.DataProvider.Item.GetFieldAliasByFieldName(key)] = dataItem.GetDataKeyValue(key);
                else
                    hash[key] = dataItem.GetDataKeyValue(key);
            }
            // After the selection, only the "GridColumn3" command has further handling.
            GProvider.SelectItem(this, gridSource.ID, hash);            switch(e.CommandName) {
            case "GridColumn3":
                bool redirect = true;
                try
                {
                    string redirectURL = ResolveUrl("~/Finaneiro/GrupoCategoriaPage.aspx?ParamGrupo={ParamGrupo}");

                    // GC_ID is converted to Int32 and put into the URL: an id of 42 gives
                    // "...GrupoCategoriaPage.aspx?ParamGrupo=42". A failed conversion goes to the
                    // outer catch, which adds the message to PageErrors and shows the errors.
                    redirectURL = redirectURL.Replace("{ParamGrupo}", Convert.ToInt32(GProvider.DataProvider.Item["GC_ID"].GetValue()).ToString());

                    try
                    {
                        // Exceptions raised by Redirect itself are caught by the inner handler, so
                        // they never reach the error display.
                        Response.Redirect(redirectURL);
                    }
                    catch (Exception Redirect_ex)
                    {
                    }
                }
                catch (Exception ex)
                {
                redirect = false;
                this.PageErrors.Add("Error", ex.Message);
                this.ShowErrors();
                }
              break;
            }
        }
    }

    ///<summary>
    /// Método executado no OnNavigation da página. Usado para limpar alguma modificação feita que não deve ser persistida.
    ///</summary>
    public override void RefreshOnNavigation()
    {
        // Navigating away closes any open edit or insert form so unsaved grid changes are not
        // carried along.
        this.Grid1.MasterTableView.ClearEditItems();
        this.Grid1.MasterTableView.IsItemInserted = false;
    }

    protected void Grid_Init(Object sender, EventArgs e)
    {
        RadGrid gridSource = (RadGrid)sender;
        GridFilterMenu menu = gridSource.FilterMenu;

        int i = 0;
        // The index only advances when nothing is removed, so two matches in a row are both
        // caught. With items [EqualTo, Between, NotBetween], i stays at 1 for both removals and
        // leaves [EqualTo].
        while (i < menu.Items.Count)
        {
            if (menu.Items[i].Value == "Between" || menu.Items[i].Value == "NotBetween")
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
        int count = 0;
        String orderExpression = "";
        RadGrid gridSource = (RadGrid)source;
        InitializeGridData(gridSource);
        // Builds the ORDER BY clause by appending each sort field, quoted by PoeColAspas, with its
        // order text and ", "; Remove then cuts the last ", ". With no user sort, the "[GC_ID]
        // Asc" set by InitializeGridData stays in force.
        if (gridSource.MasterTableView.SortExpressions.Count > 0) {
            foreach (GridSortExpression sortExpression in gridSource.MasterTableView.SortExpressions)
            {
              orderExpression += GetGridProvider(gridSource).DataProvider.Dao.PoeColAspas(sortExpression.FieldName) + " " + sortExpression.SortOrderAsString() + ", ";
            }
            GetGridProvider(gridSource).DataProvider.OrderBy = orderExpression.Remove(orderExpression.Length - 2);
        }
        // Only one page is fetched, and the total count comes back through count. VirtualItemCount
        // lets the pager show every page even though only one page of rows is loaded.
        gridSource.DataSource = GetGridProvider(gridSource).DataProvider.SelectItems(gridSource.CurrentPageIndex, gridSource.PageSize,ref count);
        gridSource.VirtualItemCount = count;
    }

    protected void Grid_UpdateCommand(object source, GridCommandEventArgs e)
    {
        GridEditableItem editableItem = ((GridEditableItem)(e.Item));
        RadGrid gridSource = (RadGrid)source;
        // Item1 holds the edited values and Item2 holds the key values under field aliases;
        // DefineGridInsertValues adjusts the values before the update.
        Tuple<Hashtable, Hashtable> t = this.FillGridValues(editableItem, gridSource);
        Hashtable Values = t.Item1;
        Hashtable Keys = t.Item2;
        this.GetGridProvider(gridSource).UpdateItem(this, gridSource.ID, DefineGridInsertValues(gridSource.ID, Values), Keys);
        // A non-null PageErrors from the provider means failure: e.Canceled keeps the edit form
        // open and the errors go to the page. On success the grid reloads and the page reshows the
        // same position.
        if (this.GetGridProvider(gridSource).PageErrors != null)
        {
            e.Canceled = true;
            this.PageErrors.Add(this.GetGridProvider(gridSource).PageErrors);
        }
        else
        {
            gridSource.DataSource = null;
            gridSource.Rebind();
            this.PageShow(FormPositioningEnum.SamePage, true);
        }
    }

    protected void Grid_InsertCommand(object source, GridCommandEventArgs e) 
    {
        GridEditableItem editableItem = ((GridEditableItem)(e.Item));
        RadGrid gridSource = (RadGrid)source;
        Hashtable Values = new Hashtable();
        // Inserted rows have no data keys yet, so only the entered values are extracted and sent.
        e.Item.OwnerTableView.ExtractValuesFromItem(Values, ((GridEditableItem)(e.Item)));
        this.GetGridProvider(gridSource).InsertItem(this, gridSource.ID, DefineGridInsertValues(gridSource.ID, Values));
        if (this.GetGridProvider(gridSource).PageErrors != null)
        {
            e.Canceled = true;
            this.PageErrors.Add(this.GetGridProvider(gridSource).PageErrors);
        }
        else
            PageShow(FormPositioningEnum.SamePage, true);
    }


    protected void Grid_DeleteCommand(object source, GridCommandEventArgs e)
    {
        RadGrid gridSource = (RadGrid)source;
        // Deletes just the clicked row; the error handling matches the update and insert handlers.
        DeleteGrid(gridSource, false, ((GridEditableItem)(e.Item)));
        if (this.GetGridProvider(gridSource).PageErrors != null)
        {
            e.Canceled = true;
            this.PageErrors.Add(this.GetGridProvider(gridSource).PageErrors);
        }
        else
            PageShow(FormPositioningEnum.SamePage, true);
    }
    ///<summary>
    ///Deleta os itens filhos ligados relation de orderm 1
    ///</summary>
    public override void DeleteChildItens()
    {
        base.DeleteChildItens();
    }
    

    ///<summary>
    ///Deleta os itens presentes dentro da grid selecionada
    ///<param name = "DeleteAllItems" >Booleano que informa se os itens deverão ser todos deletados (true) ou se deverá ser deletado o item clicado (false)</param>
    ///</summary>
    public void DeleteGrid(RadGrid Grid, bool DeleteAllItems, GridEditableItem SingleItem)
    {
        // In single mode the loop starts at the clicked row, deletes it and leaves both loops. In
        // all-items mode the grid is rebound from page 0, every row on the current page is
        // deleted, and the grid is rebound again until it is empty or PageErrors holds an entry.
        // Both tables from FillGridValues are passed to DeleteItem.
        int index = 0;
        if (!DeleteAllItems)
            index = SingleItem.ItemIndex;
        else
        {
            Grid.DataSource = null;
            Grid.CurrentPageIndex = 0;
            Grid.Rebind();
        }

        while (Grid.Items.Count != 0 && this.PageErrors.Count == 0)
        {
            for (int i = index; Grid.MasterTableView.Items.Count > i; i++)
            {
                Tuple<Hashtable, Hashtable> t = this.FillGridValues(Grid.MasterTableView.Items[i], Grid);
                Hashtable Keys = t.Item1;
                Hashtable Values = t.Item2;
                GetGridProvider(Grid).DeleteItem(this, Grid.ID, Keys, Values);
                if(GetGridProvider(Grid).PageErrors != null)
                    this.PageErrors.Add(GetGridProvider(Grid).PageErrors);
                if (!DeleteAllItems)
                {
                    break;
                }
            }
            Grid.DataSource = null;
            if (DeleteAllItems)
                Grid.CurrentPageIndex = 0;
            // The count is read before the rebind, so it still includes the deleted row. If that
            // was the only row on a later page, the grid steps back one page: deleting the sole
            // row on page index 2 shows page 1.
            if (!DeleteAllItems && Grid.Items.Count == 1 && Grid.CurrentPageIndex > 0)
                Grid.CurrentPageIndex -= 1;
            Grid.Rebind();
            if (!DeleteAllItems)
                break;
        }
    }

	private Tuple<Hashtable, Hashtable> FillGridValues(GridEditableItem editableItem, RadGrid Grid)
	{
		// The old values start as a shallow copy of the new ones. For rows that are not insert
		// rows, each data key is added to the new values under its key name if missing, and set in
		// the old values under the alias of the provider field with that name.
		Hashtable newValues = new Hashtable();
		editableItem.OwnerTableView.ExtractValuesFromItem(newValues, editableItem);
		Hashtable oldValues = newValues.Clone() as Hashtable;
		if (!((editableItem is GridDataInsertItem) || (editableItem is GridEditFormInsertItem)))
		{
			var dictionary = GetGridProvider(Grid).DataProvider.Item.Fields;
			string fieldName;
			foreach (string key in Grid.MasterTableView.DataKeyNames)
			{
				// The Fields dictionary is keyed by alias, and each entry's Name is the column
				// name, so this finds the alias for the key column.
				fieldName = dictionary.Where(f => f.Value.Name == key).Select(f => f.Key).FirstOrDefault();
				if (!newValues.ContainsKey(key))
					newValues.Add(key, editableItem.GetDataKeyValue(key));
				if (!oldValues.ContainsKey(fieldName))
				{
					oldValues.Add(fieldName, editableItem.GetDataKeyValue(key));
				}
				else
				{
					oldValues[fieldName] = editableItem.GetDataKeyValue(key);
				}
			}
		}
		return new Tuple<Hashtable, Hashtable>(newValues, oldValues);
	}	

    private void InitializeGridData(RadGrid Grid)
    {
        switch (Grid.ID) {
        case "Grid1":
    	    // Sets the default order on every data request, before Grid_NeedDataSource replaces it
    	    // with any user sort.
    	    GetGridProvider(Grid).DataProvider.OrderBy = "[GC_ID] Asc";
    	break;
        }
    }

    public override PROJETO.DataProviders.GeneralGridProvider GetGridProvider(RadGrid Grid)
    {
        // Only "Grid1" has a provider; any other grid ID returns null, and callers that use the
        // result would throw NullReferenceException.
        switch (Grid.ID) {
        case "Grid1":
            return this.PageProvider.listagrupod_Grid1Provider;
        }
        return null;
    }
}

}
