using System;
using System.Web;
using System.Web.Routing;

namespace ASP
{
    ///<summary>
    /// Aplicação (Global.asax): registra a rota da página entradaofertamissionaria
    ///</summary>
    public class global_asax : HttpApplication
    {
        protected void Application_Start(object sender, EventArgs e)
        {
            RouteTable.Routes.MapPageRoute("entradaofertamissionaria", "Finaneiro/entradaofertamissionaria/{ParamPAR_CAT_TRANSF}", "~/Finaneiro/entradaofertamissionaria.aspx");
        }
    }
}
