<%@ WebService Language="C#" Class="Server.ServiceOtherIncome" %>
