<%@ Page Title="Log In" Language="C#" MasterPageFile="~/SiteMaster.Master" Inherits="ASPGridVS2010.Account.Login" %>
<asp:Content ContentPlaceHolderID="MainContent" runat="server">
<asp:Login ID="LoginUser" runat="server" />
<asp:HyperLink ID="RegisterHyperLink" runat="server">Register</asp:HyperLink>
</asp:Content>
