<%@ Page Language="C#" MasterPageFile="~/MasterPage.Master" Inherits="Report" CodeBehind="Report.aspx.cs" %>
<%@ Register Src="~/Module/Report/ReportLeftLayout.ascx" TagPrefix="uc" TagName="ReportLeftLayout" %>
<asp:Content ContentPlaceHolderID="ContentPlaceHolder" runat="server">
    <uc:ReportLeftLayout ID="ReportLeftLayout" runat="server" />
    <h2>Báo cáo thống kê</h2>
    <asp:Literal ID="ltrMessage" runat="server" />
</asp:Content>
