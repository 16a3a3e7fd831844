<%@ Application Language="C#" Inherits="KioskoSuperNOMINA.MvcApplication" %>
