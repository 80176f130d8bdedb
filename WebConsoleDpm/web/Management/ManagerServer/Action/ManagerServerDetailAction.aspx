<%@ Page Language="C#" AutoEventWireup="true" Inherits="WebConsole.Dpm.WebPage.Management_ManagerServer_ManagerServerDetailAction" %>
