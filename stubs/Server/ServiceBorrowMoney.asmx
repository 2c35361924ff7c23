<%@ WebService Language="C#" Class="Server.ServiceBorrowMoney" %>
