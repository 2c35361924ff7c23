<%@ WebService Language="C#" Class="Server.ServiceStaff" %>
