<%@ Page Title="Register" Language="C#" MasterPageFile="~/SiteMaster.Master" Inherits="ASPGridVS2010.Account.Register" %>
<asp:Content ContentPlaceHolderID="MainContent" runat="server">
<asp:CreateUserWizard ID="RegisterUser" runat="server" OnCreatedUser="RegisterUser_CreatedUser">
<WizardSteps>
<asp:CreateUserWizardStep ID="RegisterUserWizardStep" runat="server" />
</WizardSteps>
</asp:CreateUserWizard>
</asp:Content>
