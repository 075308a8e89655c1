/*
 * Tests the route page that takes PAR_CAT_TRANSF from the path: it shows and saves that parameter
 * row's two transfer percentages, refuses bad input without writing anything, and redirects to the
 * start page when no referrer is sent. Each test reseeds only its own key (7 or 8), so the other
 * rows of the table are left alone.
 */
using System.Net;
using Xunit;

namespace Finaneiro.Tests
{
    [Collection("site")]
    public class EntradaOfertaMissionariaTests
    {
        private readonly Site site;
        public EntradaOfertaMissionariaTests(Site site) { this.site = site; }

        [Fact]
        public void ShowsTheRowOfTheRouteAndSavesItsPercentages()
        {
            site.Sql("DELETE FROM TB_PARAMETRO WHERE PAR_CAT_TRANSF = 7; INSERT INTO TB_PARAMETRO (PAR_CAT_TRANSF, PERC_REPASSE_AM, PERC_REPASSE_NACIONAL) VALUES (7, 12.5, 10);");
            Page page = site.Get("/Finaneiro/entradaofertamissionaria/7");
            Assert.Equal("12,5", page.Value("RadTextBox_PERC_REPASSE_AM"));
            Assert.Equal("10", page.Value("RadTextBox_PERC_REPASSE_NACIONAL"));

            // The save is raised as a page postback event with "__Page" as target; "7,25" is
            // stored as 7.25 and shows again with a comma after a reload.
            site.PostBack(page, "__Page", "Save", ("RadTextBox_PERC_REPASSE_AM", "7,25"), ("RadTextBox_PERC_REPASSE_NACIONAL", "3"));
            Assert.Equal("7.25|3.0", site.Sql("SELECT PERC_REPASSE_AM, PERC_REPASSE_NACIONAL FROM TB_PARAMETRO WHERE PAR_CAT_TRANSF = 7;"));
            Assert.Equal("7,25", site.Get("/Finaneiro/entradaofertamissionaria/7").Value("RadTextBox_PERC_REPASSE_AM"));
        }

        [Fact]
        public void RefusesAValueThatIsNotANumberOrMissingAndWritesNothing()
        {
            site.Sql("DELETE FROM TB_PARAMETRO WHERE PAR_CAT_TRANSF = 8; INSERT INTO TB_PARAMETRO (PAR_CAT_TRANSF, PERC_REPASSE_AM, PERC_REPASSE_NACIONAL) VALUES (8, 1, 2);");
            Page page = site.Get("/Finaneiro/entradaofertamissionaria/8");
            // A value that is not a number and a blank value are both reported in labError in one
            // post, and the stored 1 and 2 stay unchanged.
            Page saved = site.PostBack(page, "__Page", "Save", ("RadTextBox_PERC_REPASSE_AM", "abc"), ("RadTextBox_PERC_REPASSE_NACIONAL", ""));
            Assert.Contains("PERC_REPASSE_AM inválido!", saved.Text("labError"));
            Assert.Contains("PERC_REPASSE_NACIONAL não pode ser vazio!", saved.Text("labError"));
            Assert.Equal("1.0|2.0", site.Sql("SELECT PERC_REPASSE_AM, PERC_REPASSE_NACIONAL FROM TB_PARAMETRO WHERE PAR_CAT_TRANSF = 8;"));
        }

        [Fact]
        public void SendsTheBrowserToTheStartPageWithoutAReferrer()
        {
            // Without a referrer the answer is a 302 to the start page.
            Page page = site.Get("/Finaneiro/entradaofertamissionaria/1", referer: false);
            Assert.Equal(HttpStatusCode.Found, page.Status);
            Assert.EndsWith("/Finaneiro/ListaDeGruposPage.aspx", page.Location);
        }
    }
}
