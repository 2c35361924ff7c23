<%@ WebService Language="C#" Class="Server.WebServiceMemberIntegral" %>
