/*
 * Sets up one grid provider over TB_PARAM_OFERTA_MISSAO, keyed by IDFERTAMISSAO like the base
 * provider, whose rows require OFERTA_DESTINO, PERC_DESTINO and CAT_ID.
 */
namespace PROJETO.DataProviders
{
    ///<summary>
    /// Provedor da página TB_PARAM_OFERTA_MISSAO_Grid (TB_PARAM_OFERTA_MISSAO)
    ///</summary>
    public class TB_PARAM_OFERTA_MISSAO_GridPageProvider : GeneralProvider
    {
        public GeneralGridProvider TB_PARAM_OFERTA_MISSAO_Grid_Grid_TB_PARAM_OFERTA_MISSAOProvider;

        public TB_PARAM_OFERTA_MISSAO_GridPageProvider(GeneralDataPage Page) : base(Page, "IDFERTAMISSAO")
        {
            TB_PARAM_OFERTA_MISSAO_Grid_Grid_TB_PARAM_OFERTA_MISSAOProvider = new GeneralGridProvider(new GeneralDataProvider("TB_PARAM_OFERTA_MISSAO", Page.DatabaseName, "IDFERTAMISSAO")
            {
                RequiredFields = new[] { "OFERTA_DESTINO", "PERC_DESTINO", "CAT_ID" }
            });
        }
    }
}
