/*
 * Builds the ListaDeGrupos page provider with one grid provider over TB_GRUPO_CATEGORIA, keyed by
 * GC_ID, whose rows require GC_NOME.
 */
namespace PROJETO.DataProviders
{
    ///<summary>
    /// Provedor da página ListaDeGruposPage: a grid dos grupos (TB_GRUPO_CATEGORIA)
    ///</summary>
    public class ProvListaDeGruposPageProvider : GeneralProvider
    {
        public GeneralGridProvider listagrupod_Grid1Provider;

        /// <summary>
        /// PAR_CAT_TRANSF is also the key given by the entradaofertamissionaria provider.
        /// </summary>
        public ProvListaDeGruposPageProvider(GeneralDataPage Page) : base(Page, "PAR_CAT_TRANSF")
        {
            listagrupod_Grid1Provider = new GeneralGridProvider(new GeneralDataProvider("TB_GRUPO_CATEGORIA", Page.DatabaseName, "GC_ID")
            {
                RequiredFields = new[] { "GC_NOME" }
            });
        }
    }
}
