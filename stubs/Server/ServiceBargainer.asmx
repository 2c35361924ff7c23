<%@ WebService Language="C#" Class="Server.ServiceBargainer" %>
