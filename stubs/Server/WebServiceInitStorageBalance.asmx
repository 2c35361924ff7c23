<%@ WebService Language="C#" Class="Server.WebServiceInitStorageBalance" %>
