<%@ Page Title="Change Password" Language="C#" MasterPageFile="~/SiteMaster.Master" Inherits="ASPGridVS2010.Account.ChangePasswordSuccess" %>
<asp:Content ContentPlaceHolderID="MainContent" runat="server">
<p>Your password has been changed.</p>
</asp:Content>
