/*
 * Base for page providers: it builds the page's main data provider from the page's table and
 * database names, hands it to the page, and offers helpers that fill Telerik combo boxes from a
 * provider or from a preloaded list. The combo helpers write to the provider's FiltroAtual and
 * OrderBy, so each call replaces whatever filter or order that provider held. In all of them the
 * item value comes from the first key field and the text from TextField.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Telerik.Web.UI;

namespace PROJETO.DataProviders
{
    ///<summary>
    /// Base dos provedores de página: o provedor principal (tabela TableName da página) e os combos
    ///</summary>
    public class GeneralProvider
    {
        /// <summary>
        /// Rows fetched per combo request; FillCombo pages by this size.
        /// </summary>
        private const int ComboPageSize = 10;

        public GeneralProvider(GeneralDataPage Page, params string[] KeyFields)
        {
            // The page's TableName and DatabaseName must be set before this constructor runs.
            DataProvider = new GeneralDataProvider(Page.TableName, Page.DatabaseName, KeyFields);
            Page.DataProvider = DataProvider;
            AliasVariables = new Dictionary<string, object>();
        }

        public GeneralDataProvider DataProvider { get; private set; }
        public GeneralProvider MainProvider { get { return this; } }
        public Dictionary<string, object> AliasVariables { get; set; }

        public GeneralDataProviderItem GetDataProviderItem(GeneralDataProvider Provider)
        {
            return new GeneralDataProviderItem(Provider.CreateItemFields());
        }

        public void Validate(GeneralDataProviderItem Item)
        {
            DataProvider.Validate(Item);
        }

        ///<summary>
        /// Itens (valor, texto) das linhas de uma tabela
        ///</summary>
        protected static List<RadComboBoxDataItem> LoadComboItems(GeneralDataProvider Provider)
        {
            // Loads every row in one query, page 0 with a page size of int.MaxValue, ordered by
            // the first key; each item is built as text then value.
            string ValueField = Provider.KeyFields[0];
            Provider.OrderBy = Provider.Dao.PoeColAspas(ValueField);
            int Total = 0;
            return Provider.SelectItems(0, int.MaxValue, ref Total).Rows.Cast<DataRow>()
                .Select(r => new RadComboBoxDataItem(Convert.ToString(r[Provider.TextField]), Convert.ToString(r[ValueField]))).ToList();
        }

        ///<summary>
        /// Acrescenta ao combo as linhas do provedor a partir de NumberOfItems (filtradas pelo texto digitado quando AllowFilter); retorna se acabaram
        ///</summary>
        public bool FillCombo(GeneralDataProvider Provider, RadComboBox Combo, int NumberOfItems, string Text, bool AllowFilter)
        {
            // The typed text is a prefix match, e.g. "Ofe" gives TextField LIKE 'Ofe%'; without
            // filtering, any earlier FiltroAtual is cleared.
            if (AllowFilter && !string.IsNullOrEmpty(Text))
                Provider.FiltroAtual = Provider.Dao.PoeColAspas(Provider.TextField) + " LIKE " + Provider.Dao.ToSql(Text + "%", COMPONENTS.Data.FieldType.Text);
            else
                Provider.FiltroAtual = null;
            Provider.OrderBy = Provider.Dao.PoeColAspas(Provider.TextField);
            int Total = 0;
            // The page index is NumberOfItems divided by 10, e.g. 20 items already shown ask for
            // page 2, rows 21 to 30; the division rounds down when the count is not a multiple of
            // 10.
            DataTable Rows = Provider.SelectItems(NumberOfItems / ComboPageSize, ComboPageSize, ref Total);
            foreach (DataRow Row in Rows.Rows)
                Combo.Items.Add(new RadComboBoxDataItem(Convert.ToString(Row[Provider.TextField]), Convert.ToString(Row[Provider.KeyFields[0]])));
            // The list is done once the shown rows plus the new ones reach the filtered total,
            // e.g. 20 + 5 >= 25.
            return NumberOfItems + Rows.Rows.Count >= Total;
        }

        public bool FillCombo(List<RadComboBoxDataItem> Items, RadComboBox Combo, int NumberOfItems, string Text, bool AllowFilter)
        {
            // Prefix match ignoring case in the current culture; every match past NumberOfItems is
            // added at once, so the list always reports that it is done.
            Combo.Items.AddRange(Items.Where(i => !AllowFilter || string.IsNullOrEmpty(Text) || i.Text.StartsWith(Text, StringComparison.CurrentCultureIgnoreCase)).Skip(NumberOfItems));
            return true;
        }

        public GeneralDataProviderItem GetComboItem(GeneralDataProvider Provider, string Value)
        {
            // The field type comes from the provider's current Item; selecting also replaces that
            // Item, and the key filter stays set after the call.
            Provider.FiltroAtual = Provider.Dao.PoeColAspas(Provider.KeyFields[0]) + " = " + Provider.Dao.ToSql(Value, Provider.GetFieldByName(Provider.Item.Fields, Provider.KeyFields[0]).FieldType);
            return Provider.SelectItem(0, FormPositioningEnum.SamePage);
        }

        public string GetItemText(GeneralDataProvider Provider, GeneralDataProviderItem Item)
        {
            // The field is looked up by the TextField name.
            return Item[Provider.TextField].GetFormattedValue();
        }

        public object GetItemValue(GeneralDataProvider Provider, GeneralDataProviderItem Item)
        {
            return Item[Provider.KeyFields[0]].GetValue();
        }
    }
}
