<%@ WebService Language="C#" Class="Server.ServicePALReason" %>
