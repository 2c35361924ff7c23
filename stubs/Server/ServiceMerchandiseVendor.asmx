<%@ WebService Language="C#" Class="Server.ServiceMerchandiseVendor" %>
