<%@ Page Language="C#" AutoEventWireup="true" Inherits="WebConsole.Dpm.WebPage.Common_FolderTreeAction_GetFolderTreeDataAction" %>
