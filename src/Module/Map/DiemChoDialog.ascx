<%@ Control Language="C#" Inherits="Module_Map_DiemChoDialog" CodeBehind="DiemChoDialog.ascx.cs" %>
<%-- The market dialog: each field's id is the name of its parameter of CapNhatDiem.asmx/CapNhatThongTinCho. --%>
<fieldset id="dlgCho">
    <legend>Thông tin chợ</legend>
    <p>Mã điểm trên bản đồ (ogr_fid) <input type="text" id="ogr_fid" /></p>
    <p>Tên chợ <input type="text" id="txtCho_Ten" /></p>
    <p>Điện thoại <input type="text" id="txtCho_DienThoai" /> Fax <input type="text" id="txtCho_Fax" /> Email <input type="text" id="txtCho_Email" /></p>
    <p>Vùng kinh tế <asp:DropDownList ID="cboCho_VungKinhTe" runat="server" ClientIDMode="Static" />
        Khu vực <asp:DropDownList ID="cboCho_KhuVuc" runat="server" ClientIDMode="Static" /></p>
    <p>Tỉnh/thành phố <asp:DropDownList ID="cboCho_Tinh" runat="server" ClientIDMode="Static" />
        Quận/huyện <select id="cboCho_Huyen"><option value="">Lựa chọn</option></select>
        Phường/xã <select id="cboCho_Xa"><option value="">Lựa chọn</option></select></p>
    <p>Đường/phố <input type="text" id="txtCho_Duong" /> Tọa độ <input type="text" id="txtCho_ToaDo" /></p>
    <p>Hạng chợ <asp:DropDownList ID="cboCho_Hang" runat="server" ClientIDMode="Static" />
        Loại hình chợ <asp:DropDownList ID="cboCho_LoaiHinh" runat="server" ClientIDMode="Static" />
        Tính chất xây dựng <asp:DropDownList ID="cboCho_TinhChatXd" runat="server" ClientIDMode="Static" />
        Thời gian hoạt động <asp:DropDownList ID="cboCho_ThoiGianHd" runat="server" ClientIDMode="Static" /></p>
    <p>Diện tích sử dụng (m<sup>2</sup>): có mái che <input type="text" id="txtCho_DienTich_SuDung_CoMaiChe" value="0" />
        không có mái che <input type="text" id="txtCho_DienTich_SuDung_KhongCoMaiChe" value="0" />
        có thể mở rộng <input type="text" id="txtCho_DienTich_MoRong" value="0" /></p>
    <p>Số điểm kinh doanh: có mái che <input type="text" id="txtCho_KiOt_CoMaiChe" value="0" />
        không có mái che <input type="text" id="txtCho_KiOt_KhongCoMaiChe" value="0" /></p>
    <p>Số hộ kinh doanh cố định: có mái che <input type="text" id="txtCho_SoHoKd_CoMaiChe" value="0" />
        không có mái che <input type="text" id="txtCho_SoHoKd_KhongCoMaiChe" value="0" /></p>
    <p>Diện tích bình quân ki ốt <input type="text" id="txtCho_DienTichBinhQuan" value="0" /></p>
    <p>Công trình: <input type="checkbox" id="ckCho_CongTrinh_KhuVeSinh" />Khu vệ sinh
        <input type="checkbox" id="ckCho_CongTrinh_ThuGomXl" />Thu gom, xử lý rác
        <input type="checkbox" id="ckCho_CongTrinh_BaiDeXe" />Bãi để xe
        <input type="checkbox" id="ckCho_CongTrinh_PhuongAnPCCC" />Phương án PCCC
        <input type="checkbox" id="ckCho_CongTrinh_NguonNuocSach" />Nguồn nước sạch</p>
    <p>Tổng vốn đầu tư (triệu đồng): xây dựng ban đầu <input type="text" id="txtCho_TongVon_XdBanDau" value="0" />
        nâng cấp, sửa chữa <input type="text" id="txtCho_TongVon_NangCapSuaChua" value="0" /></p>
    <p>Phạm vi hoạt động <asp:DropDownList ID="cboCho_PhamViHd" runat="server" ClientIDMode="Static" /></p>
    <p>Mặt hàng chủ yếu: <input type="checkbox" id="ckCho_MatHang_TongHop" />Tổng hợp
        <input type="checkbox" id="ckCho_MatHang_NongSan" />Nông sản, thực phẩm
        <input type="checkbox" id="ckCho_MatHang_ThuyHaiSan" />Thủy, hải sản
        <input type="checkbox" id="ckCho_MatHang_MayMac" />May mặc
        <input type="checkbox" id="ckCho_MatHang_DienMay" />Điện máy
        <input type="checkbox" id="ckCho_MatHang_Khac" />Khác</p>
    <p>Có quy định về VSATTP <select id="cboCho_QuyDinhVSATTP"><option value="">Lựa chọn</option><option value="true">Có</option><option value="false">Không</option></select></p>
    <p>Dịch vụ hỗ trợ: <input type="checkbox" id="ckCho_DichVuHoTro_BocXep" />Bốc xếp
        <input type="checkbox" id="ckCho_DichVuHoTro_ChoThueKho" />Cho thuê kho
        <input type="checkbox" id="ckCho_DichVuHoTro_TaiChinh" />Tài chính
        <input type="checkbox" id="ckCho_DichVuHoTro_ThongTin" />Thông tin
        <input type="checkbox" id="ckCho_DichVuHoTro_DoLuongKtra" />Đo lường, kiểm tra
        <input type="checkbox" id="ckCho_DichVuHoTro_Khac" />Khác</p>
    <p>Đơn vị quản lý <asp:DropDownList ID="cboCho_DonViQl" runat="server" ClientIDMode="Static" /></p>
    <p>Lãnh đạo quản lý: họ tên <input type="text" id="txtCho_LanhDaoQuanLy_HoTen" />
        chức vụ <asp:DropDownList ID="cboCho_LanhDaoQuanLy_ChucVu" runat="server" ClientIDMode="Static" /></p>
    <p>Cán bộ quản lý: sau đại học <input type="text" id="txtCho_TongSoCanBo_SauDh" value="0" />
        đại học <input type="text" id="txtCho_TongSoCanBo_Dh" value="0" />
        cao đẳng <input type="text" id="txtCho_TongSoCanBo_Cd" value="0" />
        trung cấp <input type="text" id="txtCho_TongSoCanBo_Tc" value="0" />
        phổ thông <input type="text" id="txtCho_TongSoCanBo_Pt" value="0" /></p>
    <p>Năm bắt đầu hoạt động <select id="cboCho_NamHoatDong"></select>
        Năm nâng cấp cải tạo <select id="cboCho_NamCaiTao"><option value="">Lựa chọn</option></select></p>
    <p>Đơn vị khai thác <asp:DropDownList ID="cboCho_DonViKhaiThac_MaDonVi" runat="server" ClientIDMode="Static" />
        tên đơn vị <input type="text" id="txtCho_DonViKhaiThac_TenDonVi" />
        tên lãnh đạo <input type="text" id="txtCho_DonViKhaiThac_TenLanhDao" />
        địa chỉ <input type="text" id="txtCho_DonViKhaiThac_DiaChi" /></p>
    <p><input type="button" value="Lưu" onclick="luu()" /> <span id="ketQuaLuu"></span></p>
</fieldset>
