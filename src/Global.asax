<%@ Application Language="C#" ClassName="FinaneiroApplication" Inherits="ASP.global_asax" %>
