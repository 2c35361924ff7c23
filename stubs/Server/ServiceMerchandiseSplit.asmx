<%@ WebService Language="C#" Class="Server.ServiceMerchandiseSplit" %>
