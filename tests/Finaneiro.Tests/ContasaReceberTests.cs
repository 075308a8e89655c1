/*
 * End-to-end tests of the receivables page through the shared site. Before each test the
 * constructor empties the finance tables and seeds two of each lookup row and four entries; entry
 * 4 has only its type set to 'P', and the grid lists just the other three. Each test posts filter
 * combos, grid commands or edit fields, then checks the rendered rows or queries the database
 * directly.
 */
using System.Linq;
using Xunit;

namespace Finaneiro.Tests
{
    /// <summary>
    /// Classes in the "site" collection share the one Site instance and xUnit does not run them in
    /// parallel, so their reseeding cannot overlap.
    /// </summary>
    [Collection("site")]
    public class ContasaReceberTests
    {
        private const string Path = "/Finaneiro/ContasaReceberPage.aspx";
        private readonly Site site;

        public ContasaReceberTests(Site site)
        {
            this.site = site;
            // xUnit builds a new instance for each test, so every test starts from exactly these
            // rows.
            site.Sql("DELETE FROM TB_LANCAMENTO; DELETE FROM TB_CATEGORIA; DELETE FROM TB_CONTA; DELETE FROM TB_CORRENTISTA; DELETE FROM TB_CENTRO_CUSTO;"
                + "INSERT INTO TB_CATEGORIA VALUES (1, 'Dízimo', NULL), (2, 'Oferta', NULL); INSERT INTO TB_CONTA VALUES (1, 'Caixa'), (2, 'Banco');"
                + "INSERT INTO TB_CORRENTISTA VALUES (1, 'João'), (2, 'Maria'); INSERT INTO TB_CENTRO_CUSTO VALUES (1, 'Sede'), (2, 'Congregação');"
                + "INSERT INTO TB_LANCAMENTO (LANC_ID, LANC_DESCRICAO, LANC_DATA, LANC_VALOR, LANC_PAGO, COR_ID, CAT_ID, CT_ID, CC_ID) VALUES"
                + " (1, 'Dízimo março', '2026-03-10', 1500.5, 0, 1, 1, 1, 1), (2, 'Oferta abril', '2026-04-05', 200, 1, 2, 2, 2, 2), (3, 'Dízimo abril', '2026-04-10', 1600, 0, 1, 1, 2, 1);"
                + "INSERT INTO TB_LANCAMENTO (LANC_ID, LANC_DESCRICAO, LANC_TIPO) VALUES (4, 'Conta de luz', 'P');");
        }

        /// <summary>
        /// Index 2 of a grid row is the description cell, one past the category cell.
        /// </summary>
        private static string[] Descriptions(Page page) => page.Rows("Grid1").Select(r => r[2]).ToArray();

        [Fact]
        public void ListsTheReceivablesAndNarrowsThemByCategoryThenMonth()
        {
            Page page = site.Get(Path);
            // Rows come in entry-id order, dates in day/month/two-digit-year form, amounts with a
            // dot for thousands and a comma for decimals (1500.5 shows as "1.500,50"), and the
            // paid flag as "Recebido" or "A receber".
            Assert.Equal(new[] { "Dízimo|Dízimo março|10/03/26|Caixa|1.500,50|A receber", "Oferta|Oferta abril|05/04/26|Banco|200,00|Recebido", "Dízimo|Dízimo abril|10/04/26|Banco|1.600,00|A receber" },
                page.Rows("Grid1").Select(r => string.Join("|", r.Skip(1).Take(6))));
            Assert.Contains("<option value=\"2\">Oferta</option>", page.Html);

            // Category 1 keeps its two entries; the narrowed page is posted again with month 04,
            // and the filters add up to leave one row.
            Page byCategory = site.PostBack(page, "", "", ("ComboBox11", "1"));
            Assert.Equal(new[] { "Dízimo março", "Dízimo abril" }, Descriptions(byCategory));
            Assert.Equal(new[] { "Dízimo abril" }, Descriptions(site.PostBack(byCategory, "", "", ("CBMes", "04"))));
        }

