<%@ WebService Language="C#" Class="Server.ServiceReturnBorrowMoney" %>
