<%@ WebService Language="C#" Class="Server.ServiceMerchandiseInfo" %>
