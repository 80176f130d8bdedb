<%@ Page Language="C#" AutoEventWireup="true" Inherits="WebConsole.Dpm.WebPage.Resource_Group_Action_BatchSetExecutionItemsAction" %>
