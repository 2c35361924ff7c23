<%@ WebService Language="C#" Class="Server.WebServicePOS" %>
