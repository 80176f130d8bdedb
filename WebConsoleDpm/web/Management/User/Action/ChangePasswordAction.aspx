<%@ Page Language="C#" AutoEventWireup="true" Inherits="WebConsole.Dpm.WebPage.Management_User_Action_ChangePasswordAction" %>
