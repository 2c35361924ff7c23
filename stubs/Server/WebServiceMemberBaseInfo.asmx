<%@ WebService Language="C#" Class="Server.WebServiceMemberBaseInfo" %>
