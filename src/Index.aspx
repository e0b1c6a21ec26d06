<%@ Page Language="C#" MasterPageFile="~/MasterPage.Master" Inherits="Index" CodeBehind="Index.aspx.cs" %>
<%@ Register Src="~/Module/Map/DiemChoDialog.ascx" TagPrefix="uc" TagName="DiemChoDialog" %>
<asp:Content ContentPlaceHolderID="head" runat="server">
    <script src="Scripts/diemcho.js"></script>
</asp:Content>
<asp:Content ContentPlaceHolderID="ContentPlaceHolder" runat="server">
    <fieldset>
        <legend>Tìm kiếm chợ</legend>
        <p>Tỉnh/thành phố <asp:DropDownList ID="cboCho_TimKiem_Tinh" runat="server" ClientIDMode="Static" />
            Quận/huyện <select id="cboCho_TimKiem_Huyen"><option value="">Lựa chọn</option></select>
            Phường/xã <select id="cboCho_TimKiem_Xa"><option value="">Lựa chọn</option></select></p>
        <p>Hạng chợ <asp:DropDownList ID="cboCho_TimKiem_Hang" runat="server" ClientIDMode="Static" />
            Loại hình chợ <asp:DropDownList ID="cboCho_TimKiem_LoaiHinh" runat="server" ClientIDMode="Static" />
            Thời gian hoạt động <asp:DropDownList ID="cboCho_TimKiem_ThoiGianHd" runat="server" ClientIDMode="Static" /></p>
        <p>Phạm vi hoạt động <asp:DropDownList ID="cboCho_TimKiem_PhamViHd" runat="server" ClientIDMode="Static" />
            Đơn vị quản lý <asp:DropDownList ID="cboCho_TimKiem_DonViQl" runat="server" ClientIDMode="Static" />
            Có quy định về VSATTP <asp:DropDownList ID="cboCho_TimKiem_QuyDinhVSATTP" runat="server" ClientIDMode="Static">
                <asp:ListItem Text="Lựa chọn" Value="" />
                <asp:ListItem Text="Có" Value="true" />
                <asp:ListItem Text="Không" Value="false" />
            </asp:DropDownList></p>
        <p><input type="button" value="Tìm kiếm" onclick="timKiem()" /></p>
    </fieldset>
    <ul id="ketQua"></ul>
    <div id="chiTiet"></div>
    <uc:DiemChoDialog ID="DiemChoDialog" runat="server" />
</asp:Content>
