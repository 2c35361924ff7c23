<%@ WebService Language="C#" Class="Server.WebServiceRedeploy" %>
