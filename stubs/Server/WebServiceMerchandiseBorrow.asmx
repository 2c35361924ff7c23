<%@ WebService Language="C#" Class="Server.WebServiceMerchandiseBorrow" %>
