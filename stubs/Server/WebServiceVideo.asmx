<%@ WebService Language="C#" Class="Server.WebServiceVideo" %>
