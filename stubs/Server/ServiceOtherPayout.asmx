<%@ WebService Language="C#" Class="Server.ServiceOtherPayout" %>
