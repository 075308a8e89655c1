/*
 * Serves a page that lists TB_PARAM_OFERTA_MISSAO records in one RadGrid, with paging and sorting
 * done on the server, and edits them row by row inside the grid. Grid_NeedDataSource gets one page
 * of rows from the grid provider, which GetGridProvider finds by grid ID. The insert, update and
 * delete handlers pull cell values out of the row and pass them to the same provider. When the
 * provider reports PageErrors, the handler cancels the grid command and copies the errors to the
 * page. Otherwise it refreshes with PageShow. InitializeAlias copies the current record's fields
 * into the page fields and into the provider's AliasVariables, and LoadItemFromControl and
 * UpdateItemFromControl refresh those values through it.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using Telerik.Web.UI;
using COMPONENTS.Data;
using PROJETO;
using PROJETO.DataProviders;

namespace PROJETO.DataPages
{
	/// <summary>
	/// Page-level editing and inserting are fixed off here, so all changes to the data go through
	/// the grid's own insert, update and delete commands.
	/// </summary>
	public class TB_PARAM_OFERTA_MISSAO_Grid : GeneralDataPage, System.Web.SessionState.IRequiresSessionState
	{		
		protected RadStyleSheetManager styleSheetManager;
		protected RadCodeBlock HeaderCodeBlock;
		protected HtmlHead Head1;
		protected RadCodeBlock BodyCodeBlock;
		protected ScriptManager MainScriptManager;
		protected RadLabel labModuleTitle;
		protected RadGrid Grid_TB_PARAM_OFERTA_MISSAO;
		protected RadLabel labError;
		protected HtmlGenericControl LayoutContainer1;
		protected RadAjaxLoadingPanel ___Form1_AjaxLoading;
		protected RadAjaxPanel MainAjaxPanel;
		protected HtmlForm Form1;
		protected RadCodeBlock EndCodeBlock;
		protected DataProviders.TB_PARAM_OFERTA_MISSAO_GridPageProvider PageProvider;

		// Profile
		protected new global::System.Web.Profile.DefaultProfile Profile { get { return ((global::System.Web.Profile.DefaultProfile)(Context.Profile)); } }
		protected new global::ASP.global_asax ApplicationInstance { get { return ((global::ASP.global_asax)(Context.ApplicationInstance)); } }
		/// <summary>
		/// These hold the current item's values for InitializeAlias. Each one falls back to 0 or ""
		/// when there is no item or its value does not parse.
		/// </summary>
		public long IDFERTAMISSAOField = 0;
		public String OFERTA_DESTINOField = "";
		public Double PERC_DESTINOField = 0;
		public long CAT_IDField = 0;
		public String CAT_NOMEField = "";
		public long GC_IDField = 0;

		public override string FormID { get { return "35698"; } }
		public override string TableName { get { return "TB_PARAM_OFERTA_MISSAO"; } }
		public override string DatabaseName { get { return "fenvirix"; } }
		public override string PageName { get { return "TB_PARAM_OFERTA_MISSAO_Grid.aspx"; } }
		public override string ProjectID { get { return "25BD3B22"; } }
		public override string TableParameters { get { return "false"; } }
		public override bool PageInsert { get { return false; } }
		public override bool CanEdit { get { return false; } }
		public override bool CanInsert { get { return false; } }
		/// <summary>
		/// DeleteValidation is called every time CanDelete is read, so the answer can change
		/// between requests.
		/// </summary>
		public override bool CanDelete { 
			get { 
				return this.DeleteValidation(); 
			} 
		}
		public override bool CanView { get { return true; } }
		public override bool OpenInEditMode { get { return false; } }

		/// <summary>
		/// PageProvider is dereferenced by InitializeAlias, LoadItemFromControl,
		/// LoadItemFromGridControl and GetGridProvider, so it has to be built before any of them
		/// run.
		/// </summary>
		public override void CreateProvider()
		{
			PageProvider = new DataProviders.TB_PARAM_OFERTA_MISSAO_GridPageProvider(this);
		}

		private void InitializePageContent()
		{
		}

		/// <summary>
		/// Setting DataSource to null makes Rebind raise NeedDataSource again, so the grid fetches
		/// its first page fresh instead of reusing the data it has bound.
		/// </summary>
		public override void GridRebind()
		{
			this.Grid_TB_PARAM_OFERTA_MISSAO.CurrentPageIndex = 0;
            this.Grid_TB_PARAM_OFERTA_MISSAO.DataSource = null;
			this.Grid_TB_PARAM_OFERTA_MISSAO.Rebind();
		}

		protected override void OnInit(EventArgs e)
		{
			// AjaxPanel is assigned first because the next lines add scripts to its
			// ResponseScripts.
			this.AjaxPanel = MainAjaxPanel;
			if (this.IsPostBack)
			{
				// InitializeClient is queued only on postbacks. The validation registration below
				// is queued on every request. Both run after a 100 ms setTimeout delay.
				AjaxPanel.ResponseScripts.Add("setTimeout(\"InitializeClient();\",100);");
			}
			AjaxPanel.ResponseScripts.Add("setTimeout(\"RegisterClientValidateScript();\",100);");
			this.ErrorLabel = labError;
			// PageInsert is fixed at false, so this call runs on every init.
			if (PageInsert == false) DisableEnableContros(false);
			base.OnInit(e);
		}

		public override void UpdateItemFromControl(GeneralDataProviderItem Item)
		{
			if ((PageState != FormStateEnum.Browse) && this.IsPostBack)
			{
			}
			// The aliases are refreshed whatever the page state is.
			InitializeAlias(Item);
		}

		/// <summary>
		/// In Browse state the record at PageNumber is re-read from the main provider. In any other
		/// state a new item gets the table's current sequence. With validation on, aliases are
		/// refreshed and auxiliary tables are filled only for Insert. Then Validate runs, and the
		/// item's errors are added to PageErrors.
		/// </summary>
		public override GeneralDataProviderItem LoadItemFromControl(bool EnableValidation)
		{
			GeneralDataProviderItem Item = PageProvider.GetDataProviderItem(DataProvider);
			if (PageState != FormStateEnum.Browse)
			{
				DataProvider.SetCurrentTableSequence(Item);
			}
			else
			{
				Item = PageProvider.MainProvider.DataProvider.SelectItem(PageNumber, FormPositioningEnum.SamePage);
            }
			if (EnableValidation)
			{
				InitializeAlias(Item);
				if (PageState == FormStateEnum.Insert){
                    FillAuxiliarTables();
                }
				PageProvider.Validate(Item);
			}
			if (Item != null)  PageErrors.Add(Item.Errors);
			return Item;
		}

		public override void DefineMask()
		{
		}

		public override void DefineStartScripts()
		{
		}

		public override void DisableEnableContros(bool Action)
		{
		}

		public override void ClearFields(bool ShouldClearFields)
		{
			if (ShouldClearFields) {
			}
			// Controls are disabled only while browsing a page that does not allow insert. In
			// every other case they are enabled.
			if (!PageInsert && PageState == FormStateEnum.Browse) DisableEnableContros(false);
			else DisableEnableContros(true);
		}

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
		}

		public override void DefinePageContent(GeneralDataProviderItem Item)
		{
			InitializePageContent();
			base.DefinePageContent(Item);
		}

		public override void InitializeAlias(GeneralDataProviderItem Item)
		{
			// A new dictionary is created on every call, so aliases from an earlier item never
			// carry over, and the Add calls below cannot hit keys that already exist.
			PageProvider.AliasVariables = new Dictionary<String, Object>();
			PageProvider.AliasVariables.Clear();
			// Each field is parsed in its own try block, so one bad value resets only that field.
			// For example, if PERC_DESTINO formats as "abc", Double.Parse throws and
			// PERC_DESTINOField becomes 0, while CAT_IDField keeps its parsed value.
			try
			{
				if (Item != null)
					IDFERTAMISSAOField = Int64.Parse(Item["IDFERTAMISSAO"].GetFormattedValue());
				else
					IDFERTAMISSAOField = 0;
			}
			catch
			{
				IDFERTAMISSAOField = 0;
			}
			try
			{
				if (Item != null)
					OFERTA_DESTINOField = Item["OFERTA_DESTINO"].GetFormattedValue();
				else
					OFERTA_DESTINOField = "";
			}
			catch
			{
				OFERTA_DESTINOField = "";
			}
			try
			{
				if (Item != null)
					PERC_DESTINOField = Double.Parse(Item["PERC_DESTINO"].GetFormattedValue());
				else
					PERC_DESTINOField = 0;
			}
			catch
			{
				PERC_DESTINOField = 0;
			}
			try
			{
				if (Item != null)
					CAT_IDField = Int64.Parse(Item["CAT_ID"].GetFormattedValue());
				else
					CAT_IDField = 0;
			}
			catch
			{
				CAT_IDField = 0;
			}
			try
			{
				if (Item != null)
					CAT_NOMEField = Item["CAT_NOME"].GetFormattedValue();
				else
					CAT_NOMEField = "";
			}
			catch
			{
				CAT_NOMEField = "";
			}
			try
			{
				if (Item != null)
					GC_IDField = Int64.Parse(Item["GC_ID"].GetFormattedValue());
				else
					GC_IDField = 0;
			}
			catch
			{
				GC_IDField = 0;
			}

			PageProvider.AliasVariables.Add("IDFERTAMISSAOField",IDFERTAMISSAOField);
			PageProvider.AliasVariables.Add("OFERTA_DESTINOField",OFERTA_DESTINOField);
			PageProvider.AliasVariables.Add("PERC_DESTINOField",PERC_DESTINOField);
			PageProvider.AliasVariables.Add("CAT_IDField",CAT_IDField);
			PageProvider.AliasVariables.Add("CAT_NOMEField",CAT_NOMEField);
			PageProvider.AliasVariables.Add("GC_IDField",GC_IDField);
			// The page itself is exposed to the provider under the alias BasePage.
			PageProvider.AliasVariables.Add("BasePage", this);
		}

		public override void ExecuteServerCommandRequest(string CommandName, string TargetName, string[] Parameters)
		{
			ExecuteLocalCommandRequest(CommandName,TargetName,Parameters);
		}

		/// <summary>
		/// For the one known grid ID, this reuses the provider's current item or asks for a new
		/// one, then applies the relation fields. Next it copies the three editable columns
		/// (OFERTA_DESTINO, PERC_DESTINO, CAT_ID) from GridData and refreshes the provider aliases.
		/// For any other ID it returns null.
		/// </summary>
		public override GeneralDataProviderItem LoadItemFromGridControl(bool EnableValidation, string GridId)
		{
			GeneralDataProviderItem Item = null;
			switch (GridId)
			{
		 			case "Grid_TB_PARAM_OFERTA_MISSAO":
						if (PageProvider.TB_PARAM_OFERTA_MISSAO_Grid_Grid_TB_PARAM_OFERTA_MISSAOProvider.DataProvider.Item == null)
						{
							Item = PageProvider.TB_PARAM_OFERTA_MISSAO_Grid_Grid_TB_PARAM_OFERTA_MISSAOProvider.GetDataProviderItem();
						}
						else
						{
							Item = PageProvider.TB_PARAM_OFERTA_MISSAO_Grid_Grid_TB_PARAM_OFERTA_MISSAOProvider.DataProvider.Item;
						}
						PageProvider.TB_PARAM_OFERTA_MISSAO_Grid_Grid_TB_PARAM_OFERTA_MISSAOProvider.RaiseSetRelationFields(PageProvider.TB_PARAM_OFERTA_MISSAO_Grid_Grid_TB_PARAM_OFERTA_MISSAOProvider, Item);
						Item.SetFieldValue(Item["OFERTA_DESTINO"], PageProvider.TB_PARAM_OFERTA_MISSAO_Grid_Grid_TB_PARAM_OFERTA_MISSAOProvider.GridData["OFERTA_DESTINO"]);
						Item.SetFieldValue(Item["PERC_DESTINO"], PageProvider.TB_PARAM_OFERTA_MISSAO_Grid_Grid_TB_PARAM_OFERTA_MISSAOProvider.GridData["PERC_DESTINO"]);
						Item.SetFieldValue(Item["CAT_ID"], PageProvider.TB_PARAM_OFERTA_MISSAO_Grid_Grid_TB_PARAM_OFERTA_MISSAOProvider.GridData["CAT_ID"]);
						PageProvider.TB_PARAM_OFERTA_MISSAO_Grid_Grid_TB_PARAM_OFERTA_MISSAOProvider.InitializeAlias(Item);
						if (EnableValidation)
						{
							PageProvider.TB_PARAM_OFERTA_MISSAO_Grid_Grid_TB_PARAM_OFERTA_MISSAOProvider.Validate(Item);
						}
						break;
			}
			return Item;
		}

		public override void setGridPerm()
		{
			// When insert is not allowed, the insert command bar is hidden.
			if (!PageOperations.AllowInsert)
			{
				Grid_TB_PARAM_OFERTA_MISSAO.MasterTableView.CommandItemDisplay = GridCommandItemDisplay.None;
			}
			// The first column is hidden only when it is an edit command column and update is not
			// allowed.
			if (Grid_TB_PARAM_OFERTA_MISSAO.Columns[0] is GridEditCommandColumn)
			{
				if (!PageOperations.AllowUpdate) Grid_TB_PARAM_OFERTA_MISSAO.Columns[0].Visible = false;
			}
			// The last column is hidden only when it is a button column with CommandName "Delete"
			// and delete is not allowed. For example, with 4 columns, index 3 is the one checked.
			if (Grid_TB_PARAM_OFERTA_MISSAO.Columns.Count > 0 && Grid_TB_PARAM_OFERTA_MISSAO.Columns[Grid_TB_PARAM_OFERTA_MISSAO.Columns.Count - 1] is GridButtonColumn)
			{
				if ((Grid_TB_PARAM_OFERTA_MISSAO.Columns[Grid_TB_PARAM_OFERTA_MISSAO.Columns.Count - 1] as GridButtonColumn).CommandName == "Delete")
				{
					if (!PageOperations.AllowDelete) Grid_TB_PARAM_OFERTA_MISSAO.Columns[Grid_TB_PARAM_OFERTA_MISSAO.Columns.Count - 1].Visible = false;
				}
			}
		}

		protected void Grid_TB_PARAM_OFERTA_MISSAO_ItemCreated(object sender, GridItemEventArgs e)
		{
		    // This runs only for rows in edit mode, while the grid creates them.
		    if (e.Item is GridEditableItem && e.Item.IsInEditMode)
            {
                //Exibe o Command Column quando pode editar
                if (this.Grid_TB_PARAM_OFERTA_MISSAO.Columns[0].ColumnType == "GridEditCommandColumn" && this.PageOperations.AllowUpdate)
                {
                    // The edit column width toggles. A visible column at 20 becomes 70, and at any
                    // other width or visibility it is set to 20.
                    if (this.Grid_TB_PARAM_OFERTA_MISSAO.Columns[0].HeaderStyle.Width == 20 && 
                        this.Grid_TB_PARAM_OFERTA_MISSAO.Columns[0].Visible == true)
                    {
                        this.Grid_TB_PARAM_OFERTA_MISSAO.Columns[0].HeaderStyle.Width = 70;
                    }
                    else 
                    {
                        this.Grid_TB_PARAM_OFERTA_MISSAO.Columns[0].HeaderStyle.Width = 20;
                    }
           
                }	
                GridEditableItem grdItem = (GridEditableItem)e.Item;
				TextBox txt;
				// Each editor text box gets width 78, plus attributes that name a client
				// validation function and the message shown when it fails.
				txt = (grdItem.EditManager.GetColumnEditor("GridColumn_OFERTA_DESTINO") as GridTextBoxColumnEditor).TextBoxControl;
				txt.Width = 78;
				txt.Attributes.Add("data-validation-engine", "validate[funcCall[GridColumn_OFERTA_DESTINO_Validation]]");
				txt.Attributes.Add("data-validation-message", "OFERTA_DESTINO não pode ser vazio!");
				txt = (grdItem.EditManager.GetColumnEditor("GridColumn_PERC_DESTINO") as GridTextBoxColumnEditor).TextBoxControl;
				txt.Width = 78;
				txt.Attributes.Add("data-validation-engine", "validate[funcCall[GridColumn_PERC_DESTINO_Validation]]");
				txt.Attributes.Add("data-validation-message", "PERC_DESTINO não pode ser vazio!");
				// The maximum length passed matches the mask's character count: "99999999,99" has
				// 11 characters, and the CAT_ID mask below has 10.
				PROJETO.Mask.SetMask(txt, "99999999,99", 11, true);
				txt.Attributes.Add("onblur", "OnMaskBlur();");
				txt.Attributes.Add("isGrid", "true");
				ApplyMasks(txt);
				txt = (grdItem.EditManager.GetColumnEditor("GridColumn_CAT_ID") as GridTextBoxColumnEditor).TextBoxControl;
				txt.Width = 78;
				txt.Attributes.Add("data-validation-engine", "validate[funcCall[GridColumn_CAT_ID_Validation]]");
				txt.Attributes.Add("data-validation-message", "CAT_ID não pode ser vazio!");
				PROJETO.Mask.SetMask(txt, "9999999999", 10, true);
				txt.Attributes.Add("onblur", "OnMaskBlur();");
				txt.Attributes.Add("isGrid", "true");
				ApplyMasks(txt);

				// The client validation engine is attached to the grid after the editors are given
				// their validation attributes.
				AjaxPanel.ResponseScripts.Add("jQuery(\"#Grid_TB_PARAM_OFERTA_MISSAO\").validationEngine();");

                // GridItemCreatedFinished is called last, so it sees the editors already
                // configured.
                GridItemCreatedFinished(sender, e);
			}
        }

		protected void Grid_TB_PARAM_OFERTA_MISSAO_ItemDataBound(object sender, GridItemEventArgs e)
		{
            // The pager's page-size combo box and its label are hidden.
            if (e.Item is GridPagerItem)
            {
                GridPagerItem Pager = (GridPagerItem)e.Item;
                RadComboBox PageSizeCombo = ((RadComboBox)Pager.FindControl("PageSizeComboBox"));
                PageSizeCombo.Visible = false;
                Label ChangePageSizeLabel = ((Label)Pager.FindControl("ChangePageSizeLabel"));
                ChangePageSizeLabel.Visible = false;
            }
			// On the insert row, focus goes to the first control in the second column's cell, if
			// that cell has one.
			if (e.Item is GridDataInsertItem && e.Item.OwnerTableView.IsItemInserted)
			{
				GridDataInsertItem insertItem = (GridDataInsertItem)e.Item;

                if (this.Grid_TB_PARAM_OFERTA_MISSAO.Columns.Count > 0 && 
                    insertItem[this.Grid_TB_PARAM_OFERTA_MISSAO.Columns[1]].Controls.Count > 0)
                {
                    insertItem[this.Grid_TB_PARAM_OFERTA_MISSAO.Columns[1]].Controls[0].Focus();
                }
			}
		}

		protected void Grid_TB_PARAM_OFERTA_MISSAO_ItemCommand(object source, GridCommandEventArgs e)
		{
			RadGrid Grid = (RadGrid)source;

		 	if (e.CommandName == RadGrid.InitInsertCommandName)
		 	{
				// Open edit rows are closed when an insert starts.
				Grid.MasterTableView.ClearEditItems();
		 	}

			if (e.CommandName == "Edit")
			{
				// The insert row is closed when an edit starts.
				e.Item.OwnerTableView.IsItemInserted = false;
			}

			if (e.CommandName == "ExpandCollapse")
			{
				// Every expanded row except the one that was clicked is collapsed.
				foreach (GridItem item in e.Item.OwnerTableView.Items)
				{
					if (item.Expanded && item != e.Item)
					{
						item.Expanded = false;
					}
				}
			}
			// For exports, paging is turned off so every record is exported, not just the current
			// page, and the file opens in a new window.
			if ((e.CommandName == "ExportToWord") || (e.CommandName == "ExportToPdf") || (e.CommandName == "ExportToExcel") || (e.CommandName == "ExportToCsv")) {
				Grid.AllowPaging = false;
				Grid.ExportSettings.IgnorePaging = true;
				Grid.ExportSettings.OpenInNewWindow = true;
			}
		}

		public override void RefreshOnNavigation()
		{
			// Edit and insert rows are closed so they do not stay open across record navigation.
			this.Grid_TB_PARAM_OFERTA_MISSAO.MasterTableView.ClearEditItems();
			this.Grid_TB_PARAM_OFERTA_MISSAO.MasterTableView.IsItemInserted = false;
	    }

		protected void Grid_Init(object sender, EventArgs e)
		{
			RadGrid detailTable = (RadGrid)sender;
			Telerik.Web.UI.GridFilterMenu menu = detailTable.FilterMenu;

			// i advances only when nothing is removed, because RemoveAt shifts the next item into
			// slot i. For example, [Between, NotBetween, EqualTo] loses Between at 0, then
			// NotBetween at 0, and then keeps EqualTo with i moving to 1.
			int i = 0;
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
			int totalRecords = 0;
			RadGrid detailTable = (RadGrid)source;
			// When the grid has no sort expressions, OrderBy is left as it was.
			if (detailTable.MasterTableView.SortExpressions.Count > 0)
			{
				string SortExpression = "";
				foreach (GridSortExpression Sort in detailTable.MasterTableView.SortExpressions)
				{
					// Each term ends with ", ". For example, CAT_ID ascending then PERC_DESTINO
					// descending builds "…CAT_ID ASC, …PERC_DESTINO DESC, ", and the Remove call
					// below trims the last two characters.
					SortExpression += GetGridProvider(detailTable).DataProvider.Dao.PoeColAspas(Sort.FieldName) + " " + Sort.SortOrderAsString() + ", ";
				}
				GetGridProvider(detailTable).DataProvider.OrderBy = SortExpression.Remove(SortExpression.Length - 2);
			}
			// Only the current page is fetched. SelectItems returns the total through
			// totalRecords, and VirtualItemCount lets the pager show every page.
			detailTable.DataSource = GetGridProvider(detailTable).DataProvider.SelectItems(detailTable.CurrentPageIndex, detailTable.PageSize, ref totalRecords);
			detailTable.VirtualItemCount = totalRecords;
		}

		#region Trabalhando com Grids
		protected void Grid_UpdateCommand(object source, GridCommandEventArgs e)
		{
			GridEditableItem editedItem = ((GridEditableItem)e.Item);
			RadGrid DataGrid = ((RadGrid)source);
			
			// Item1 holds the row values. Item2 holds the filters keyed by the provider's field
			// keys, which identify the row being updated.
			Tuple<System.Collections.Hashtable, System.Collections.Hashtable> Fields = FillGridValues(editedItem, DataGrid);

			GetGridProvider(DataGrid).UpdateItem(this, DataGrid.ID, DefineGridInsertValues(DataGrid.ID, Fields.Item1), Fields.Item2);

			if (GetGridProvider(DataGrid).PageErrors != null) 
			{
				// Cancelling the command keeps the grid in its current state while the errors are
				// reported through PageErrors.
				e.Canceled = true;
				PageErrors.Add(GetGridProvider(DataGrid).PageErrors);
			}
			else
			{
				// The data source is cleared so Rebind reloads the page from the provider.
				DataGrid.DataSource = null;
				DataGrid.Rebind();
				PageShow(FormPositioningEnum.SamePage, true, false, false);
			}

		}

		protected void Grid_InsertCommand(object source, GridCommandEventArgs e)
		{
			GridEditableItem editedItem = ((GridEditableItem)e.Item);
			RadGrid DataGrid = ((RadGrid)source);
			System.Collections.Hashtable newValues = new System.Collections.Hashtable();
			// A new row has no data key yet, so only the extracted cell values are sent.
			e.Item.OwnerTableView.ExtractValuesFromItem(
				newValues, (GridEditableItem)e.Item);
			GetGridProvider(DataGrid).InsertItem(this, DataGrid.ID, DefineGridInsertValues(DataGrid.ID, newValues));


			if (GetGridProvider(DataGrid).PageErrors != null)
			{
				e.Canceled = true;
				PageErrors.Add(GetGridProvider(DataGrid).PageErrors);
			}
			else
				PageShow(FormPositioningEnum.SamePage, true, false, false);
		}

		protected void Grid_DeleteCommand(object source, GridCommandEventArgs e)
		{
			RadGrid DataGrid = ((RadGrid)source);
			// Deletes only the clicked row.
			DeleteGrid(DataGrid, false, (GridEditableItem)e.Item);
			if (GetGridProvider(DataGrid).PageErrors != null) 
			{
				e.Canceled = true;
				PageErrors.Add(GetGridProvider(DataGrid).PageErrors);
			}
			else
				PageShow(FormPositioningEnum.SamePage, true, false, false);
		}

		public override void DeleteChildItens()
		{
            base.DeleteChildItens();
		}

		/// <summary>
		/// In single mode, this deletes the row at SingleItem.ItemIndex and rebinds once. In all
		/// mode, it rebinds from page 0 and repeatedly deletes every row on the page and rebinds.
		/// It stops when the grid is empty or PageErrors has any entry.
		/// </summary>
		public void DeleteGrid(RadGrid Grid, bool DeleteAllItems, GridEditableItem SingleItem)
		{
			int ItemIndex = 0;
			if (!DeleteAllItems) ItemIndex = SingleItem.ItemIndex;
			else
			{
				Grid.DataSource = null;
				Grid.CurrentPageIndex = 0;
				Grid.Rebind();
			}
			while (Grid.Items.Count > 0 && PageErrors.Count == 0)
			{
				for(int i=ItemIndex;Grid.MasterTableView.Items.Count>i;i++)
				{
					Tuple<System.Collections.Hashtable, System.Collections.Hashtable> Fields = FillGridValues(Grid.MasterTableView.Items[i], Grid);
					GetGridProvider(Grid).DeleteItem(this, Grid.ID, Fields.Item1, Fields.Item2);
					if (GetGridProvider(Grid).PageErrors != null) 
						PageErrors.Add(GetGridProvider(Grid).PageErrors);

					if (!DeleteAllItems) break;
				}

				Grid.DataSource = null;
				if (DeleteAllItems) Grid.CurrentPageIndex = 0;
				// Items still holds the rows from before the delete. If the deleted row was the
				// only one on page index 2, the index steps back to 1.
				if (!DeleteAllItems && Grid.Items.Count == 1 && Grid.CurrentPageIndex > 0) Grid.CurrentPageIndex -= 1;
				Grid.Rebind();
				if (!DeleteAllItems) break;
			}
		}

		/// <summary>
		/// Values holds the row's cell values. Filters starts as a copy of them. For an existing
		/// row, each data key name is matched to the provider field key whose Name equals it. The
		/// key value is added to Values if absent, and set in Filters under that field key. Insert
		/// rows skip this step because they have no key value yet.
		/// </summary>
		private Tuple<System.Collections.Hashtable, System.Collections.Hashtable> FillGridValues(GridEditableItem editableItem, RadGrid Grid)
		{
			System.Collections.Hashtable Values = new System.Collections.Hashtable();
			editableItem.OwnerTableView.ExtractValuesFromItem(Values, editableItem);
			// preparando filtros
			var Filters = Values.Clone() as System.Collections.Hashtable;
			if ((!((editableItem is GridDataInsertItem || editableItem is GridEditFormInsertItem)))) {
				String dataField;
				String[] masterTableKeys = Grid.MasterTableView.DataKeyNames;
				for (int i = 0; i < masterTableKeys.Length; i++)
				{
					dataField = (from f in GetGridProvider(Grid).DataProvider.Item.Fields where f.Value.Name == masterTableKeys[i] select f.Key).FirstOrDefault();

					if (!(Values.ContainsKey(masterTableKeys[i])))
						Values.Add(masterTableKeys[i], editableItem.GetDataKeyValue(masterTableKeys[i]));
					if (!(Filters.ContainsKey(dataField)))
						Filters.Add(dataField, editableItem.GetDataKeyValue(masterTableKeys[i]));
					else
						Filters[dataField] = editableItem.GetDataKeyValue(masterTableKeys[i]);
				}
			}
			return new Tuple<Hashtable, Hashtable>(Values, Filters);
		}
		#endregion Trabalhando com Grids

		/// <summary>
		/// The grid ID picks the provider. Any other ID returns null.
		/// </summary>
		public override DataProviders.GeneralGridProvider GetGridProvider(RadGrid Grid)
		{
            switch (Grid.ID)
            {
                case "Grid_TB_PARAM_OFERTA_MISSAO":
                    return PageProvider.TB_PARAM_OFERTA_MISSAO_Grid_Grid_TB_PARAM_OFERTA_MISSAOProvider;
            }
			return null;
		}
	}
}
