<%@ Page Language="C#" AutoEventWireup="true" Inherits="WebConsole.Dpm.WebPage.Common_GuardParameterAction_CheckGuardParameterAction" %>
