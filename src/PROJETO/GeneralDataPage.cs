/*
 * Gives data-entry pages a shared lifecycle on top of ASP.NET's Page. OnInit creates the provider.
 * OnLoad restores the filter and then either chooses the first state and shows the record (first
 * request) or reloads the current record and applies the posted controls (postback). PageState and
 * PageNumber live in ViewState and decide which record PageShow and SaveItem work on. PageErrors
 * collects messages during the request, and OnPreRender shows them. Commands arrive through
 * RaisePostBackEvent. A redirect made during Init or Load stops the page through an exception that
 * ProcessRequest swallows.
 */
using System;
using System.Collections;
using System.Collections.Specialized;
using System.Linq;
using System.Reflection;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using COMPONENTS.Data;
using PROJETO.DataProviders;
using Telerik.Web.UI;

namespace PROJETO
{
    ///<summary>
    /// Operações permitidas na página
    ///</summary>
    public class PageOperations
    {
        public bool AllowInsert { get; set; }
        public bool AllowUpdate { get; set; }
        public bool AllowDelete { get; set; }
    }

    ///<summary>
    /// Base das páginas de dados: cria o provedor, define o estado (navegação, inclusão, edição),
    /// mostra o registro corrente, grava e executa os comandos enviados à página
    ///</summary>
    public abstract class GeneralDataPage : Page, IPostBackEventHandler
    {
        /// <summary>
        /// A new collection for each page instance that is not kept in ViewState, so errors last
        /// only for the current request.
        /// </summary>
        private readonly NameValueCollection pageErrors = new NameValueCollection();

        public abstract string FormID { get; }
        public abstract string TableName { get; }
        public abstract string DatabaseName { get; }
        public abstract string PageName { get; }
        public abstract string ProjectID { get; }
        public abstract string TableParameters { get; }
        public abstract bool PageInsert { get; }
        public abstract bool CanEdit { get; }
        public abstract bool CanInsert { get; }
        public abstract bool CanDelete { get; }
        public abstract bool CanView { get; }
        public abstract bool OpenInEditMode { get; }

        public RadAjaxPanel AjaxPanel { get; set; }
        public RadLabel ErrorLabel { get; set; }
        public GeneralDataProvider DataProvider { get; set; }
        /// <summary>
        /// Goes through DataProvider, which stays null until CreateProvider runs in OnInit.
        /// </summary>
        public DataAccessObject Dao { get { return DataProvider.Dao; } }
        public NameValueCollection PageErrors { get { return pageErrors; } }

        public FormStateEnum PageState
        {
            // Casting to a nullable enum makes a missing ViewState entry fall back to Browse.
            get { return (FormStateEnum?)ViewState["PageState"] ?? FormStateEnum.Browse; }
            set { ViewState["PageState"] = value; }
        }

        public int PageNumber
        {
            get { return (int?)ViewState["PageNumber"] ?? 0; }
            set { ViewState["PageNumber"] = value; }
        }

        public PageOperations PageOperations
        {
            // A new object on each read; changing its properties does not affect the page.
            get { return new PageOperations { AllowInsert = CanInsert, AllowUpdate = CanEdit, AllowDelete = CanDelete }; }
        }

        /// <summary>
        /// Called from OnInit; it must set DataProvider before OnLoad uses it.
        /// </summary>
        public abstract void CreateProvider();
        public abstract void UpdateItemFromControl(GeneralDataProviderItem Item);
        public abstract GeneralDataProviderItem LoadItemFromControl(bool EnableValidation);
        public abstract void DefineMask();
        public abstract void DefineStartScripts();
        public abstract void DisableEnableContros(bool Action);
        public abstract void ClearFields(bool ShouldClearFields);
        public abstract void ShowInitialValues();
        public abstract void ShowFormulas();
        public abstract void InitializeAlias(GeneralDataProviderItem Item);
        public abstract void ExecuteServerCommandRequest(string CommandName, string TargetName, string[] Parameters);

        public virtual void SetStartFilter() { }
        public virtual void GridRebind() { }
        public virtual void DefinePageContent(GeneralDataProviderItem Item) { }
        public virtual void setGridPerm() { }
        public virtual void RefreshOnNavigation() { }
        public virtual void DeleteChildItens() { }
        public virtual void SaveFailed(GeneralDataProviderItem Item) { }
        public virtual GeneralGridProvider GetGridProvider(RadGrid Grid) { return null; }
        /// <summary>
        /// GeneralGridProvider's save reads Errors on the item returned here, so pages whose grids
        /// save through it need to override this.
        /// </summary>
        public virtual GeneralDataProviderItem LoadItemFromGridControl(bool EnableValidation, string GridId) { return null; }

