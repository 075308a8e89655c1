/*
 * Checks that the sidebar of the start page links to five pages, both offering pages among them,
 * and that each link answers OK.
 */
using System.Linq;
using System.Net;
using System.Text.RegularExpressions;
using Xunit;

namespace Finaneiro.Tests
{
    [Collection("site")]
    public class LayoutTests
    {
        private readonly Site site;
        public LayoutTests(Site site) { this.site = site; }

        [Fact]
        public void TheSidebarOfTheStartPageReachesEveryPage()
        {
            Page start = site.Get("/Finaneiro/ListaDeGruposPage.aspx", referer: false);
            // The lazy .*? stops at the first closing ul after the sidebar, so only the sidebar's
            // links are counted.
            string[] links = Regex.Matches(Regex.Match(start.Html, "<ul class=\"sidebar\">.*?</ul>", RegexOptions.Singleline).Value, "href=\"([^\"]*)\"").Select(m => m.Groups[1].Value).ToArray();
            Assert.Contains("/Finaneiro/entradaofertamissionaria/1", links);
            Assert.Contains("/Finaneiro/destinoofertamissoes.aspx", links);
            Assert.Equal(5, links.Length);
            foreach (string link in links) Assert.Equal(HttpStatusCode.OK, site.Get(link).Status);
            Assert.Equal("0", site.Get("/Finaneiro/entradaofertamissionaria/1").Value("RadTextBox_PERC_REPASSE_AM"));
        }
    }
}
