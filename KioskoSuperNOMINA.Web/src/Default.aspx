<%@ Page Language="C#" AutoEventWireup="true" Inherits="KioskoSuperNOMINA._Default" %>
