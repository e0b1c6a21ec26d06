<%@ Control Language="C#" Inherits="Module_Tool_ToolLeftLayout" CodeBehind="ToolLeftLayout.ascx.cs" %>
<ul class="menu-left"><asp:Literal ID="ltrMenuLeft" runat="server" /></ul>
<ul class="menu-left"><asp:Literal ID="ltrInportData" runat="server" /></ul>
