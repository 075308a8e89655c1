/*
 * Supports the destinoofertamissoes page: the page's own provider requires OFERTA_DESTINO, a grid
 * provider reads TB_PARAM_OFERTA_MISSAO, and two getters query lookup data on demand. The database
 * name is kept from the constructor so those getters can build providers later.
 */
using System.Collections.Generic;
using Telerik.Web.UI;

namespace PROJETO.DataProviders
{
    ///<summary>
    /// Provedor da página destinoofertamissoes (TB_PARAM_OFERTA_MISSAO)
    ///</summary>
    public class prvdestinoofertamissoesPageProvider : GeneralProvider
    {
        private readonly string DatabaseName;
        /// <summary>
        /// Filled on the first read of ComboBox2Items that gets a list, then reused for the life of
        /// this provider.
        /// </summary>
        private List<RadComboBoxDataItem> GroupItems;
        public GeneralGridProvider Grid_OFERTA_MISSAOProvider;

        public prvdestinoofertamissoesPageProvider(GeneralDataPage Page) : base(Page, "IDFERTAMISSAO")
        {
            DatabaseName = Page.DatabaseName;
            DataProvider.RequiredFields = new[] { "OFERTA_DESTINO" };
            // The grid provider gets no RequiredFields, unlike the page's own provider.
            Grid_OFERTA_MISSAOProvider = new GeneralGridProvider(new GeneralDataProvider("TB_PARAM_OFERTA_MISSAO", DatabaseName, "IDFERTAMISSAO"));
        }

        ///<summary>
        /// Grupos (GC_ID, GC_NOME) do ComboBox2
        ///</summary>
        public List<RadComboBoxDataItem> ComboBox2Items
        {
            get { return GroupItems ?? (GroupItems = LoadComboItems(new GeneralDataProvider("TB_GRUPO_CATEGORIA", DatabaseName, "GC_ID") { TextField = "GC_NOME" })); }
        }

        ///<summary>
        /// Soma dos percentuais (TotalPercentual) da visão AUX_VV_SOMA_PERC_OFERTAMISSAO
        ///</summary>
        public GeneralDataProviderItem AUX_VV_SOMA_PERC_OFERTAMISSAOProvider
        {
            // Not cached: every read builds a new provider and runs the selection again.
            get { return new GeneralDataProvider("AUX_VV_SOMA_PERC_OFERTAMISSAO", DatabaseName).SelectItem(0, FormPositioningEnum.SamePage); }
        }
    }
}
