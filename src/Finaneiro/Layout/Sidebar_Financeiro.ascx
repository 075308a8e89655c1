<%@ Control Language="C#" Inherits="PROJETO.Sidebar_Financeiro" %>
<ul class="sidebar">
    <li><a href="<%= ResolveUrl("~/Finaneiro/ContasaReceberPage.aspx") %>">Contas a receber</a></li>
    <li><a href="<%= ResolveUrl("~/Finaneiro/ListaDeGruposPage.aspx") %>">Grupos de categorias</a></li>
    <li><a href="<%= ResolveUrl("~/Finaneiro/TB_PARAM_OFERTA_MISSAO_Grid.aspx") %>">Destinos da oferta missionária</a></li>
    <li><a href="<%= ResolveUrl("~/Finaneiro/destinoofertamissoes.aspx") %>">Novo destino da oferta missionária</a></li>
    <li><a href="<%= ResolveUrl("~/Finaneiro/entradaofertamissionaria/1") %>">Repasses da oferta missionária</a></li>
</ul>
