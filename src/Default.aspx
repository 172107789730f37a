<%@ Page Title="Home" Language="C#" MasterPageFile="~/SiteMaster.Master" Inherits="ASPGridVS2010._Default" %>
<%@ Register Assembly="Stubs" Namespace="Syncfusion.JavaScript.Web" TagPrefix="ej" %>
<asp:Content ContentPlaceHolderID="MainContent" runat="server">
<ej:Grid ID="OrdersGrid" runat="server" />
</asp:Content>
