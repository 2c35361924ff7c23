<%@ WebService Language="C#" Class="Server.WebServiceMemberLevel" %>
