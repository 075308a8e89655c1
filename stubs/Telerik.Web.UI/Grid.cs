// Stand-in for Telerik.Web.UI's RadGrid (commercial, not served): only the members the pages
// call, written from those callers. The grid asks for its rows (NeedDataSource), renders them
// in a table with a pager and sortable headers, and turns its links into commands
// (ItemCommand, then Edit / InitInsert / Update / PerformInsert / Delete / Cancel, Page, Sort).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Data;
using System.Globalization;
using System.Linq;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace Telerik.Web.UI
{
    /// <summary>
    /// Imitates the parts of RadGrid that the pages call. Rebind raises NeedDataSource and then has
    /// GridTableView.Bind rebuild every row from DataSource. Each link posts back a "Name$argument"
    /// string, which RaisePostBackEvent splits into a command. The edit, insert, sort and page
    /// state lasts across postbacks only through SaveViewState and LoadViewState.
    /// </summary>
    public delegate void GridNeedDataSourceEventHandler(object sender, GridNeedDataSourceEventArgs e);
    public delegate void GridItemEventHandler(object sender, GridItemEventArgs e);
    public delegate void GridCommandEventHandler(object sender, GridCommandEventArgs e);

    public class GridNeedDataSourceEventArgs : EventArgs { }

    public class GridItemEventArgs : EventArgs
    {
        public GridItemEventArgs(GridItem item) { Item = item; }
        public GridItem Item { get; private set; }
    }

    public class GridCommandEventArgs : CommandEventArgs
    {
        public GridCommandEventArgs(GridItem item, string commandName, object argument) : base(commandName, argument) { Item = item; }
        public GridItem Item { get; private set; }
        public bool Canceled { get; set; }
    }

    public enum GridCommandItemDisplay { None, Top, Bottom }
    public enum GridSortOrder { None, Ascending, Descending }

    public class GridSortExpression
    {
        public string FieldName { get; set; }
        public GridSortOrder SortOrder { get; set; }
        public string SortOrderAsString() { return SortOrder == GridSortOrder.Descending ? "DESC" : "ASC"; }
    }

    public class RadMenuItem
    {
        public string Text { get; set; }
        public string Value { get; set; }
    }

    /// The filter functions a column filter offers.
    public class GridFilterMenu
    {
        private readonly List<RadMenuItem> items = new[] { "NoFilter", "Contains", "DoesNotContain", "StartsWith", "EndsWith", "EqualTo", "NotEqualTo", "GreaterThan", "LessThan", "GreaterThanOrEqualTo", "LessThanOrEqualTo", "Between", "NotBetween", "IsEmpty", "NotIsEmpty", "IsNull", "NotIsNull" }
            .Select(f => new RadMenuItem { Text = f, Value = f }).ToList();
        public List<RadMenuItem> Items { get { return items; } }
    }

    public class GridExportSettings
    {
        public bool IgnorePaging { get; set; }
        public bool OpenInNewWindow { get; set; }
    }

    public class GridColumnCollection : Collection<GridColumn> { }

    public abstract class GridColumn
    {
        private readonly TableItemStyle headerStyle = new TableItemStyle();
        public GridColumn() { Visible = true; }
        public string UniqueName { get; set; }
        public string HeaderText { get; set; }
        public bool Visible { get; set; }
        public TableItemStyle HeaderStyle { get { return headerStyle; } }
        public string ColumnType { get { return GetType().Name; } }
        public virtual string SortField { get { return null; } }
        internal abstract void FillCell(GridItem item, TableCell cell, object dataItem);
    }

    /// A column showing DataField; in an edited row a text box (GridTextBoxColumnEditor).
    public class GridBoundColumn : GridColumn
    {
        public string DataField { get; set; }
        public string DataFormatString { get; set; }
        public bool ReadOnly { get; set; }
        public override string SortField { get { return DataField; } }

        internal virtual GridColumnEditorBase CreateEditor() { return new GridTextBoxColumnEditor(); }

        internal override void FillCell(GridItem item, TableCell cell, object dataItem)
        {
            object value = dataItem == null ? null : DataBinder.Eval(dataItem, DataField);
            var editable = item as GridEditableItem;
            if (editable != null && editable.IsInEditMode && !ReadOnly)
            {
                var editor = editable.EditManager.GetColumnEditor(UniqueName);
                string posted = item.Page.IsPostBack ? item.Page.Request.Form[editor.Control.UniqueID] : null;
                if (posted != null) editor.Text = posted;
                else if (value != null && value != DBNull.Value) editor.Value = value;
            }
            else if (value != null && value != DBNull.Value)
                cell.Text = System.Web.HttpUtility.HtmlEncode(string.IsNullOrEmpty(DataFormatString) ? Convert.ToString(value, CultureInfo.CurrentCulture) : string.Format(CultureInfo.CurrentCulture, DataFormatString, value));
        }
    }

    /// A date column; its editor is a RadDatePicker (GridDateTimeColumnEditor).
    public class GridDateTimeColumn : GridBoundColumn
    {
        internal override GridColumnEditorBase CreateEditor() { return new GridDateTimeColumnEditor(); }
    }

    /// A link that sends CommandName for its row.
    public class GridButtonColumn : GridColumn
    {
        public string CommandName { get; set; }
        public string Text { get; set; }

        internal override void FillCell(GridItem item, TableCell cell, object dataItem)
        {
            if (!item.IsInEditMode) cell.Controls.Add(item.OwnerTableView.Owner.CommandLink(Text ?? CommandName, CommandName + "$" + item.ItemIndex));
        }
    }

    /// Edit link in a row; Save and Cancel links in an edited or inserted row.
    public class GridEditCommandColumn : GridColumn
    {
        internal override void FillCell(GridItem item, TableCell cell, object dataItem)
        {
            RadGrid grid = item.OwnerTableView.Owner;
            // The link texts here are fixed Portuguese strings. RadGrid takes them from its
            // localization and from column properties such as EditText, UpdateText, InsertText and
            // CancelText.
            if (item is GridDataInsertItem)
                cell.Controls.Add(grid.CommandLink("Inserir", RadGrid.PerformInsertCommandName + "$ins"));
            else if (item.IsInEditMode)
                cell.Controls.Add(grid.CommandLink("Salvar", RadGrid.UpdateCommandName + "$" + item.ItemIndex));
            else
                cell.Controls.Add(grid.CommandLink("Editar", RadGrid.EditCommandName + "$" + item.ItemIndex));
            if (item.IsInEditMode) cell.Controls.Add(grid.CommandLink(" Cancelar", RadGrid.CancelCommandName + "$" + item.ItemIndex));
        }
    }

    public abstract class GridColumnEditorBase
    {
        internal abstract WebControl Control { get; }
        internal virtual WebControl CellControl { get { return Control; } }
        internal abstract string Text { get; set; }
        internal abstract object Value { get; set; }
    }

    public class GridTextBoxColumnEditor : GridColumnEditorBase
    {
        private readonly TextBox textBox = new TextBox();
        public TextBox TextBoxControl { get { return textBox; } }
        internal override WebControl Control { get { return textBox; } }
        internal override string Text { get { return textBox.Text; } set { textBox.Text = value; } }
        internal override object Value
        {
            get { return textBox.Text == "" ? null : textBox.Text; }
            set { textBox.Text = Convert.ToString(value, CultureInfo.CurrentCulture); }
        }
    }

    public class GridDateTimeColumnEditor : GridColumnEditorBase
    {
        private readonly RadDatePicker picker = new RadDatePicker();
        public RadDatePicker PickerControl { get { return picker; } }
        internal override WebControl Control { get { return picker.DateInput; } }
        internal override WebControl CellControl { get { return picker; } }
        internal override string Text { get { return picker.DateInput.Text; } set { picker.DateInput.Text = value; } }
        internal override object Value
        {
            get { return picker.SelectedDate; }
            set { picker.SelectedDate = Convert.ToDateTime(value, CultureInfo.CurrentCulture); }
        }
    }

    public class GridEditManager
    {
        internal readonly Dictionary<string, GridColumnEditorBase> Editors = new Dictionary<string, GridColumnEditorBase>();
        public GridColumnEditorBase GetColumnEditor(string uniqueName) { return Editors[uniqueName]; }
    }

    public class GridItem : TableRow
    {
        public GridItem(GridTableView owner, int itemIndex, bool isInEditMode)
        {
            OwnerTableView = owner;
            ItemIndex = itemIndex;
            IsInEditMode = isInEditMode;
        }
        public GridTableView OwnerTableView { get; private set; }
        public int ItemIndex { get; private set; }
        public bool IsInEditMode { get; private set; }
        public bool Expanded { get; set; }
    }

    public class GridPagerItem : GridItem
    {
        public GridPagerItem(GridTableView owner) : base(owner, -1, false) { }
    }

    public class GridEditableItem : GridItem
    {
        private readonly GridEditManager editManager = new GridEditManager();
        internal readonly Dictionary<string, TableCell> CellsByColumn = new Dictionary<string, TableCell>();
        internal readonly Dictionary<string, object> DataKeyValues = new Dictionary<string, object>();

        public GridEditableItem(GridTableView owner, int itemIndex, bool isInEditMode) : base(owner, itemIndex, isInEditMode) { }
        public GridEditManager EditManager { get { return editManager; } }
        public TableCell this[string uniqueName] { get { return CellsByColumn[uniqueName]; } }
        public TableCell this[GridColumn column] { get { return CellsByColumn[column.UniqueName]; } }

        public object GetDataKeyValue(string keyName)
        {
            object value;
            return DataKeyValues.TryGetValue(keyName, out value) ? value : null;
        }

        /// The values typed in the row's editors, by DataField.
        public void ExtractValues(IDictionary values)
        {
            foreach (GridBoundColumn column in OwnerTableView.Columns.OfType<GridBoundColumn>())
            {
                GridColumnEditorBase editor;
                if (editManager.Editors.TryGetValue(column.UniqueName, out editor)) values[column.DataField] = editor.Value;
            }
        }
    }

    public class GridDataItem : GridEditableItem
    {
        public GridDataItem(GridTableView owner, int itemIndex, bool isInEditMode) : base(owner, itemIndex, isInEditMode) { }
    }

    public class GridDataInsertItem : GridDataItem
    {
        public GridDataInsertItem(GridTableView owner) : base(owner, -1, true) { }
    }

    public class GridEditFormInsertItem : GridEditableItem
    {
        public GridEditFormInsertItem(GridTableView owner) : base(owner, -1, true) { }
    }

    /// The grid's table: its columns, data keys, rows, edit state and sort.
    [ParseChildren(true)]
    public class GridTableView : Table
    {
        private readonly GridColumnCollection columns = new GridColumnCollection();
        private readonly List<GridDataItem> items = new List<GridDataItem>();
        private readonly List<GridSortExpression> sortExpressions = new List<GridSortExpression>();

        public GridTableView(RadGrid owner) { Owner = owner; ShowHeader = true; EditIndex = -1; ID = "MasterTableView"; }
        internal RadGrid Owner { get; private set; }
        internal int EditIndex { get; set; }
        internal GridItem HeaderItem { get; private set; }

        [PersistenceMode(PersistenceMode.InnerProperty)]
        public GridColumnCollection Columns { get { return columns; } }
        [TypeConverter(typeof(StringArrayConverter))]
        public string[] DataKeyNames { get; set; }
        public GridCommandItemDisplay CommandItemDisplay { get; set; }
        public bool IsItemInserted { get; set; }
        public bool ShowHeader { get; set; }
        public List<GridDataItem> Items { get { return items; } }
        public List<GridSortExpression> SortExpressions { get { return sortExpressions; } }

        public void ClearEditItems() { EditIndex = -1; }

        public void ExtractValuesFromItem(Hashtable values, GridEditableItem item) { item.ExtractValues(values); }

        internal GridItem FindItem(string argument)
        {
            if (argument == "ins") return Rows.OfType<GridDataInsertItem>().FirstOrDefault();
            int index;
            return int.TryParse(argument, out index) && index >= 0 && index < items.Count ? items[index] : null;
        }

        internal void Bind(object dataSource)
        {
            Rows.Clear();
            items.Clear();
            var visible = columns.Where(c => c.Visible).ToList();
            if (CommandItemDisplay != GridCommandItemDisplay.None)
                AddSpanningRow(new GridItem(this, -1, false), Owner.CommandLink("Adicionar novo registro", RadGrid.InitInsertCommandName), visible.Count);
            HeaderItem = new GridItem(this, -1, false);
            Rows.Add(HeaderItem);
            foreach (GridColumn column in visible)
            {
                var cell = new TableHeaderCell();
                cell.Width = column.HeaderStyle.Width;
                HeaderItem.Cells.Add(cell);
                var sort = sortExpressions.FirstOrDefault(s => s.FieldName == column.SortField);
                string text = (column.HeaderText ?? "") + (sort == null ? "" : sort.SortOrder == GridSortOrder.Ascending ? " ▲" : " ▼");
                if (Owner.AllowSorting && column.SortField != null) cell.Controls.Add(Owner.CommandLink(text, RadGrid.SortCommandName + "$" + column.SortField));
                else cell.Text = text;
            }
            if (IsItemInserted) AddItem(new GridDataInsertItem(this), null, visible);
            var data = dataSource as DataTable;
            // Rows are shown exactly as given. RadGrid pages and sorts the data source itself
            // unless custom paging or sorting is on. This stub leaves both to the NeedDataSource
            // handler, and its pager counts pages from VirtualItemCount alone.
            foreach (object dataItem in data != null ? data.DefaultView : (dataSource as IEnumerable ?? new object[0]))
            {
                var item = new GridDataItem(this, items.Count, items.Count == EditIndex);
                items.Add(item);
                foreach (string key in DataKeyNames ?? new string[0]) item.DataKeyValues[key] = DataBinder.Eval(dataItem, key);
                AddItem(item, dataItem, visible);
            }
            if (items.Count == 0 && !IsItemInserted)
                AddSpanningRow(new GridItem(this, -1, false), new LiteralControl("Nenhum registro."), visible.Count);
            if (Owner.AllowPaging) AddPager(visible.Count);
        }

        private void AddItem(GridEditableItem item, object dataItem, List<GridColumn> visible)
        {
            Rows.Add(item);
            foreach (GridColumn column in visible)
            {
                var cell = new TableCell();
                item.Cells.Add(cell);
                item.CellsByColumn[column.UniqueName] = cell;
                var bound = column as GridBoundColumn;
                if (item.IsInEditMode && bound != null && !bound.ReadOnly)
                {
                    var editor = bound.CreateEditor();
                    editor.CellControl.ID = "Edit_" + column.UniqueName;
                    item.EditManager.Editors[column.UniqueName] = editor;
                    cell.Controls.Add(editor.CellControl);
                }
            }
            Owner.OnItemCreated(new GridItemEventArgs(item));
            foreach (GridColumn column in visible) column.FillCell(item, item.CellsByColumn[column.UniqueName], dataItem);
            Owner.OnItemDataBound(new GridItemEventArgs(item));
        }

        private void AddSpanningRow(GridItem row, Control content, int span)
        {
            Rows.Add(row);
            var cell = new TableCell { ColumnSpan = Math.Max(1, span) };
            cell.Controls.Add(content);
            row.Cells.Add(cell);
        }

        private void AddPager(int span)
        {
            var pager = new GridPagerItem(this);
            var cell = new TableCell { ColumnSpan = Math.Max(1, span) };
            Rows.Add(pager);
            pager.Cells.Add(cell);
            int pageCount = Math.Max(1, (Owner.VirtualItemCount + Owner.PageSize - 1) / Owner.PageSize);
            int current = Owner.CurrentPageIndex;
            if (current > 0) cell.Controls.Add(Owner.CommandLink("Anterior ", RadGrid.PageCommandName + "$" + (current - 1)));
            for (int page = 0; page < pageCount; page++)
            {
                if (page == current) cell.Controls.Add(new LiteralControl("<b>" + (page + 1) + "</b> "));
                else cell.Controls.Add(Owner.CommandLink((page + 1) + " ", RadGrid.PageCommandName + "$" + page));
            }
            if (current < pageCount - 1) cell.Controls.Add(Owner.CommandLink("Próxima", RadGrid.PageCommandName + "$" + (current + 1)));
            cell.Controls.Add(new Label { ID = "ChangePageSizeLabel", Text = " Itens por página: " });
            var sizes = new RadComboBox { ID = "PageSizeComboBox", SelectedValue = Owner.PageSize.ToString() };
            cell.Controls.Add(sizes);
            Owner.OnItemCreated(new GridItemEventArgs(pager));
            Owner.OnItemDataBound(new GridItemEventArgs(pager));
        }
    }

    [ParseChildren(true), PersistChildren(false)]
    public class RadGrid : WebControl, IPostBackEventHandler, INamingContainer
    {
        public const string InitInsertCommandName = "InitInsert";
        public const string PerformInsertCommandName = "PerformInsert";
        public const string FilterCommandName = "Filter";
        public const string EditCommandName = "Edit";
        public const string UpdateCommandName = "Update";
        public const string CancelCommandName = "Cancel";
        public const string DeleteCommandName = "Delete";
        public const string ExpandCollapseCommandName = "ExpandCollapse";
        public const string ExportToWordCommandName = "ExportToWord";
        public const string ExportToPdfCommandName = "ExportToPdf";
        public const string ExportToExcelCommandName = "ExportToExcel";
        public const string ExportToCsvCommandName = "ExportToCsv";
        public const string PageCommandName = "Page";
        public const string SortCommandName = "Sort";

        private readonly GridTableView masterTableView;
        private readonly GridFilterMenu filterMenu = new GridFilterMenu();
        private readonly GridExportSettings exportSettings = new GridExportSettings();
        private bool bound;

        public RadGrid() : base(HtmlTextWriterTag.Div)
        {
            masterTableView = new GridTableView(this);
            PageSize = 10;
            ShowHeader = true;
            Controls.Add(masterTableView);
        }

        public event GridNeedDataSourceEventHandler NeedDataSource;
        public event GridItemEventHandler ItemCreated;
        public event GridItemEventHandler ItemDataBound;
        public event GridCommandEventHandler ItemCommand;
        public event GridCommandEventHandler UpdateCommand;
        public event GridCommandEventHandler InsertCommand;
        public event GridCommandEventHandler DeleteCommand;

        [PersistenceMode(PersistenceMode.InnerProperty)]
        public GridTableView MasterTableView { get { return masterTableView; } }
        public GridColumnCollection Columns { get { return masterTableView.Columns; } }
        public List<GridDataItem> Items { get { return masterTableView.Items; } }
        public GridFilterMenu FilterMenu { get { return filterMenu; } }
        public GridExportSettings ExportSettings { get { return exportSettings; } }
        public object DataSource { get; set; }
        public int VirtualItemCount { get; set; }
        public int CurrentPageIndex { get; set; }
        public int PageSize { get; set; }
        public bool AllowPaging { get; set; }
        public bool AllowSorting { get; set; }
        public bool ShowHeader { get; set; }
        /// <summary>
        /// These three flags are stored but never read here, so no group panel, footer or status
        /// bar is rendered, unlike RadGrid.
        /// </summary>
        public bool ShowGroupPanel { get; set; }
        public bool ShowFooter { get; set; }
        public bool ShowStatusBar { get; set; }

        /// Asks the page for the rows again and rebuilds the table.
        public void Rebind()
        {
            if (NeedDataSource != null) NeedDataSource(this, new GridNeedDataSourceEventArgs());
            masterTableView.Bind(DataSource);
            bound = true;
        }

        internal void OnItemCreated(GridItemEventArgs e) { if (ItemCreated != null) ItemCreated(this, e); }
        internal void OnItemDataBound(GridItemEventArgs e) { if (ItemDataBound != null) ItemDataBound(this, e); }

        internal HyperLink CommandLink(string text, string argument)
        {
            return new HyperLink { Text = text, NavigateUrl = Page.ClientScript.GetPostBackClientHyperlink(this, argument) };
        }

        public void RaisePostBackEvent(string eventArgument)
        {
            if (!bound) Rebind();
            string[] parts = eventArgument.Split('$');
            string name = parts[0];
            // Page and Sort skip ItemCommand in this stub. RadGrid raises ItemCommand for these
            // commands too, before it changes the page or the sort.
            if (name == PageCommandName || name == SortCommandName)
            {
                if (name == PageCommandName) CurrentPageIndex = int.Parse(parts[1]);
                else ToggleSort(parts[1]);
                Rebind();
                return;
            }
            GridItem item = parts.Length > 1 ? masterTableView.FindItem(parts[1]) : null;
            var args = new GridCommandEventArgs(item, name, "");
            if (ItemCommand != null) ItemCommand(this, args);
            if (args.Canceled) return;
            switch (name)
            {
                case EditCommandName: masterTableView.EditIndex = item.ItemIndex; masterTableView.IsItemInserted = false; break;
                case InitInsertCommandName: masterTableView.IsItemInserted = true; masterTableView.ClearEditItems(); break;
                case CancelCommandName: masterTableView.IsItemInserted = false; masterTableView.ClearEditItems(); break;
                case UpdateCommandName:
                    if (UpdateCommand != null) UpdateCommand(this, args);
                    if (args.Canceled) return;
                    masterTableView.ClearEditItems();
                    break;
                case PerformInsertCommandName:
                    if (InsertCommand != null) InsertCommand(this, args);
                    if (args.Canceled) return;
                    masterTableView.IsItemInserted = false;
                    break;
                case DeleteCommandName:
                    if (DeleteCommand != null) DeleteCommand(this, args);
                    break;
                // Filter, ExpandCollapse and the export commands only reach ItemCommand here and
                // then do nothing. RadGrid itself filters, expands or exports for them.
                default:
                    return;
            }
            DataSource = null;
            Rebind();
        }

        private void ToggleSort(string field)
        {
            var sorts = masterTableView.SortExpressions;
            var sort = sorts.FirstOrDefault(s => s.FieldName == field);
            sorts.Clear();
            if (sort == null) sorts.Add(new GridSortExpression { FieldName = field, SortOrder = GridSortOrder.Ascending });
            else if (sort.SortOrder == GridSortOrder.Ascending) sorts.Add(new GridSortExpression { FieldName = field, SortOrder = GridSortOrder.Descending });
        }

        protected override void OnPreRender(EventArgs e)
        {
            if (!bound) Rebind();
            Page.ClientScript.GetPostBackEventReference(this, "");
            base.OnPreRender(e);
        }

        protected override void Render(HtmlTextWriter writer)
        {
            masterTableView.HeaderItem.Visible = ShowHeader && masterTableView.ShowHeader;
            base.Render(writer);
        }

        protected override object SaveViewState()
        {
            var sort = masterTableView.SortExpressions.Select(s => s.FieldName + " " + (int)s.SortOrder).FirstOrDefault();
            return new object[] { base.SaveViewState(), string.Concat(Columns.Select(c => c.Visible ? "1" : "0")), masterTableView.EditIndex,
                masterTableView.IsItemInserted, sort, (int)masterTableView.CommandItemDisplay, CurrentPageIndex, PageSize };
        }

        protected override void LoadViewState(object savedState)
        {
            var state = (object[])savedState;
            base.LoadViewState(state[0]);
            var visible = (string)state[1];
            for (int i = 0; i < visible.Length && i < Columns.Count; i++) Columns[i].Visible = visible[i] == '1';
            masterTableView.EditIndex = (int)state[2];
            masterTableView.IsItemInserted = (bool)state[3];
            if (state[4] != null)
            {
                string[] sort = ((string)state[4]).Split(' ');
                masterTableView.SortExpressions.Add(new GridSortExpression { FieldName = sort[0], SortOrder = (GridSortOrder)int.Parse(sort[1]) });
            }
            masterTableView.CommandItemDisplay = (GridCommandItemDisplay)state[5];
            CurrentPageIndex = (int)state[6];
            PageSize = (int)state[7];
        }
    }
}