        public virtual void PageEdit()
        {
            PageState = FormStateEnum.Edit;
        }

        // Permissões do usuário: este módulo não tem controle de acesso
        public bool UpdateValidation() { return true; }
        public bool InsertValidation() { return true; }
        public bool DeleteValidation() { return true; }

        ///<summary>
        /// Tabelas auxiliares preenchidas antes de validar uma inclusão: nenhuma neste módulo
        ///</summary>
        public void FillAuxiliarTables() { }

        ///<summary>
        /// Fim da criação de um item de grid em edição: nada a acrescentar neste módulo
        ///</summary>
        public void GridItemCreatedFinished(object sender, GridItemEventArgs e) { }

        ///<summary>
        /// Valores padrão de uma inclusão pela grid: os digitados
        ///</summary>
        public Hashtable DefineGridInsertValues(string GridId, Hashtable Values)
        {
            return Values;
        }

        public void ApplyMasks(TextBox Control)
        {
            // An onblur handler that is already set is kept.
            if (Control.Attributes["onblur"] == null) Control.Attributes["onblur"] = "OnMaskBlur();";
        }

        ///<summary>
        /// O Mono encerra o pedido redirecionado (Response.End) abortando a thread, e às vezes não desfaz esse abort
        /// (ou o lança de novo) quando a página o capturou (catch (Exception) em volta de Response.Redirect).
        /// Aqui o End só conclui o pedido, e a página para no passo seguinte ao redirecionamento
        ///</summary>
        public override void ProcessRequest(HttpContext context)
        {
            // The method is non-public, so it is reached through reflection, before the page
            // lifecycle starts.
            typeof(HttpContext).GetMethod("EndTimeoutPossible", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(context, null);
            try
            {
                // ASP.NET wraps an exception thrown inside the page lifecycle in
                // HttpUnhandledException; the filter ends the request quietly only for the one
                // from StopWhenRedirected, and other errors still propagate.
                base.ProcessRequest(context);
            }
            catch (HttpUnhandledException ex) when (ex.InnerException is RedirectedException)
            {
            }
        }

        private class RedirectedException : Exception { }

        private void StopWhenRedirected()
        {
            // Throwing here skips the rest of the lifecycle, including rendering, once
            // Response.Redirect has set a location.
            if (Response.RedirectLocation != null) throw new RedirectedException();
        }

        protected override void OnInitComplete(EventArgs e)
        {
            // The same check runs at LoadComplete, so a redirect made in Init or Load stops the
            // page before the next stage.
            StopWhenRedirected();
            base.OnInitComplete(e);
        }

        protected override void OnLoadComplete(EventArgs e)
        {
            StopWhenRedirected();
            base.OnLoadComplete(e);
        }

        protected override void OnInit(EventArgs e)
        {
            base.OnInit(e);
            // Runs after base.OnInit, so Init event handlers do not see a DataProvider yet.
            CreateProvider();
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            SetStartFilter();
            // A filter saved after an insert overrides the one SetStartFilter just set, so later
            // postbacks keep using it.
            if (ViewState["SavedFilter"] != null) DataProvider.StartFilter = (string)ViewState["SavedFilter"];
            if (!IsPostBack)
            {
                // SelectItem runs only when OpenInEditMode is true. A record found gives Edit; if
                // none is found, PageInsert gives Insert and otherwise Browse. When OpenInEditMode
                // is false, the state is always Browse.
                bool Found = OpenInEditMode && DataProvider.SelectItem(0, FormPositioningEnum.SamePage) != null;
                PageState = Found ? FormStateEnum.Edit : (OpenInEditMode && PageInsert ? FormStateEnum.Insert : FormStateEnum.Browse);
                PageShow(FormPositioningEnum.SamePage, true);
            }
            else
            {
                // Outside Insert, the record at PageNumber is reloaded and the posted values are
                // applied to it; when none exists, a fresh item from CreateItemFields takes them.
                GeneralDataProviderItem Item = PageState == FormStateEnum.Insert ? null : DataProvider.SelectItem(PageNumber, FormPositioningEnum.SamePage);
                UpdateItemFromControl(Item ?? new GeneralDataProviderItem(DataProvider.CreateItemFields()));
            }
        }

        ///<summary>
        /// Mostra o registro da página corrente (ou o formulário vazio na inclusão)
        ///</summary>
        public void PageShow(FormPositioningEnum Positioning, bool UpdateContent, bool RebindGrids = false, bool ClearErrors = false)
        {
            // Errors are kept by default so that ones added earlier in the request still reach
            // OnPreRender.
            if (ClearErrors) PageErrors.Clear();
            if (UpdateContent)
            {
                GeneralDataProviderItem Item = PageState == FormStateEnum.Insert ? null : DataProvider.SelectItem(PageNumber, Positioning);
                // A null item, from Insert state or from no record at PageNumber, gives the empty
                // form with its initial values.
                if (Item == null)
                {
                    ClearFields(true);
                    ShowInitialValues();
                }
                else DefinePageContent(Item);
            }
            ShowFormulas();
            DefineMask();
            DefineStartScripts();
            setGridPerm();
            if (RebindGrids) GridRebind();
        }

        ///<summary>
        /// Grava o registro da página: inclui ou altera conforme o estado
        ///</summary>
        public void PageSave()
        {
            // Errors recorded while loading, or earlier in the request, keep SaveItem from
            // running.
            GeneralDataProviderItem Item = LoadItemFromControl(true);
            try
            {
                if (PageErrors.Count == 0) SaveItem(Item);
            }
            catch (Exception ex)
            {
                // A failed insert or update becomes an Error entry instead of an unhandled
                // exception.
                PageErrors.Add("Error", ex.Message);
            }
            if (PageErrors.Count > 0)
            {
                ShowErrors();
                SaveFailed(Item);
                // Returning before PageShow leaves the controls with the values the user posted.
                return;
            }
            PageShow(FormPositioningEnum.SamePage, true);
        }

        private void SaveItem(GeneralDataProviderItem Item)
        {
            if (PageState == FormStateEnum.Insert)
            {
                DataProvider.InsertItem(Item);
                // When any key field is still null after InsertItem, the page stays in Insert.
                if (DataProvider.KeyFields.All(k => Item[Item.GetFieldAliasByFieldName(k)].Value != null))
                {
                    // The key filter becomes the start filter and is saved in ViewState; with
                    // PageNumber 0 and Edit state, the next PageShow selects the first record
                    // under that filter.
                    ViewState["SavedFilter"] = DataProvider.StartFilter = DataProvider.KeyFilter(k => Item[Item.GetFieldAliasByFieldName(k)].Value);
                    PageNumber = 0;
                    PageState = FormStateEnum.Edit;
                }
            }
            else
            {
                GeneralDataProviderItem Current = DataProvider.SelectItem(PageNumber, FormPositioningEnum.SamePage);
                // Keys are copied from the record at PageNumber, so the update targets the shown
                // record whatever keys were posted; if there is no record there, the exception is
                // caught in PageSave and shown as an error.
                foreach (string Key in DataProvider.KeyFields) Item[Item.GetFieldAliasByFieldName(Key)].Value = Current[Current.GetFieldAliasByFieldName(Key)].Value;
                DataProvider.UpdateItem(Item);
            }
        }

        ///<summary>
        /// Executa os comandos da própria página
        ///</summary>
        public void ExecuteLocalCommandRequest(string CommandName, string TargetName, string[] Parameters)
        {
            // Any other command name is ignored.
            if (CommandName == "Save") PageSave();
        }

        ///<summary>
        /// Comando enviado à página (__doPostBack('__Page', 'Comando;Alvo;p1,p2'))
        ///</summary>
        public void RaisePostBackEvent(string eventArgument)
        {
            // Example: "Save;Form1;a,b" gives the command Save, the target Form1 and the
            // parameters a and b. "Save" alone gives an empty target and no parameters, and a null
            // argument gives an empty command name.
            string[] Parts = (eventArgument ?? "").Split(';');
            ExecuteServerCommandRequest(Parts[0], Parts.Length > 1 ? Parts[1] : "", Parts.Length > 2 ? Parts[2].Split(',') : new string[0]);
        }

        private System.Collections.Generic.IEnumerable<string> ErrorMessages()
        {
            // Several messages added under the same key are each listed separately.
            return PageErrors.AllKeys.SelectMany(k => PageErrors.GetValues(k));
        }

        public void ShowErrors()
        {
            // Each message is HTML-encoded and joined with <br/>; with no errors, the label text
            // is cleared.
            if (ErrorLabel != null)
                ErrorLabel.Text = string.Join("<br/>", ErrorMessages().Select(HttpUtility.HtmlEncode));
        }

        protected override void OnPreRender(EventArgs e)
        {
            base.OnPreRender(e);
            // Makes ASP.NET render the __doPostBack script that command postbacks to the page use.
            ClientScript.GetPostBackEventReference(this, "");
            ShowErrors();
            // Without an error label, the messages go to a browser alert through AjaxPanel, which
            // must then be set; passing true to JavaScriptStringEncode adds the surrounding
            // quotes.
            if (ErrorLabel == null && PageErrors.Count > 0)
                AjaxPanel.ResponseScripts.Add("alert(" + HttpUtility.JavaScriptStringEncode(string.Join("\n", ErrorMessages()), true) + ");");
        }
    }
}
