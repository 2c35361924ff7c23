<%@ WebService Language="C#" Class="Server.ServiceLoanMoney" %>
