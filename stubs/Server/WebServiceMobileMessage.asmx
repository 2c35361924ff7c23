<%@ WebService Language="C#" Class="Server.WebServiceMobileMessage" %>
