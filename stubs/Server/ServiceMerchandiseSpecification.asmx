<%@ WebService Language="C#" Class="Server.ServiceMerchandiseSpecification" %>
