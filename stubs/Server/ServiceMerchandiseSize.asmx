<%@ WebService Language="C#" Class="Server.ServiceMerchandiseSize" %>
