<%@ Control Language="C#" Inherits="Module_Report_ReportLeftLayout" CodeBehind="ReportLeftLayout.ascx.cs" %>
<ul class="menu-left"><asp:Literal ID="ltrMenuLeft" runat="server" /></ul>
<ul class="menu-left"><asp:Literal ID="ltrRequestData" runat="server" /></ul>
