using System;
using System.Collections;
using System.Collections.Specialized;

namespace PROJETO.DataProviders
{
    ///<summary>
    /// Provedor de uma grid: os valores postados (GridData) passam pela página e são gravados
    ///</summary>
    public class GeneralGridProvider
    {
        public GeneralGridProvider(GeneralDataProvider DataProvider)
        {
            this.DataProvider = DataProvider;
        }

        public GeneralDataProvider DataProvider { get; private set; }
        public Hashtable GridData { get; private set; }
        public NameValueCollection PageErrors { get; private set; }

        public GeneralDataProviderItem GetDataProviderItem()
        {
            return new GeneralDataProviderItem(DataProvider.CreateItemFields());
        }

        ///<summary>
        /// Campos de relação com a página: as grids deste módulo não têm relação
        ///</summary>
        public void RaiseSetRelationFields(GeneralGridProvider Provider, GeneralDataProviderItem Item)
        {
        }

        ///<summary>
        /// Alias da grid: as grids deste módulo não têm alias
        ///</summary>
        public void InitializeAlias(GeneralDataProviderItem Item)
        {
        }

        public void Validate(GeneralDataProviderItem Item)
        {
            DataProvider.Validate(Item);
        }

        ///<summary>
        /// Seleciona o registro das chaves (por alias ou por nome de coluna) dentro do filtro corrente;
        /// o filtro serve só a esta seleção (a página o monta de novo ao pedir as linhas da grid)
        ///</summary>
        public void SelectItem(GeneralDataPage Page, string GridId, Hashtable Keys)
        {
            GeneralDataProviderItem Fields = GetDataProviderItem();
            string KeyFilter = DataProvider.KeyFilter(k => Keys[Fields.GetFieldAliasByFieldName(k)] ?? Keys[k]);
            DataProvider.Item = Fields;
            DataProvider.FiltroAtual = string.IsNullOrEmpty(DataProvider.FiltroAtual) ? KeyFilter : "(" + DataProvider.FiltroAtual + ") AND " + KeyFilter;
            DataProvider.SelectItem(0, FormPositioningEnum.SamePage);
            DataProvider.FiltroAtual = null;
        }

        private void Save(GeneralDataPage Page, string GridId, Hashtable Values, Action<GeneralDataProviderItem> Write)
        {
            GridData = Values;
            GeneralDataProviderItem Item = Page.LoadItemFromGridControl(true, GridId);
            if (Item.Errors.Count > 0)
            {
                PageErrors = Item.Errors;
                return;
            }
            try
            {
                Write(Item);
            }
            catch (Exception ex)
            {
                PageErrors = new NameValueCollection { { "Error", ex.Message } };
            }
        }

        public void InsertItem(GeneralDataPage Page, string GridId, Hashtable Values)
        {
            PageErrors = null;
            DataProvider.Item = GetDataProviderItem();
            Save(Page, GridId, Values, DataProvider.InsertItem);
        }

        public void UpdateItem(GeneralDataPage Page, string GridId, Hashtable Values, Hashtable Keys)
        {
            PageErrors = null;
            SelectItem(Page, GridId, Keys);
            Save(Page, GridId, Values, DataProvider.UpdateItem);
        }

        public void DeleteItem(GeneralDataPage Page, string GridId, Hashtable Keys, Hashtable Values)
        {
            PageErrors = null;
            SelectItem(Page, GridId, Keys);
            try
            {
                DataProvider.DeleteItem(DataProvider.Item);
            }
            catch (Exception ex)
            {
                PageErrors = new NameValueCollection { { "Error", ex.Message } };
            }
        }
    }
}
