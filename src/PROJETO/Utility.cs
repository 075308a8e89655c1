using System;
using System.Collections.Generic;
using System.Linq;
using System.Web.UI.WebControls;
using Telerik.Web.UI;

namespace PROJETO
{
    public static class Utility
    {
        ///<summary>
        /// Página inicial do módulo (não exige página de origem)
        ///</summary>
        public const string StartPageName = "~/Finaneiro/ListaDeGruposPage.aspx";

        ///<summary>
        /// Enter passa o foco ao próximo campo do formulário
        ///</summary>
        public static void SetControlTabOnEnter(WebControl Control)
        {
            Control.Attributes["onkeydown"] = "if (event.keyCode == 13) { var f = this.form.elements, i = Array.prototype.indexOf.call(f, this); if (f[i + 1]) f[i + 1].focus(); return false; }";
        }

        public static RadComboBoxDataItem FindComboBoxItem(List<RadComboBoxDataItem> Items, string Value)
        {
            return Items.FirstOrDefault(i => i.Value == Value);
        }

        public static bool StringConverterToBool(string Value)
        {
            return new[] { "1", "true", "sim", "s" }.Contains((Value ?? "").Trim().ToLowerInvariant());
        }
    }
}
