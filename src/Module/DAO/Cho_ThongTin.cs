/*
 * Holds one market as a row of cho_thongtin. ThongTinChoModel reads it through Read and writes it
 * through Add. ThongTinChoChiTiet turns its code fields into display names. Read assigns each
 * column's value without conversion, so each property's type must be the type Npgsql returns for
 * its column. A NULL column is skipped, which leaves non-nullable properties at false or 0.
 */
namespace Module.DAO
{
    /// <summary>
    /// A market, one row of the table cho_thongtin (columns are these names, lower-cased).
    /// </summary>
    public class Cho_ThongTin
    {
        /// <summary>
        /// Set from choid when read, and by the value returned from Add. Add inserts when this is 0
        /// and updates the row with this choid otherwise.
        /// </summary>
        public int ChoId { get; set; }
        /// <summary>
        /// The ogr_fid of the market's map point in diem_cho, as AddCho returns it. GetByFid looks
        /// the market up by this value.
        /// </summary>
        public int ogr_fid { get; set; }
        public string Cho_Ten { get; set; }
        public string Cho_DienThoai { get; set; }
        public string Cho_Fax { get; set; }
        public string Cho_Email { get; set; }
        /// <summary>
        /// The code fields from here to Cho_ThoiGianHd are matched exactly against the Value of
        /// lookup items. A code with no match gets an empty name.
        /// </summary>
        public string Cho_VungKinhTe { get; set; }
        public string Cho_KhuVuc { get; set; }
        /// <summary>
        /// The province code also chooses which districts are loaded to name Cho_Huyen, and the
        /// district code chooses the communes for Cho_Xa.
        /// </summary>
        public string Cho_Tinh { get; set; }
        public string Cho_Huyen { get; set; }
        public string Cho_Xa { get; set; }
        public string Cho_Duong { get; set; }
        public string Cho_ToaDo { get; set; }
        public string Cho_Hang { get; set; }
        public string Cho_LoaiHinh { get; set; }
        public string Cho_TinhChatXd { get; set; }
        public string Cho_ThoiGianHd { get; set; }
        public double? Cho_DienTich_SuDung_CoMaiChe { get; set; }
        public double? Cho_DienTich_SuDung_KhongCoMaiChe { get; set; }
        public double? Cho_DienTich_MoRong { get; set; }
        public int? Cho_KiOt_CoMaiChe { get; set; }
        public int? Cho_KiOt_KhongCoMaiChe { get; set; }
        public int? Cho_SoHoKd_CoMaiChe { get; set; }
        public int? Cho_SoHoKd_KhongCoMaiChe { get; set; }
        public double? Cho_DienTichBinhQuan { get; set; }
        public bool Cho_CongTrinh_KhuVeSinh { get; set; }
        public bool Cho_CongTrinh_ThuGomXl { get; set; }
        public bool Cho_CongTrinh_BaiDeXe { get; set; }
        public bool Cho_CongTrinh_PhuongAnPCCC { get; set; }
        public bool Cho_CongTrinh_NguonNuocSach { get; set; }
        public decimal? Cho_TongVon_XdBanDau { get; set; }
        public decimal? Cho_TongVon_NangCapSuaChua { get; set; }
        public string Cho_PhamViHd { get; set; }
        public string Cho_MatHangChuYeu { get; set; }
        public bool Cho_MatHangChuYeu_TongHop { get; set; }
        public bool Cho_MatHangChuYeu_NongSanTp { get; set; }
        public bool Cho_MatHangChuYeu_ThuyHaiSan { get; set; }
        public bool Cho_MatHangChuYeu_MayMac { get; set; }
        public bool Cho_MatHangChuYeu_DienMay { get; set; }
        public bool Cho_MatHangChuYeu_Khac { get; set; }
        /// <summary>
        /// Nullable, unlike the other flags, so a market can be unset. GetByReport filters on it
        /// after parsing the text "true" or "false".
        /// </summary>
        public bool? Cho_QuyDinhVSATTP { get; set; }
        public bool Cho_DichVuHoTro_BocXep { get; set; }
        public bool Cho_DichVuHoTro_ChoThueKho { get; set; }
        public bool Cho_DichVuHoTro_TaiChinh { get; set; }
        public bool Cho_DichVuHoTro_ThongTin { get; set; }
        public bool Cho_DichVuHoTro_DoLuongKtra { get; set; }
        public bool Cho_DichVuHoTro_Khac { get; set; }
        public string Cho_DonViQuanLy { get; set; }
        public string Cho_LanhDaoQuanLy_HoTen { get; set; }
        /// <summary>
        /// ThongTinChoChiTiet looks this field up in the LanhDaoQuanLy list, so it holds a code,
        /// not free text.
        /// </summary>
        public string Cho_LanhDaoQuanLy_ChucVu { get; set; }
        public int? Cho_TongSoCanBo_SauDh { get; set; }
        public int? Cho_TongSoCanBo_Dh { get; set; }
        public int? Cho_TongSoCanBo_Cd { get; set; }
        public int? Cho_TongSoCanBo_Tc { get; set; }
        public int? Cho_TongSoCanBo_Pt { get; set; }
        /// <summary>
        /// Non-nullable, so a NULL year in the table reads back as 0.
        /// </summary>
        public int Cho_NamHoatDong { get; set; }
        public int? Cho_NamCaiTao { get; set; }
        /// <summary>
        /// Used as the lookup code for Cho_DonViKhaiThac_Ten.
        /// </summary>
        public string Cho_DonViKhaiThac_MaDonVi { get; set; }
        public string Cho_DonViKhaiThac_TenDonVi { get; set; }
        public string Cho_DonViKhaiThac_TenLanhDao { get; set; }
        public string Cho_DonViKhaiThac_DiaChi { get; set; }
    }
}
