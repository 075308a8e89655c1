using System.Web.UI.WebControls;

namespace PROJETO
{
    public static class Mask
    {
        ///<summary>
        /// Põe a máscara no campo para o cliente (OnMaskBlur); números alinhados à direita
        ///</summary>
        public static void SetMask(TextBox Control, string MaskText, int Length, bool Numeric)
        {
            Control.Attributes["Mask"] = MaskText;
            Control.MaxLength = Length;
            if (Numeric) Control.Style["text-align"] = "right";
        }
    }
}
