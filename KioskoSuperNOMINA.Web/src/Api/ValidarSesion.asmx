<%@ WebService Language="C#" Class="KioskoSuperNOMINA.Web.Api.ValidarSesion" %>
