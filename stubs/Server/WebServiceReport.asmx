<%@ WebService Language="C#" Class="Server.WebServiceReport" %>
