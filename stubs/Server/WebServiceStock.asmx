<%@ WebService Language="C#" Class="Server.WebServiceStock" %>
