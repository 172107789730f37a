<%@ Page Title="About" Language="C#" MasterPageFile="~/SiteMaster.Master" Inherits="ASPGridVS2010.About" %>
<asp:Content ContentPlaceHolderID="MainContent" runat="server">
<h2>About</h2>
</asp:Content>
