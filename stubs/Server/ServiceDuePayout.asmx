<%@ WebService Language="C#" Class="Server.ServiceDuePayout" %>
