<%@ WebService Language="C#" Class="Server.ServiceAccountInfo" %>
