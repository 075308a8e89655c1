/*
 * Only makes PERC_REPASSE_AM and PERC_REPASSE_NACIONAL required on the page's own provider; this
 * page has no grid.
 */
namespace PROJETO.DataProviders
{
    ///<summary>
    /// Provedor da página entradaofertamissionaria (TB_PARAMETRO)
    ///</summary>
    public class PrventradaofertamissionariaPageProvider : GeneralProvider
    {
        public PrventradaofertamissionariaPageProvider(GeneralDataPage Page) : base(Page, "PAR_CAT_TRANSF")
        {
            DataProvider.RequiredFields = new[] { "PERC_REPASSE_AM", "PERC_REPASSE_NACIONAL" };
        }
    }
}
