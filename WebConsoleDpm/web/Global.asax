<%@ Application Language="C#" ClassName="WebConsoleApplication" Inherits="ASP.global_asax" %>
