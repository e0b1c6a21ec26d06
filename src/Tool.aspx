<%@ Page Language="C#" MasterPageFile="~/MasterPage.Master" Inherits="Tool" CodeBehind="Tool.aspx.cs" %>
<%@ Register Src="~/Module/Tool/ToolLeftLayout.ascx" TagPrefix="uc" TagName="ToolLeftLayout" %>
<asp:Content ContentPlaceHolderID="ContentPlaceHolder" runat="server">
    <uc:ToolLeftLayout ID="ToolLeftLayout" runat="server" />
    <h2>Quản trị hệ thống</h2>
    <asp:Literal ID="ltrMessage" runat="server" />
</asp:Content>
