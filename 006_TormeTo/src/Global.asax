<%@ Application Codebehind="Global.asax.cs" Inherits="TormeTo.MvcApplication" Language="C#" %>
