<%@ WebService Language="C#" Class="Server.ServiceBackup" %>