        [Fact]
        public void EachOtherFilterNarrowsTheRows()
        {
            Page page = site.Get(Path);
            // Each post starts from the unfiltered page, so each assertion shows the effect of one
            // combo alone; ComboBox3 filters by the paid label, not by an id.
            Assert.Equal(new[] { "Oferta abril" }, Descriptions(site.PostBack(page, "", "", ("ComboBox2", "2"))));
            Assert.Equal(new[] { "Oferta abril" }, Descriptions(site.PostBack(page, "", "", ("ComboBox3", "Recebido"))));
            Assert.Equal(new[] { "Dízimo março", "Dízimo abril" }, Descriptions(site.PostBack(page, "", "", ("ComboBox4", "1"))));
            Assert.Equal(new[] { "Oferta abril", "Dízimo abril" }, Descriptions(site.PostBack(page, "", "", ("ComboBox6", "2"))));
        }

        [Fact]
        public void RowActionsOpenTheRowsPagesAndKeepTheFilter()
        {
            Page filtered = site.PostBack(site.Get(Path), "", "", ("ComboBox11", "1"));
            // Row index 1 counts in the filtered grid, where it is entry 3, and the navigation
            // script carries that id; the grid keeps the category filter afterwards.
            Page paying = site.PostBack(filtered, "Grid1", "GridColumn1$1");
            Assert.Contains("Navigate('/Finaneiro/PagarReeberPage.aspx?ParamIDlancamento=3', true, null, { Modal: false, Center: false });", paying.Html);
            Assert.Equal(new[] { "Dízimo março", "Dízimo abril" }, Descriptions(paying));
            Page deleting = site.PostBack(filtered, "Grid1", "GridColumn2$0");
            Assert.Contains("Navigate('/Finaneiro/Processos/Processo_Excluir_Lancamento.aspx?ParamLancID=1',", deleting.Html);
        }

        [Fact]
        public void TheGridEditsInsertsAndDeletesReceivables()
        {
            Page page = site.Get(Path);
            // Edit$1 opens the second row, entry 2.
            Page editing = site.PostBack(page, "Grid1", "Edit$1");
            Assert.Equal("05/04/26", editing.Value("Grid1_Edit_GridColumn_LANC_DATA_dateInput"));
            // The inputs use comma decimals and short dates; the database then holds a full
            // timestamp and a dot decimal, and the paid flag that was not posted keeps its 1.
            site.PostBack(editing, "Grid1", "Update$1", ("Grid1$Edit_GridColumn_LANC_DESCRICAO", "Oferta de abril"), ("Grid1$Edit_GridColumn_LANC_DATA$dateInput", "06/04/26"), ("Grid1$Edit_GridColumn_LANC_VALOR", "250,75"));
            Assert.Equal("Oferta de abril|2026-04-06 00:00:00|250.75|1", site.Sql("SELECT LANC_DESCRICAO, LANC_DATA, LANC_VALOR, LANC_PAGO FROM TB_LANCAMENTO WHERE LANC_ID = 2;"));

            Page inserting = site.PostBack(page, "Grid1", "InitInsert");
            Page refused = site.PostBack(inserting, "Grid1", "PerformInsert$ins", ("Grid1$Edit_GridColumn_LANC_DESCRICAO", "Campanha"), ("Grid1$Edit_GridColumn_LANC_VALOR", "10"));
            // A missing date, account and receipt status give one message each, in that order,
            // joined by an escaped newline in the page script, and nothing is written.
            Assert.Contains("LANC_DATA não pode ser vazio!\\nCT_NOME não pode ser vazio!\\nrecebimento não pode ser vazio!", refused.Html);
            Assert.Equal("0", site.Sql("SELECT COUNT(*) FROM TB_LANCAMENTO WHERE LANC_DESCRICAO = 'Campanha';"));
            // The second insert is posted from the same inserting page, not from the refused one.
            Page inserted = site.PostBack(inserting, "Grid1", "PerformInsert$ins", ("Grid1$Edit_GridColumn_LANC_DESCRICAO", "Campanha"), ("Grid1$Edit_GridColumn_LANC_DATA$dateInput", "01/05/26"),
                ("Grid1$Edit_GridColumn_CT_NOME", "Caixa"), ("Grid1$Edit_GridColumn_LANC_VALOR", "10"), ("Grid1$Edit_GridColumn_pagamento", "A receber"));
            Assert.Equal("Campanha", Descriptions(inserted).Last());

            // Delete$0 removes the first row, entry 1.
            site.PostBack(inserted, "Grid1", "Delete$0");
            Assert.Equal("0", site.Sql("SELECT COUNT(*) FROM TB_LANCAMENTO WHERE LANC_ID = 1;"));
        }
    }
}
