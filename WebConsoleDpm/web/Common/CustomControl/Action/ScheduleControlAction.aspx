<%@ Page Language="C#" AutoEventWireup="true" Inherits="WebConsole.Dpm.WebPage.Common_CustomControl_Action_ScheduleControlAction" %>
