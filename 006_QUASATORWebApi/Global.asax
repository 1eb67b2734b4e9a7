<%@ Application Codebehind="Global.asax.cs" Inherits="QUASATOR.WebApi.WebApiApplication" Language="C#" %>
