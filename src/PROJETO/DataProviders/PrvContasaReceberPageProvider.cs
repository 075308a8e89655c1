/*
 * Sets up the accounts-receivable page: an editable grid that reads VW_CONTAS_RECEBER, four combo
 * providers over lookup tables, and two fixed item lists for other combos. All providers use the
 * page's DatabaseName. The lists are built for each instance by field initializers, before the
 * constructor runs.
 */
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Telerik.Web.UI;

namespace PROJETO.DataProviders
{
    ///<summary>
    /// Provedor da página ContasaReceberPage (TB_LANCAMENTO): a grid das contas a receber e os combos dos filtros
    ///</summary>
    public class PrvContasaReceberPageProvider : GeneralProvider
    {
        public GeneralGridProvider ContasaaReceberPage_Grid1Provider;
        public GeneralDataProvider ComboBox11Provider;
        public GeneralDataProvider ComboBox2Provider;
        public GeneralDataProvider ComboBox4Provider;
        public GeneralDataProvider ComboBox6Provider;
        /// <summary>
        /// Text and value are the same string, so the posted value is the label itself.
        /// </summary>
        public List<RadComboBoxDataItem> ComboBox3Items = new List<RadComboBoxDataItem>
        {
            new RadComboBoxDataItem("Recebido", "Recebido"),
            new RadComboBoxDataItem("A receber", "A receber")
        };
        /// <summary>
        /// Month names come from pt-BR with two-digit values: month 3 gives the text março and the
        /// value 03.
        /// </summary>
        public List<RadComboBoxDataItem> CBMesItems = Enumerable.Range(1, 12)
            .Select(m => new RadComboBoxDataItem(new CultureInfo("pt-BR").DateTimeFormat.GetMonthName(m), m.ToString("00"))).ToList();

        public PrvContasaReceberPageProvider(GeneralDataPage Page) : base(Page, "LANC_ID")
        {
            ContasaaReceberPage_Grid1Provider = new GeneralGridProvider(new GeneralDataProvider("VW_CONTAS_RECEBER", Page.DatabaseName, "LANC_ID")
            {
                UpdateTableName = "TB_LANCAMENTO",
                RequiredFields = new[] { "LANC_DESCRICAO", "LANC_DATA", "CT_NOME", "recebimento" }
            });
            ComboBox11Provider = new GeneralDataProvider("TB_CATEGORIA", Page.DatabaseName, "CAT_ID") { TextField = "CAT_NOME" };
            ComboBox2Provider = new GeneralDataProvider("TB_CORRENTISTA", Page.DatabaseName, "COR_ID") { TextField = "COR_NOME" };
            ComboBox4Provider = new GeneralDataProvider("TB_CENTRO_CUSTO", Page.DatabaseName, "CC_ID") { TextField = "CC_NOME" };
            ComboBox6Provider = new GeneralDataProvider("TB_CONTA", Page.DatabaseName, "CT_ID") { TextField = "CT_NOME" };
        }
    }
}
