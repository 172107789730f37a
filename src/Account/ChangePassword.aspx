<%@ Page Title="Change Password" Language="C#" MasterPageFile="~/SiteMaster.Master" Inherits="ASPGridVS2010.Account.ChangePassword" %>
<asp:Content ContentPlaceHolderID="MainContent" runat="server">
<asp:ChangePassword ID="ChangeUserPassword" runat="server" ContinueDestinationPageUrl="~/Account/ChangePasswordSuccess.aspx" />
</asp:Content>
