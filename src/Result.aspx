<%@ Page Language="C#" Inherits="Export" CodeBehind="Result.aspx.cs" %>
<!DOCTYPE html>
<html>
<head>
    <meta charset="utf-8" />
    <title>Danh sách chợ</title>
</head>
<body>
    <form id="form1" runat="server">
        <asp:GridView ID="grdThongTinCho" runat="server" AutoGenerateColumns="false">
            <Columns>
                <asp:BoundField DataField="Cho_Ten" HeaderText="Tên chợ" />
                <asp:BoundField DataField="Cho_Tinh_Ten" HeaderText="Tỉnh/thành phố" />
                <asp:BoundField DataField="Cho_Huyen_Ten" HeaderText="Quận/huyện" />
                <asp:BoundField DataField="Cho_Xa_Ten" HeaderText="Phường/xã" />
                <asp:BoundField DataField="Cho_Hang_Ten" HeaderText="Hạng chợ" />
                <asp:BoundField DataField="Cho_LoaiHinh_Ten" HeaderText="Loại hình chợ" />
                <asp:BoundField DataField="Cho_ThoiGianHd_Ten" HeaderText="Thời gian hoạt động" />
                <asp:BoundField DataField="Cho_PhamViHd_Ten" HeaderText="Phạm vi hoạt động" />
                <asp:BoundField DataField="Cho_DonViQuanLy_Ten" HeaderText="Đơn vị quản lý" />
            </Columns>
        </asp:GridView>
    </form>
</body>
</html>
