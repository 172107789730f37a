<%@ Application Inherits="ASPGridVS2010.Global" %>
