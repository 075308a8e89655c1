/*
 * Tests the group list: ten rows per page, paging, sorting, opening a group's categories, and the
 * empty state.
 */
using System.Linq;
using System.Net;
using Xunit;

namespace Finaneiro.Tests
{
    [Collection("site")]
    public class ListaDeGruposTests
    {
        private readonly Site site;
        public ListaDeGruposTests(Site site) { this.site = site; }

        [Fact]
        public void ListsPagesSortsAndOpensTheGroupsCategories()
        {
            // Names are zero-padded, "Grupo 01" to "Grupo 12", so sorting by text matches sorting
            // by number.
            site.Sql("DELETE FROM TB_GRUPO_CATEGORIA; INSERT INTO TB_GRUPO_CATEGORIA (GC_ID, GC_NOME) VALUES " + string.Join(",", Enumerable.Range(1, 12).Select(i => $"({i}, 'Grupo {i:00}')")) + ";");
            Page page = site.Get("/Finaneiro/ListaDeGruposPage.aspx");
            Assert.Equal(Enumerable.Range(1, 10).Select(i => i.ToString()), page.Rows("Grid1").Select(r => r[0]));
            Assert.DoesNotContain("Excluir", page.Html);

            Page next = site.PostBack(page, "Grid1", "Page$1");
            Assert.Equal(new[] { "11", "12" }, next.Rows("Grid1").Select(r => r[0]));

            // Sorting the same column twice switches to descending, so "Grupo 12" comes first.
            Page sorted = site.PostBack(site.PostBack(page, "Grid1", "Sort$GC_NOME"), "Grid1", "Sort$GC_NOME");
            Assert.Equal("Grupo 12", sorted.Rows("Grid1")[0][1]);

            // Row index 1 of the second page is group 12, and opening it answers with a redirect.
            Page opened = site.PostBack(next, "Grid1", "GridColumn3$1");
            Assert.Equal(HttpStatusCode.Found, opened.Status);
            Assert.EndsWith("/Finaneiro/GrupoCategoriaPage.aspx?ParamGrupo=12", opened.Location);
        }

        [Fact]
        public void HidesTheHeaderWhenThereAreNoGroups()
        {
            site.Sql("DELETE FROM TB_GRUPO_CATEGORIA;");
            Page page = site.Get("/Finaneiro/ListaDeGruposPage.aspx");
            Assert.Contains("Nenhum registro.", page.Html);
            // With no rows, no sort link is rendered.
            Assert.DoesNotContain("Sort$GC_NOME", page.Html);
        }
    }
}
