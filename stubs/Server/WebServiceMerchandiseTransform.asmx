<%@ WebService Language="C#" Class="Server.WebServiceMerchandiseTransform" %>
