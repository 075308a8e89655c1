/*
 * Tests the destination form for mission offerings and its grid. Before each test the constructor
 * reseeds two category groups and two destinations at 12.5 and 30 percent. The tests check that
 * the form loads the row named by ParamIDFERTAMISSAO, that TxtSomaPercentual shows the sum of
 * every stored percentage after each save, that a new row gets the next key, and that
 * required-field errors and the grid commands behave.
 */
using System.Linq;
using System.Net;
using Xunit;

namespace Finaneiro.Tests
{
    [Collection("site")]
    public class DestinoOfertaMissoesTests
    {
        private const string Grid = "Grid_TB_PARAM_OFERTA_MISSAO";
        private readonly Site site;

        public DestinoOfertaMissoesTests(Site site)
        {
            this.site = site;
            site.Sql("DELETE FROM TB_GRUPO_CATEGORIA; INSERT INTO TB_GRUPO_CATEGORIA (GC_ID, GC_NOME) VALUES (1, 'Dízimos'), (2, 'Missões');"
                + "DELETE FROM TB_PARAM_OFERTA_MISSAO; INSERT INTO TB_PARAM_OFERTA_MISSAO (IDFERTAMISSAO, OFERTA_DESTINO, PERC_DESTINO, CAT_NOME, GC_ID) VALUES (1, 'Nacional', 12.5, 'Missões', 2), (2, 'Local', 30, 'Igreja', 1);");
        }

        [Fact]
        public void ShowsSavesAndAddsADestinationWithTheSumOfThePercentages()
        {
            Page page = site.Get("/Finaneiro/destinoofertamissoes.aspx?ParamIDFERTAMISSAO=1");
            Assert.Equal("Nacional", page.Value("RadTextBox_OFERTA_DESTINO"));
            Assert.Equal("12,5", page.Value("RadTextBox_PERC_DESTINO"));
            Assert.Contains("<option value=\"2\" selected=\"selected\">Miss&#245;es</option>", page.Html);
            // 12.5 + 30 = 42.5, shown with a decimal comma.
            Assert.Equal("42,5", page.Value("TxtSomaPercentual"));

            Page saved = site.PostBack(page, "", "", ("Button1", "Salvar"), ("RadTextBox_OFERTA_DESTINO", "Nacional e estadual"), ("RadTextBox_PERC_DESTINO", "20,5"), ("ComboBox2", "1"));
            Assert.Equal("Nacional e estadual|20.5|Missões|1", site.Sql("SELECT OFERTA_DESTINO, PERC_DESTINO, CAT_NOME, GC_ID FROM TB_PARAM_OFERTA_MISSAO WHERE IDFERTAMISSAO = 1;"));
            // After row 1 becomes 20.5, the sum is 20.5 + 30 = 50.5.
            Assert.Equal("50,5", saved.Value("TxtSomaPercentual"));

            Page blank = site.Get("/Finaneiro/destinoofertamissoes.aspx");
            Assert.Equal("", blank.Value("RadTextBox_OFERTA_DESTINO"));
            Page added = site.PostBack(blank, "", "", ("Button1", "Salvar"), ("RadTextBox_OFERTA_DESTINO", "Mundial"), ("RadTextBox_PERC_DESTINO", "9,5"), ("ComboBox2", "2"));
            // The new row takes key 3, the largest key 2 plus one, and the sum becomes 20.5 + 30 +
            // 9.5 = 60, shown without decimals.
            Assert.Equal("3|Mundial|9.5|2", site.Sql("SELECT IDFERTAMISSAO, OFERTA_DESTINO, PERC_DESTINO, GC_ID FROM TB_PARAM_OFERTA_MISSAO WHERE IDFERTAMISSAO > 2;"));
            Assert.Equal("60", added.Value("TxtSomaPercentual"));

            // Even with a valid id, a request without a referrer is answered with a redirect.
            Assert.Equal(HttpStatusCode.Found, site.Get("/Finaneiro/destinoofertamissoes.aspx?ParamIDFERTAMISSAO=1", referer: false).Status);
        }

        [Fact]
        public void AnEmptyDestinationIsRefusedAndTheBrowserSentToTheBlankForm()
        {
            Page page = site.Get("/Finaneiro/destinoofertamissoes.aspx?ParamIDFERTAMISSAO=1");
            // A blank destination is refused even with a valid percentage; the script then sends
            // the browser to the form with an empty id, and the stored row stays as it was.
            Page saved = site.PostBack(page, "", "", ("Button1", "Salvar"), ("RadTextBox_OFERTA_DESTINO", ""), ("RadTextBox_PERC_DESTINO", "50"));
            Assert.Equal("OFERTA_DESTINO não pode ser vazio!", saved.Text("labError"));
            Assert.Contains("NavigateBrowser('/Finaneiro/destinoofertamissoes.aspx?ParamIDFERTAMISSAO=');", saved.Html);
            Assert.Equal("Nacional|12.5", site.Sql("SELECT OFERTA_DESTINO, PERC_DESTINO FROM TB_PARAM_OFERTA_MISSAO WHERE IDFERTAMISSAO = 1;"));
        }

        [Fact]
        public void TheGridOpensInsertsEditsAndDeletesRows()
        {
            Page page = site.Get("/Finaneiro/destinoofertamissoes.aspx?ParamIDFERTAMISSAO=1");
            // Row index 1 is id 2, and the command answers with a redirect to that id.
            Page opened = site.PostBack(page, Grid, "GridColumn1$1");
            Assert.EndsWith("/Finaneiro/destinoofertamissoes.aspx?ParamIDFERTAMISSAO=2", opened.Location);

            Page inserting = site.PostBack(page, Grid, "InitInsert");
            Page inserted = site.PostBack(inserting, Grid, "PerformInsert$ins", (Grid + "$Edit_GridColumn_OFERTA_DESTINO", "Mundial"), (Grid + "$Edit_GridColumn_PERC_DESTINO", "7,5"), (Grid + "$Edit_GridColumn_CAT_ID", "Missões"));
            // The inserted row is the third (index 2), and its category cell shows the posted
            // name.
            Assert.Equal("Mundial|7,5|Missões", string.Join("|", inserted.Rows(Grid)[2].Skip(1).Take(3)));

            Page editing = site.PostBack(inserted, Grid, "Edit$0");
            Assert.Equal("12,5", editing.Value(Grid + "_Edit_GridColumn_PERC_DESTINO"));
            site.PostBack(editing, Grid, "Update$0", (Grid + "$Edit_GridColumn_OFERTA_DESTINO", "Nacional 2"), (Grid + "$Edit_GridColumn_PERC_DESTINO", "15"), (Grid + "$Edit_GridColumn_CAT_ID", "Missões"));
            // The posted category name is stored as group 2, the seeded group with that name, and
            // 15 reads back as 15.0.
            Assert.Equal("Nacional 2|15.0|2", site.Sql("SELECT OFERTA_DESTINO, PERC_DESTINO, GC_ID FROM TB_PARAM_OFERTA_MISSAO WHERE IDFERTAMISSAO = 1;"));

            // The delete is posted from the inserted page, where row index 1 is id 2, so ids 1 and
            // 3 remain.
            site.PostBack(inserted, Grid, "Delete$1");
            Assert.Equal("1\n3", site.Sql("SELECT IDFERTAMISSAO FROM TB_PARAM_OFERTA_MISSAO ORDER BY 1;"));
        }
    }
}
