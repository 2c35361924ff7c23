<%@ WebService Language="C#" Class="Server.ServiceReturnLoanMoney" %>
