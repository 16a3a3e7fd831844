<%@ WebService Language="C#" Class="KioskoSuperNOMINA.Web.ServiciosKiosko" %>
