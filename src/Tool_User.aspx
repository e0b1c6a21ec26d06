<%@ Page Language="C#" MasterPageFile="~/MasterPage.Master" Inherits="Tool_User" CodeBehind="Tool_User.aspx.cs" %>
<%@ Register Src="~/Module/Tool/ToolLeftLayout.ascx" TagPrefix="uc" TagName="ToolLeftLayout" %>
<asp:Content ContentPlaceHolderID="ContentPlaceHolder" runat="server">
    <uc:ToolLeftLayout ID="ToolLeftLayout" runat="server" />
    <h2>Danh mục người dùng</h2>
    <asp:Literal ID="ltrMessage" runat="server" />
</asp:Content>
