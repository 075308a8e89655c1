<%@ Control Language="C#" Inherits="PROJETO.Header" %>
<div class="header"><h1>Igreja - Financeiro</h1></div>
