<%@ WebService Language="C#" Class="Server.WebServiceCheckStorage" %>
