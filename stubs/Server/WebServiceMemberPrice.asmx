<%@ WebService Language="C#" Class="Server.WebServiceMemberPrice" %>
