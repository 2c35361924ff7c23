<%@ WebService Language="C#" Class="Server.WebServiceAmortize" %>
