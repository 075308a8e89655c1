/*
 * Checks the TB_PARAM_OFERTA_MISSAO grid page against rows seeded straight into the database: it
 * lists them read-only, and a delete postback removes both the row and its database record.
 */
using System.Linq;
using Xunit;

namespace Finaneiro.Tests
{
    [Collection("site")]
    public class OfertaMissaoGridTests
    {
        private readonly Site site;
        public OfertaMissaoGridTests(Site site) { this.site = site; }

        [Fact]
        public void ListsTheDestinationsAndDeletesOne()
        {
            // The table is emptied first because every test in the "site" collection shares one
            // server and database.
            site.Sql("DELETE FROM TB_PARAM_OFERTA_MISSAO; INSERT INTO TB_PARAM_OFERTA_MISSAO (IDFERTAMISSAO, OFERTA_DESTINO, PERC_DESTINO, CAT_ID) VALUES (1, 'Nacional', 12.5, 4), (2, 'Mundial', 30, 5), (3, 'Local', 57.5, 6);");
            Page page = site.Get("/Finaneiro/TB_PARAM_OFERTA_MISSAO_Grid.aspx");
            // Each row's cells are joined with "|". Decimals come back with a comma, so 12.5 shows
            // as "12,5", and the last cell is the delete link's text.
            Assert.Equal(new[] { "Nacional|12,5|4|Excluir", "Mundial|30|5|Excluir", "Local|57,5|6|Excluir" }, page.Rows("Grid_TB_PARAM_OFERTA_MISSAO").Select(r => string.Join("|", r)));
            Assert.DoesNotContain("InitInsert", page.Html);
            Assert.DoesNotContain("Edit$", page.Html);

            // "Delete$1" targets the second row (Mundial, id 2), so ids 1 and 3 remain.
            Page deleted = site.PostBack(page, "Grid_TB_PARAM_OFERTA_MISSAO", "Delete$1");
            Assert.Equal(new[] { "Nacional", "Local" }, deleted.Rows("Grid_TB_PARAM_OFERTA_MISSAO").Select(r => r[0]));
            Assert.Equal("1\n3", site.Sql("SELECT IDFERTAMISSAO FROM TB_PARAM_OFERTA_MISSAO ORDER BY 1;"));
        }
    }
}
