<%@ Page Language="C#" AutoEventWireup="true" Inherits="WebConsole.Dpm.WebPage.Monitor_Action_MonitorSummaryAction" %>
