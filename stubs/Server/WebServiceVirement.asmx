<%@ WebService Language="C#" Class="Server.WebServiceVirement" %>
