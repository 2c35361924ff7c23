<%@ WebService Language="C#" Class="Server.ServiceReceivableIncome" %>
