<%@ Application Codebehind="Global.asax.cs" Inherits="MVC__音乐.MvcApplication" Language="C#" %>
