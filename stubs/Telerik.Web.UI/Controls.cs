// Stand-in for Telerik.Web.UI (a commercial control suite that no registry serves).
// It holds only the members the pages of this project call, written from those callers,
// each doing its real work on top of System.Web's own controls. Not Telerik's code.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace Telerik.Web.UI
{
    // Declared by the pages, no behaviour of their own.
    public class RadStyleSheetManager : Control { }
    public class RadCodeBlock : Control { }
    public class RadAjaxLoadingPanel : Control { }
    public class RadWindowManager : Control { }

    /// A panel that runs ResponseScripts in the browser once the answer is shown.
    public class RadAjaxPanel : Panel
    {
        private readonly List<string> responseScripts = new List<string>();
        public List<string> ResponseScripts { get { return responseScripts; } }

        protected override void RenderContents(HtmlTextWriter writer)
        {
            base.RenderContents(writer);
            if (responseScripts.Count > 0)
                writer.Write("<script type=\"text/javascript\">\n" + string.Join("\n", responseScripts) + "\n</script>");
        }
    }

    public class RadLabel : Label { }
    public class RadTextBox : TextBox { }
    public class RadButton : Button { }
    public class RadDateInput : TextBox { }

    /// A date box: DateInput holds the typed text, SelectedDate reads it in the current culture.
    public class RadDatePicker : WebControl, INamingContainer
    {
        private readonly RadDateInput dateInput = new RadDateInput { ID = "dateInput" };
        public RadDatePicker() : base(HtmlTextWriterTag.Span) { Controls.Add(dateInput); }
        public RadDateInput DateInput { get { return dateInput; } }
        /// <summary>
        /// In this stub the default is dd/MM/yy, whereas Telerik's date picker takes its default
        /// format from the current culture.
        /// </summary>
        public string DateFormat { get; set; } = "dd/MM/yy";

        public DateTime? SelectedDate
        {
            get
            {
                DateTime date;
                return DateTime.TryParseExact(dateInput.Text, new[] { DateFormat, "dd/MM/yyyy" }, CultureInfo.CurrentCulture, DateTimeStyles.None, out date) ? date : (DateTime?)null;
            }
            set { dateInput.Text = value.HasValue ? value.Value.ToString(DateFormat, CultureInfo.CurrentCulture) : ""; }
        }
    }

    public class RadComboBoxDataItem
    {
        public RadComboBoxDataItem() { }
        public RadComboBoxDataItem(string text, string value) { Text = text; Value = value; }
        public string Text { get; set; }
        public string Value { get; set; }
    }

    public delegate void RadComboBoxItemsRequestedEventHandler(object sender, RadComboBoxItemsRequestedEventArgs e);

    public class RadComboBoxItemsRequestedEventArgs : EventArgs
    {
        private readonly Dictionary<string, object> context = new Dictionary<string, object>();
        public Dictionary<string, object> Context { get { return context; } }
        public int NumberOfItems { get; set; }
        public string Text { get; set; }
        public bool EndOfItems { get; set; }
    }

    /// A drop-down list whose items are asked for (ItemsRequested) when it is shown,
    /// a batch at a time until the handler says EndOfItems; it posts its selected value.
    public class RadComboBox : WebControl, IPostBackDataHandler
    {
        private readonly List<RadComboBoxDataItem> items = new List<RadComboBoxDataItem>();
        public RadComboBox() : base(HtmlTextWriterTag.Select) { }

        public event RadComboBoxItemsRequestedEventHandler ItemsRequested;
        public List<RadComboBoxDataItem> Items { get { return items; } }
        public bool AutoPostBack { get; set; }

        public string Text
        {
            get { return (string)ViewState["Text"] ?? ""; }
            set { ViewState["Text"] = value; }
        }

        public string SelectedValue
        {
            get { return (string)ViewState["SelectedValue"] ?? ""; }
            set { ViewState["SelectedValue"] = value; }
        }

        public int SelectedIndex
        {
            get { return items.FindIndex(i => i.Value == SelectedValue); }
            set { SelectedValue = value >= 0 && value < items.Count ? items[value].Value : ""; }
        }

        protected override void OnPreRender(EventArgs e)
        {
            base.OnPreRender(e);
            // In this stub, items are requested in a loop during PreRender; Telerik raises
            // ItemsRequested only for the client's load-on-demand requests.
            while (ItemsRequested != null)
            {
                var args = new RadComboBoxItemsRequestedEventArgs { NumberOfItems = items.Count, Text = "" };
                args.Context["ItemsCount"] = items.Count;
                int before = items.Count;
                ItemsRequested(this, args);
                if (args.EndOfItems || items.Count == before) break;
            }
        }

        protected override void AddAttributesToRender(HtmlTextWriter writer)
        {
            writer.AddAttribute(HtmlTextWriterAttribute.Name, UniqueID);
            if (AutoPostBack) writer.AddAttribute("onchange", "this.form.submit();");
            base.AddAttributesToRender(writer);
        }

        protected override void RenderContents(HtmlTextWriter writer)
        {
            var shown = new List<RadComboBoxDataItem>(items);
            if (SelectedValue != "" && SelectedIndex < 0) shown.Insert(0, new RadComboBoxDataItem(Text, SelectedValue));
            writer.Write("<option value=\"\"></option>");
            foreach (var item in shown)
                writer.Write("<option value=\"" + HttpUtility.HtmlAttributeEncode(item.Value) + "\"" + (item.Value == SelectedValue ? " selected=\"selected\"" : "") + ">" + HttpUtility.HtmlEncode(item.Text) + "</option>");
        }

        public bool LoadPostData(string postDataKey, System.Collections.Specialized.NameValueCollection postCollection)
        {
            string value = postCollection[postDataKey];
            if (value != null && value != SelectedValue)
            {
                SelectedValue = value;
                Text = "";
            }
            // In this stub this always returns false, so no change event ever fires; Telerik's
            // combo raises SelectedIndexChanged when the posted selection changes.
            return false;
        }

        public void RaisePostDataChangedEvent() { }
    }
}
