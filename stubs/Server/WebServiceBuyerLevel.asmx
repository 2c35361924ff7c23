<%@ WebService Language="C#" Class="Server.WebServiceBuyerLevel" %>
