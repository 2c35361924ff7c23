<%@ WebService Language="C#" Class="Server.WebServiceMemberPresent" %>
