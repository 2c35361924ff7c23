<%@ WebService Language="C#" Class="Server.WebServiceSell" %>
