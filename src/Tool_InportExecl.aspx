<%@ Page Language="C#" Inherits="Tool_InportExecl" CodeBehind="Tool_InportExecl.aspx.cs" %>
<%@ Register Src="~/Module/Tool/ToolLeftLayout.ascx" TagPrefix="uc" TagName="ToolLeftLayout" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server">
    <meta charset="utf-8" />
    <title>Cập nhập dữ liệu bằng execl</title>
</head>
<body>
    <form id="form1" runat="server" enctype="multipart/form-data">
        <ul class="menu"><asp:Literal ID="ltrMenu" runat="server" /></ul>
        <uc:ToolLeftLayout ID="ToolLeftLayout" runat="server" />
        <h2>Cập nhập dữ liệu bằng execl</h2>
        <asp:Literal ID="ltrMessage" runat="server" />
        <p>File excel (.xls, .xlsx) <asp:FileUpload ID="FileUpload1" runat="server" />
            <asp:Button ID="bt_submit" runat="server" Text="Import" OnClick="bt_submit_Click" /></p>
        <p>Số dòng import thành công: <asp:Label ID="total_sucess" runat="server" /></p>
        <p>Số dòng lỗi: <asp:Label ID="total_erro" runat="server" /></p>
        <p><asp:Label ID="messager_input_sus" runat="server" Visible="false" />
            <asp:Label ID="messager_input_err" runat="server" Visible="false" /></p>
    </form>
</body>
</html>
