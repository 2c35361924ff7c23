<%@ WebService Language="C#" Class="Server.WebServicePAL" %>
