<%@ Page Language="C#" MasterPageFile="~/MasterPage.Master" Inherits="ReportMain" CodeBehind="ReportMain.aspx.cs" %>
<%@ Register Src="~/Module/Report/ReportLeftLayout.ascx" TagPrefix="uc" TagName="ReportLeftLayout" %>
<asp:Content ContentPlaceHolderID="ContentPlaceHolder" runat="server">
    <uc:ReportLeftLayout ID="ReportLeftLayout" runat="server" />
    <h2>Thống kê số lượng điểm chợ</h2>
    <p>Tỉnh/thành phố <asp:DropDownList ID="cboCho_Tinh" runat="server" AutoPostBack="true" OnSelectedIndexChanged="TinhChanged" />
        Quận/huyện <asp:DropDownList ID="cboCho_Huyen" runat="server" AutoPostBack="true" OnSelectedIndexChanged="HuyenChanged">
            <asp:ListItem Text="Lựa chọn" Value="" />
        </asp:DropDownList>
        Phường/xã <asp:DropDownList ID="cboCho_Xa" runat="server" AutoPostBack="true" OnSelectedIndexChanged="XaChanged">
            <asp:ListItem Text="Lựa chọn" Value="" />
        </asp:DropDownList></p>
    <p>Hạng chợ <asp:DropDownList ID="cboCho_Hang" runat="server" />
        Loại hình chợ <asp:DropDownList ID="cboCho_LoaiHinh" runat="server" />
        Thời gian hoạt động <asp:DropDownList ID="cboCho_ThoiGianHd" runat="server" /></p>
    <p>Phạm vi hoạt động <asp:DropDownList ID="cboCho_PhamViHd" runat="server" />
        Đơn vị quản lý <asp:DropDownList ID="cboCho_DonViQl" runat="server" />
        Có quy định về VSATTP <asp:DropDownList ID="cboCho_QuyDinhVSATTP" runat="server">
            <asp:ListItem Text="Lựa chọn" Value="" />
            <asp:ListItem Text="Có" Value="true" />
            <asp:ListItem Text="Không" Value="false" />
        </asp:DropDownList></p>
    <p><asp:Button ID="btnSubmit" runat="server" Text="Thống kê" OnClick="SubmitClick" />
        <asp:Button ID="btnCancel" runat="server" Text="Hủy" OnClick="CancelClick" /></p>
    <p>Số lượng điểm chợ: <span id="soLuong"><asp:Literal ID="ltrMessage" runat="server" /></span></p>
</asp:Content>
