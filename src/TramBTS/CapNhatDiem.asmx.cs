/*
 * Serves script-callable web methods that read and save market records (Cho_ThongTin) through one
 * ThongTinChoModel held by each service instance. GetByReport filters records by nine criteria and
 * ThongTinChoByFid fetches one record by its integer feature id, and both return JSON produced by
 * Common.ReturnJson. ThongTinChoChiTietByFid fetches the same record, enriches it through
 * ThongTinChoChiTiet into a detail object, and renders that object as an HTML table rather than
 * JSON. CapNhatThongTinCho loads the record for a feature id or starts a new one, overwrites its
 * fields with form values parsed from strings, hands it to the model's Add and returns its ChoId.
 * When there is nothing to show, the read methods return an empty string.
 */
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.Services;
using System.Globalization;
using Module.DAO;
using Module.MODEL;
using System.Web.Script.Serialization;

namespace TramBTS
{
    /// <summary>
    /// Summary description for CapNhatDiem
    /// </summary>
    [WebService(Namespace = "http://tempuri.org/")]
    [WebServiceBinding(ConformsTo = WsiProfiles.BasicProfile1_1)]
    [System.Web.Script.Services.ScriptService]
    public class CapNhatDiem : System.Web.Services.WebService
    {
        /// <summary>
        /// Created in the constructor and shared by all web methods of the instance. Every lookup
        /// and the save go through it, while enrichment for display goes through
        /// ThongTinChoChiTiet.
        /// </summary>
        private readonly ThongTinChoModel _thongTinChoModel = null;

        /// <summary>
        /// Each service instance builds its own model, so the web methods need no setup of their
        /// own.
        /// </summary>
        public CapNhatDiem()
        {
            _thongTinChoModel = new ThongTinChoModel();
        }

        /// <summary>
        /// Returns the matched records as JSON of enriched detail objects. When the filters match
        /// nothing it returns an empty string, not an empty JSON array, so a caller that parses the
        /// result must handle the empty string separately.
        /// </summary>
        [WebMethod(EnableSession = true)]
        public string GetByReport(string maTinh, string maHuyen, string maXa, string hang, string loaiHinh, string thoiGianHd, string phamVi, string donViQl, string quyDinhVsattp)
        {
            // ToList materializes the model's result once. The Any test and the conversion below
            // then work on the same list instead of enumerating the result twice.
            var thongTinChoes = _thongTinChoModel.GetByReport(maTinh, maHuyen, maXa, hang, loaiHinh, thoiGianHd, phamVi, donViQl, quyDinhVsattp).ToList();
            if (thongTinChoes.Any())
            {
                // The converter takes a whole list, so every matched record is enriched in one
                // call and serialized together.
                var thongTinChoChiTiet = new ThongTinChoChiTiet();
                var lstThongTinChoChiTiet = thongTinChoChiTiet.GetThongTinChoChiTiet(thongTinChoes);
                // This serializes the enriched detail list, not the raw records the model
                // returned.
                return global::Common.ReturnJson(lstThongTinChoChiTiet);
            }
            // Reached only when the filtered list is empty.
            return "";
        }

        /// <summary>
        /// Returns the raw record, without enrichment, as JSON. A null or empty id returns an empty
        /// string, and so does an id with no matching record.
        /// </summary>
        [WebMethod(EnableSession = true)]
        public string ThongTinChoByFid(string ogr_fid)
        {
            if (!string.IsNullOrEmpty(ogr_fid))
            {
                // The check above only catches null or empty ids. int.Parse still throws
                // FormatException for non-numeric text such as "12a", and OverflowException for a
                // value outside the Int32 range.
                var cho = _thongTinChoModel.GetByFid(int.Parse(ogr_fid));
                // A null from GetByFid means no record has that id.
                if (cho != null)
                {
                    return global::Common.ReturnJson(cho);
                }
            }
            return "";
        }

        /// <summary>
        /// Builds an HTML fragment, not JSON, that shows one record as a two-column table of labels
        /// and values. An empty id or a missing record returns an empty string, the same as
        /// ThongTinChoByFid.
        /// </summary>
        [WebMethod(EnableSession = true)]
        public string ThongTinChoChiTietByFid(string ogr_fid)
        {
            if (!string.IsNullOrEmpty(ogr_fid))
            {
                // The record is looked up exactly as in ThongTinChoByFid, with the same parse
                // exceptions for malformed ids.
                var cho = _thongTinChoModel.GetByFid(int.Parse(ogr_fid));
                if (cho != null)
                {
                    var thongTinChoChiTiet = new ThongTinChoChiTiet();
                    // GetThongTinChoChiTiet takes a list, so the single record is wrapped in one.
                    // First then takes its only entry and throws InvalidOperationException if the
                    // conversion returns no entries.
                    var lstCho = new List<Cho_ThongTin> { cho };
                    var choChiTiet = thongTinChoChiTiet.GetThongTinChoChiTiet(lstCho).First();

                    // Despite its name, this variable collects HTML markup. Each += creates a new
                    // string that holds all rows so far.
                    var jsonContent = string.Empty;
                    // The first column of each row holds a Vietnamese label and the second holds
                    // the value, and every cell uses the left class.
                    jsonContent += "<table class=\"display\" id=\"tblChoDetail\" style=\"border-spacing: 0; border: 0px gray solid; width: 99%; margin: 0 auto;\">";
                    jsonContent += "                <tr>";
                    jsonContent += "                    <td class=\"left\">Tên chợ</td>";
                    // All free-text and display-name values pass through HtmlEncode. Characters
                    // such as < or & in stored data therefore show as text and are not parsed as
                    // markup.
                    jsonContent += "                    <td class=\"left\">" + HttpUtility.HtmlEncode(choChiTiet.Cho_Ten) + "</td>";
                    jsonContent += "                </tr>";
                    jsonContent += "                <tr>";
                    jsonContent += "                    <td class=\"left\">Điện thoại</td>";
                    jsonContent += "                    <td class=\"left\">" + HttpUtility.HtmlEncode(choChiTiet.Cho_DienThoai) + "</td>";
                    jsonContent += "                </tr>";
                    jsonContent += "                <tr>";
                    jsonContent += "                    <td class=\"left\">Fax</td>";
                    jsonContent += "                    <td class=\"left\">" + HttpUtility.HtmlEncode(choChiTiet.Cho_Fax) + "</td>";
                    jsonContent += "                </tr>";
                    jsonContent += "                <tr>";
                    jsonContent += "                    <td class=\"left\">Email</td>";
                    jsonContent += "                    <td class=\"left\">" + HttpUtility.HtmlEncode(choChiTiet.Cho_Email) + "</td>";
                    jsonContent += "                </tr>";
                    jsonContent += "                <tr>";
                    jsonContent += "                    <td class=\"left\">Vùng kinh tế</td>";
                    jsonContent += "                    <td class=\"left\">" + HttpUtility.HtmlEncode(choChiTiet.Cho_VungKinhTe_Ten) + "</td>";
                    jsonContent += "                </tr>";
                    jsonContent += "                <tr>";
                    jsonContent += "                    <td class=\"left\">Khu vực</td>";
                    jsonContent += "                    <td class=\"left\">" + HttpUtility.HtmlEncode(choChiTiet.Cho_khuVuc_Ten) + "</td>";
                    jsonContent += "                </tr>";
                    jsonContent += "                <tr>";
                    jsonContent += "                    <td class=\"left\">Tỉnh/thành phố</td>";
                    jsonContent += "                    <td class=\"left\">" + HttpUtility.HtmlEncode(choChiTiet.Cho_Tinh_Ten) + "</td>";
                    jsonContent += "                </tr>";
                    jsonContent += "                <tr>";
                    jsonContent += "                    <td class=\"left\">Quận/huyện</td>";
                    jsonContent += "                    <td class=\"left\">" + HttpUtility.HtmlEncode(choChiTiet.Cho_Huyen_Ten) + "</td>";
                    jsonContent += "                </tr>";
                    jsonContent += "                <tr>";
                    jsonContent += "                    <td class=\"left\">Phường/xã</td>";
                    jsonContent += "                    <td class=\"left\">" + HttpUtility.HtmlEncode(choChiTiet.Cho_Xa_Ten) + "</td>";
                    jsonContent += "                </tr>";
                    jsonContent += "                <tr>";
                    jsonContent += "                    <td class=\"left\">Đường/phố</td>";
                    jsonContent += "                    <td class=\"left\">" + HttpUtility.HtmlEncode(choChiTiet.Cho_Duong) + "</td>";
                    jsonContent += "                </tr>";
                    jsonContent += "                <tr>";
                    jsonContent += "                    <td class=\"left\">Tọa độ trên bản đồ</td>";
                    jsonContent += "                    <td class=\"left\">" + HttpUtility.HtmlEncode(choChiTiet.Cho_ToaDo) + "</td>";
                    jsonContent += "                </tr>";
                    jsonContent += "                <tr>";
                    jsonContent += "                    <td class=\"left\">Hạng chợ</td>";
                    jsonContent += "                    <td class=\"left\">" + HttpUtility.HtmlEncode(choChiTiet.Cho_Hang_Ten) + "</td>";
                    jsonContent += "                </tr>";
                    jsonContent += "                <tr>";
                    jsonContent += "                    <td class=\"left\">Loại hình chợ</td>";
                    jsonContent += "                    <td class=\"left\">" + HttpUtility.HtmlEncode(choChiTiet.Cho_LoaiHinh_Ten) + "</td>";
                    jsonContent += "                </tr>";
                    jsonContent += "                <tr>";
                    jsonContent += "                    <td class=\"left\">Tính chất xây dựng</td>";
                    jsonContent += "                    <td class=\"left\">" + HttpUtility.HtmlEncode(choChiTiet.Cho_TinhChatXd_Ten) + "</td>";
                    jsonContent += "                </tr>";
                    jsonContent += "                <tr>";
                    jsonContent += "                    <td class=\"left\">Thời gian hoạt động của chợ</td>";
                    jsonContent += "                    <td class=\"left\">" + HttpUtility.HtmlEncode(choChiTiet.Cho_ThoiGianHd_Ten) + "</td>";
                    jsonContent += "                </tr>";
                    jsonContent += "                <tr>";
                    // Usable area is split into a covered part and an uncovered part. Each part
                    // gets its own label and value span, and line breaks stack them.
                    jsonContent += "                    <td class=\"left\">Diện tích chợ đang sử dụng(m<sup>2</sup>)</td>";
                    jsonContent += "                    <td class=\"left\">";
                    jsonContent += "                        <span>Có mái che</span>";
                    jsonContent += "                        <br />";
                    // A nullable number with no value renders as an empty span. Otherwise
                    // string.Format without a provider uses the current thread culture, so the
                    // decimal separator follows the server culture. Areas and money amounts get
                    // the float class, and counts get the number class.
                    jsonContent += "                        <span class=\"float\">" + (choChiTiet.Cho_DienTich_SuDung_CoMaiChe.HasValue ? string.Format("{0}",
                                                                                       choChiTiet.Cho_DienTich_SuDung_CoMaiChe.Value) : "") + "</span>";
                    jsonContent += "                        <br />";
                    jsonContent += "                        <span>Không có mái che</span>";
                    jsonContent += "                        <br />";
                    jsonContent += "                        <span class=\"float\">" + (choChiTiet.Cho_DienTich_SuDung_KhongCoMaiChe.HasValue ? string.Format("{0}", choChiTiet.Cho_DienTich_SuDung_KhongCoMaiChe.Value) : "") + "</span>";
                    jsonContent += "                    </td>";
                    jsonContent += "                </tr>";
                    jsonContent += "                <tr>";
                    jsonContent += "                    <td class=\"left\">Diện tích chợ có thể mở rộng(m<sup>2</sup>)</td>";
                    jsonContent += "                    <td class=\"left\">";
                    jsonContent += "                        <span class=\"float\">" + (choChiTiet.Cho_DienTich_MoRong.HasValue ? string.Format("{0}", choChiTiet.Cho_DienTich_MoRong.Value) : "") + "</span>";
                    jsonContent += "                    </td>";
                    jsonContent += "                </tr>";
                    jsonContent += "                <tr>";
                    jsonContent += "                    <td class=\"left\">Tổng số điểm kinh doanh trong chợ</td>";
                    jsonContent += "                    <td class=\"left\">";
                    jsonContent += "                        <span>Có mái che </span>";
                    jsonContent += "                        <br />";
                    // Kiosk counts follow the same pattern as the areas above, with a covered and
                    // an uncovered value.
                    jsonContent += "                        <span class=\"number\">" + (choChiTiet.Cho_KiOt_CoMaiChe.HasValue ? string.Format("{0}", choChiTiet.Cho_KiOt_CoMaiChe.Value) : "") + "</span>";
                    jsonContent += "                        <br />";
                    jsonContent += "                        <span>Không có mái che</span>";
                    jsonContent += "                        <br />";
                    jsonContent += "                        <span class=\"number\">" + (choChiTiet.Cho_KiOt_KhongCoMaiChe.HasValue ? string.Format("{0}", choChiTiet.Cho_KiOt_KhongCoMaiChe.Value) : "") + "</span>";
                    jsonContent += "                    </td>";
                    jsonContent += "                </tr>";
                    jsonContent += "                <tr>";
                    jsonContent += "                    <td class=\"left\">Số hộ kinh doanh cố định</td>";
                    jsonContent += "                    <td class=\"left\">";
                    jsonContent += "                        <span>Có mái che </span>";
                    jsonContent += "                        <br />";
                    jsonContent += "                        <span class=\"number\">" + (choChiTiet.Cho_SoHoKd_CoMaiChe.HasValue ? string.Format("{0}", choChiTiet.Cho_SoHoKd_CoMaiChe.Value) : "") + "</span>";
                    jsonContent += "                        <br />";
                    jsonContent += "                        <span>Không có mái che</span>";
                    jsonContent += "                        <br />";
                    jsonContent += "                        <span class=\"number\">" + (choChiTiet.Cho_SoHoKd_KhongCoMaiChe.HasValue ? string.Format("{0}", choChiTiet.Cho_SoHoKd_KhongCoMaiChe.Value) : "") + "</span>";
                    jsonContent += "                    </td>";
                    jsonContent += "                </tr>";
                    jsonContent += "                <tr>";
                    jsonContent += "                    <td class=\"left\">Diện tích bình quân ki ốt trong chợ</td>";
                    jsonContent += "                    <td class=\"left\">";
                    jsonContent += "                        <span class=\"float\">" + (choChiTiet.Cho_DienTichBinhQuan.HasValue ? string.Format("{0}", choChiTiet.Cho_DienTichBinhQuan.Value) : "") + "</span>";
                    jsonContent += "                    </td>";
                    jsonContent += "                </tr>";
                    jsonContent += "                <tr>";
                    jsonContent += "                    <td class=\"left\">Có các công trình kinh doanh VSMT</td>";
                    jsonContent += "                    <td class=\"left\"></td>";
                    jsonContent += "                </tr>";
                    jsonContent += "                <tr>";
                    jsonContent += "                    <td class=\"left\">Năm bắt đầu hoạt động</td>";
                    // The start year is appended without HtmlEncode or a HasValue check. A null
                    // value would concatenate as empty text.
                    jsonContent += "                    <td class=\"left\">" + choChiTiet.Cho_NamHoatDong + "</td>";
                    jsonContent += "                </tr>";
                    jsonContent += "                <tr>";
                    jsonContent += "                    <td class=\"left\">Năm được nâng cấp cải tạo</td>";
                    // A missing renovation year leaves the cell empty.
                    jsonContent += "                    <td class=\"left\">" + (choChiTiet.Cho_NamCaiTao.HasValue ? string.Format("{0}", choChiTiet.Cho_NamCaiTao.Value) : "") + "</td>";
                    jsonContent += "                </tr>";
                    jsonContent += "                <tr>";
                    jsonContent += "                    <td class=\"left\">Tổng vốn đầu tư xây dựng chợ (triệu đồng)</td>";
                    jsonContent += "                    <td class=\"left\">";
                    jsonContent += "                        <span>Xây dựng ban đầu</span>";
                    jsonContent += "                        <br />";
                    // Investment totals are split into initial construction and upgrade or repair.
                    // Each total shows blank when it has no value.
                    jsonContent += "                        <span class=\"float\">" + (choChiTiet.Cho_TongVon_XdBanDau.HasValue ? string.Format("{0}", choChiTiet.Cho_TongVon_XdBanDau.Value) : "") + "</span>";
                    jsonContent += "                        <br />";
                    jsonContent += "                        <span>Nâng cấp, sửa chữa</span>";
                    jsonContent += "                        <br />";
                    jsonContent += "                        <span class=\"float\">" + (choChiTiet.Cho_TongVon_NangCapSuaChua.HasValue ? string.Format("{0}", choChiTiet.Cho_TongVon_NangCapSuaChua.Value) : "") + "</span>";
                    jsonContent += "                        <br />";
                    jsonContent += "                    </td>";
                    jsonContent += "                </tr>";
                    jsonContent += "                <tr>";
                    jsonContent += "                    <td class=\"left\">Phạm vi hoạt động</td>";
                    // Operating scope is shown by its display name, encoded like the other text
                    // values.
                    jsonContent += "                    <td class=\"left\">" + HttpUtility.HtmlEncode(choChiTiet.Cho_PhamViHd_Ten) + "</td>";
                    jsonContent += "                </tr>";
                    jsonContent += "                <tr>";
                    jsonContent += "                    <td class=\"left\">Những mặt hàng chủ yếu</td>";
                    jsonContent += "                    <td class=\"left\">";
                    // Each true goods flag adds a line break followed by its label, in this fixed
                    // order. Only true flags are listed, so the cell starts with a break, and it
                    // stays empty when no flag is set.
                    if (choChiTiet.Cho_MatHangChuYeu_TongHop)
                    {
                        jsonContent += "                        <br />";
                        jsonContent += "                        <span>Tổng hợp</span>";
                    }
                    if (choChiTiet.Cho_MatHangChuYeu_DienMay)
                    {
                        jsonContent += "                        <br />";
                        jsonContent += "                        <span>Điện máy</span>";
                    }
                    if (choChiTiet.Cho_MatHangChuYeu_MayMac)
                    {
                        jsonContent += "                        <br />";
                        jsonContent += "                        <span>May mặc</span>";
                    }
                    if (choChiTiet.Cho_MatHangChuYeu_NongSanTp)
                    {
                        jsonContent += "                        <br />";
                        jsonContent += "                        <span>Nông sản, thực phẩm</span>";
                    }
                    if (choChiTiet.Cho_MatHangChuYeu_ThuyHaiSan)
                    {
                        jsonContent += "                        <br />";
                        jsonContent += "                        <span>Thủy, hải sản</span>";
                    }
                    if (choChiTiet.Cho_MatHangChuYeu_Khac)
                    {
                        jsonContent += "                        <br />";
                        jsonContent += "                        <span>Khác</span>";
                    }
                    jsonContent += "                    </td>";
                    jsonContent += "                </tr>";
                    jsonContent += "                <tr>";
                    jsonContent += "                    <td class=\"left\">Có quy định về VSATTP trong nội quy của chợ</td>";
                    // This cell has three states: true shows Có, false shows Không, and an unset
                    // value leaves the cell blank.
                    jsonContent += "                    <td class=\"left\">" + (choChiTiet.Cho_QuyDinhVSATTP.HasValue ? (choChiTiet.Cho_QuyDinhVSATTP.Value ? "Có" : "Không") : "") + "</td>";
                    jsonContent += "                </tr>";
                    jsonContent += "                <tr>";
                    jsonContent += "                    <td class=\"left\">Dịch vụ hỗ trợ</td>";
                    jsonContent += "                    <td class=\"left\">";
                    // Support services are built the same way as the goods list, with one break
                    // and one label for each true flag.
                    if (choChiTiet.Cho_DichVuHoTro_BocXep)
                    {
                        jsonContent += "                        <br />";
                        jsonContent += "                        <span>Bốc xếp</span>";
                    }
                    if (choChiTiet.Cho_DichVuHoTro_ChoThueKho)
                    {
                        jsonContent += "                        <br />";
                        jsonContent += "                        <span>Cho thuê kho</span>";
                    }
                    if (choChiTiet.Cho_DichVuHoTro_DoLuongKtra)
                    {
                        jsonContent += "                        <br />";
                        jsonContent += "                        <span>Đo lường, kiểm tra</span>";
                    }
                    if (choChiTiet.Cho_DichVuHoTro_ThongTin)
                    {
                        jsonContent += "                        <br />";
                        jsonContent += "                        <span>Thông tin</span>";
                    }
                    if (choChiTiet.Cho_DichVuHoTro_Khac)
                    {
                        jsonContent += "                        <br />";
                        jsonContent += "                        <span>Khác</span>";
                    }
                    jsonContent += "                    </td>";
                    jsonContent += "                </tr>";
                    jsonContent += "                <tr>";
                    jsonContent += "                    <td class=\"left\">Đơn vị quản lý</td>";
                    // The managing unit is shown by its display name.
                    jsonContent += "                    <td class=\"left\">" + HttpUtility.HtmlEncode(choChiTiet.Cho_DonViQuanLy_Ten) + "</td>";
                    jsonContent += "                </tr>";
                    jsonContent += "                <tr>";
                    jsonContent += "                    <td class=\"left\">Lãnh đạo quản lý chợ</td>";
                    jsonContent += "                    <td class=\"left\">";
                    jsonContent += "                        <span>Họ tên</span>";
                    jsonContent += "                        <br />";
                    jsonContent += "                        <span>" + HttpUtility.HtmlEncode(choChiTiet.Cho_LanhDaoQuanLy_HoTen) + "</span>";
                    jsonContent += "                        <br />";
                    jsonContent += "                        <span>Chức vụ</span>";
                    jsonContent += "                        <br />";
                    jsonContent += "                        <span>" + HttpUtility.HtmlEncode(choChiTiet.Cho_LanhDaoQuanLy_Ten) + "</span>";
                    jsonContent += "                    </td>";
                    jsonContent += "                </tr>";
                    jsonContent += "                <tr>";
                    jsonContent += "                    <td class=\"left\">Đơn vị khai thác vận hành chợ</td>";
                    jsonContent += "                    <td class=\"left\">";
                    jsonContent += "                        <span>Đơn vị</span>";
                    jsonContent += "                        <br />";
                    // The operator block stacks four encoded values under their labels: unit, unit
                    // name, leader name and address.
                    jsonContent += "                        <span>" + HttpUtility.HtmlEncode(choChiTiet.Cho_DonViKhaiThac_Ten) + "</span>";
                    jsonContent += "                        <br />";
                    jsonContent += "                        <span>Tên đơn vị</span>";
                    jsonContent += "                        <br />";
                    jsonContent += "                        <span>" + HttpUtility.HtmlEncode(choChiTiet.Cho_DonViKhaiThac_TenDonVi) + "</span>";
                    jsonContent += "                        <br />";
                    jsonContent += "                        <span>Tên Lãnh đạo</span>";
                    jsonContent += "                        <br />";
                    jsonContent += "                        <span>" + HttpUtility.HtmlEncode(choChiTiet.Cho_DonViKhaiThac_TenLanhDao) + "</span>";
                    jsonContent += "                        <br />";
                    jsonContent += "                        <span>Địa chỉ</span>";
                    jsonContent += "                        <br />";
                    jsonContent += "                        <span>" + HttpUtility.HtmlEncode(choChiTiet.Cho_DonViKhaiThac_DiaChi) + "</span>";
                    jsonContent += "                    </td>";
                    jsonContent += "                </tr>";
                    jsonContent += "                <tr>";
                    jsonContent += "                    <td class=\"left\">Tổng số cán bộ quản lý chợ (người)</td>";
                    jsonContent += "                    <td class=\"left\">";
                    jsonContent += "                        <span>Sau đại học</span>";
                    jsonContent += "                        <br />";
                    // Staff counts by education level are concatenated without a HasValue check.
                    // String concatenation turns a null value into empty text, so the cell ends up
                    // blank, the same as with the explicit checks above.
                    jsonContent += "                        <span class=\"number\">" + choChiTiet.Cho_TongSoCanBo_SauDh + "</span>";
                    jsonContent += "                        <br />";
                    jsonContent += "                        <span>Đại học</span>";
                    jsonContent += "                        <br />";
                    jsonContent += "                        <span class=\"number\">" + choChiTiet.Cho_TongSoCanBo_Dh + "</span>";
                    jsonContent += "                        <br />";
                    jsonContent += "                        <span>Cao đẳng</span>";
                    jsonContent += "                        <br />";
                    jsonContent += "                        <span class=\"number\">" + choChiTiet.Cho_TongSoCanBo_Cd + "</span>";
                    jsonContent += "                        <br />";
                    jsonContent += "                        <span>Trung cấp</span>";
                    jsonContent += "                        <br />";
                    jsonContent += "                        <span class=\"number\">" + choChiTiet.Cho_TongSoCanBo_Tc + "</span>";
                    jsonContent += "                        <br />";
                    jsonContent += "                        <span>phổ thông</span>";
                    jsonContent += "                        <br />";
                    jsonContent += "                        <span class=\"number\">" + choChiTiet.Cho_TongSoCanBo_Pt + "</span>";
                    jsonContent += "                    </td>";
                    jsonContent += "                </tr>";
                    jsonContent += "            </table>";
                    return jsonContent;
                }
            }
            // Reached for a null or empty id, or when no record has that id.
            return "";
        }

        /// <summary>
        /// Saves a market record from form values and returns its ChoId as a string. Text and combo
        /// values are stored as received, and checkbox values are copied as booleans. Optional
        /// numeric fields become null when empty and are parsed otherwise, which throws
        /// FormatException on malformed text.
        /// </summary>
        [WebMethod(EnableSession = true)]
        public string CapNhatThongTinCho(string txtCho_Ten, string txtCho_DienThoai, string txtCho_Fax,
            string txtCho_Email, string cboCho_VungKinhTe, string cboCho_KhuVuc, string cboCho_Tinh,
            string cboCho_Huyen, string cboCho_Xa, string txtCho_Duong, string txtCho_ToaDo,
            string cboCho_Hang, string cboCho_LoaiHinh, string cboCho_TinhChatXd, string cboCho_ThoiGianHd,
            string txtCho_DienTich_SuDung_CoMaiChe, string txtCho_DienTich_SuDung_KhongCoMaiChe,
            string txtCho_DienTich_MoRong, string txtCho_KiOt_CoMaiChe, string txtCho_KiOt_KhongCoMaiChe,
            string txtCho_SoHoKd_CoMaiChe, string txtCho_SoHoKd_KhongCoMaiChe,
            string txtCho_DienTichBinhQuan, bool ckCho_CongTrinh_KhuVeSinh, bool ckCho_CongTrinh_ThuGomXl,
            bool ckCho_CongTrinh_BaiDeXe, bool ckCho_CongTrinh_PhuongAnPCCC,
            bool ckCho_CongTrinh_NguonNuocSach, string txtCho_TongVon_XdBanDau,
            string txtCho_TongVon_NangCapSuaChua, string cboCho_PhamViHd, bool ckCho_MatHang_TongHop,
            bool ckCho_MatHang_NongSan, bool ckCho_MatHang_ThuyHaiSan, bool ckCho_MatHang_MayMac,
            bool ckCho_MatHang_DienMay, bool ckCho_MatHang_Khac, string cboCho_QuyDinhVSATTP,
            bool ckCho_DichVuHoTro_BocXep, bool ckCho_DichVuHoTro_ChoThueKho,
            bool ckCho_DichVuHoTro_TaiChinh, bool ckCho_DichVuHoTro_ThongTin,
            bool ckCho_DichVuHoTro_DoLuongKtra, bool ckCho_DichVuHoTro_Khac, string cboCho_DonViQl,
            string txtCho_LanhDaoQuanLy_HoTen, string cboCho_LanhDaoQuanLy_ChucVu,
            string txtCho_TongSoCanBo_SauDh, string txtCho_TongSoCanBo_Dh, string txtCho_TongSoCanBo_Cd,
            string txtCho_TongSoCanBo_Tc, string txtCho_TongSoCanBo_Pt, string cboCho_NamHoatDong, string cboCho_NamCaiTao,
            string cboCho_DonViKhaiThac_MaDonVi, string txtCho_DonViKhaiThac_TenDonVi, string txtCho_DonViKhaiThac_TenLanhDao,
            string txtCho_DonViKhaiThac_DiaChi, string ogr_fid)
        {
            // The id is parsed first, so a missing or non-numeric ogr_fid throws before any field
            // changes. When no record has that id, a new Cho_ThongTin is filled instead, so this
            // one method both updates and creates.
            Cho_ThongTin cho = _thongTinChoModel.GetByFid(int.Parse(ogr_fid)) ?? new Cho_ThongTin();

            #region info
            // Text fields and combo codes are copied exactly as received, including null or empty
            // strings. An omitted form value therefore overwrites the stored one.
            cho.Cho_Ten = txtCho_Ten;
            cho.Cho_DienThoai = txtCho_DienThoai;
            cho.Cho_Fax = txtCho_Fax;
            cho.Cho_Email = txtCho_Email;
            cho.Cho_VungKinhTe = cboCho_VungKinhTe;
            cho.Cho_KhuVuc = cboCho_KhuVuc;
            cho.Cho_Tinh = cboCho_Tinh;
            cho.Cho_Huyen = cboCho_Huyen;
            cho.Cho_Xa = cboCho_Xa;
            cho.Cho_Duong = txtCho_Duong;
            cho.Cho_ToaDo = txtCho_ToaDo;
            cho.Cho_Hang = cboCho_Hang;
            cho.Cho_LoaiHinh = cboCho_LoaiHinh;
            cho.Cho_TinhChatXd = cboCho_TinhChatXd;
            cho.Cho_ThoiGianHd = cboCho_ThoiGianHd;
            // Empty text clears the field to null. Otherwise double.Parse runs under the current
            // culture, so which decimal separator it accepts depends on the server culture, and
            // malformed text throws.
            cho.Cho_DienTich_SuDung_CoMaiChe = string.IsNullOrEmpty(txtCho_DienTich_SuDung_CoMaiChe) ? (double?)null : double.Parse(txtCho_DienTich_SuDung_CoMaiChe);
            cho.Cho_DienTich_SuDung_KhongCoMaiChe = string.IsNullOrEmpty(txtCho_DienTich_SuDung_KhongCoMaiChe) ? (double?)null : double.Parse(txtCho_DienTich_SuDung_KhongCoMaiChe);
            cho.Cho_DienTich_MoRong = string.IsNullOrEmpty(txtCho_DienTich_MoRong) ? (double?)null : double.Parse(txtCho_DienTich_MoRong);
            // Counts use int.Parse, so a fractional entry such as 3.5 throws instead of being
            // rounded.
            cho.Cho_KiOt_CoMaiChe = string.IsNullOrEmpty(txtCho_KiOt_CoMaiChe) ? (int?)null : int.Parse(txtCho_KiOt_CoMaiChe);
            cho.Cho_KiOt_KhongCoMaiChe = string.IsNullOrEmpty(txtCho_KiOt_KhongCoMaiChe) ? (int?)null : int.Parse(txtCho_KiOt_KhongCoMaiChe);
            cho.Cho_SoHoKd_CoMaiChe = string.IsNullOrEmpty(txtCho_SoHoKd_CoMaiChe) ? (int?)null : int.Parse(txtCho_SoHoKd_CoMaiChe);
            cho.Cho_SoHoKd_KhongCoMaiChe = string.IsNullOrEmpty(txtCho_SoHoKd_KhongCoMaiChe) ? (int?)null : int.Parse(txtCho_SoHoKd_KhongCoMaiChe);
            cho.Cho_DienTichBinhQuan = string.IsNullOrEmpty(txtCho_DienTichBinhQuan) ? (double?)null : double.Parse(txtCho_DienTichBinhQuan);
            // Checkbox flags are always overwritten, so an unchecked box clears a flag that was
            // set before.
            cho.Cho_CongTrinh_KhuVeSinh = ckCho_CongTrinh_KhuVeSinh;
            cho.Cho_CongTrinh_ThuGomXl = ckCho_CongTrinh_ThuGomXl;
            cho.Cho_CongTrinh_BaiDeXe = ckCho_CongTrinh_BaiDeXe;
            cho.Cho_CongTrinh_PhuongAnPCCC = ckCho_CongTrinh_PhuongAnPCCC;
            cho.Cho_CongTrinh_NguonNuocSach = ckCho_CongTrinh_NguonNuocSach;
            // Investment totals use decimal, with the same rule that empty means null.
            cho.Cho_TongVon_XdBanDau = string.IsNullOrEmpty(txtCho_TongVon_XdBanDau) ? (decimal?)null : decimal.Parse(txtCho_TongVon_XdBanDau);
            cho.Cho_TongVon_NangCapSuaChua = string.IsNullOrEmpty(txtCho_TongVon_NangCapSuaChua) ? (decimal?)null : decimal.Parse(txtCho_TongVon_NangCapSuaChua);
            cho.Cho_PhamViHd = cboCho_PhamViHd;
            cho.Cho_MatHangChuYeu_TongHop = ckCho_MatHang_TongHop;
            cho.Cho_MatHangChuYeu_NongSanTp = ckCho_MatHang_NongSan;
            cho.Cho_MatHangChuYeu_ThuyHaiSan = ckCho_MatHang_ThuyHaiSan;
            cho.Cho_MatHangChuYeu_MayMac = ckCho_MatHang_MayMac;
            cho.Cho_MatHangChuYeu_DienMay = ckCho_MatHang_DienMay;
            cho.Cho_MatHangChuYeu_Khac = ckCho_MatHang_Khac;
            // Here an empty choice leaves the stored value untouched instead of clearing it,
            // unlike the numeric fields. bool.Parse accepts True or False in any letter case and
            // throws on anything else.
            if (!string.IsNullOrEmpty(cboCho_QuyDinhVSATTP))
            {
                cho.Cho_QuyDinhVSATTP = bool.Parse(cboCho_QuyDinhVSATTP);
            }
            // Support-service flags, including TaiChinh, are overwritten like the other
            // checkboxes.
            cho.Cho_DichVuHoTro_BocXep = ckCho_DichVuHoTro_BocXep;
            cho.Cho_DichVuHoTro_ChoThueKho = ckCho_DichVuHoTro_ChoThueKho;
            cho.Cho_DichVuHoTro_TaiChinh = ckCho_DichVuHoTro_TaiChinh;
            cho.Cho_DichVuHoTro_ThongTin = ckCho_DichVuHoTro_ThongTin;
            cho.Cho_DichVuHoTro_DoLuongKtra = ckCho_DichVuHoTro_DoLuongKtra;
            cho.Cho_DichVuHoTro_Khac = ckCho_DichVuHoTro_Khac;
            cho.Cho_DonViQuanLy = cboCho_DonViQl;
            cho.Cho_LanhDaoQuanLy_HoTen = txtCho_LanhDaoQuanLy_HoTen;
            cho.Cho_LanhDaoQuanLy_ChucVu = cboCho_LanhDaoQuanLy_ChucVu;
            // Staff counts by education level follow the same rule: empty becomes null, and
            // anything else must parse as an integer.
            cho.Cho_TongSoCanBo_SauDh = string.IsNullOrEmpty(txtCho_TongSoCanBo_SauDh) ? (int?)null : int.Parse(txtCho_TongSoCanBo_SauDh);
            cho.Cho_TongSoCanBo_Dh = string.IsNullOrEmpty(txtCho_TongSoCanBo_Dh) ? (int?)null : int.Parse(txtCho_TongSoCanBo_Dh);
            cho.Cho_TongSoCanBo_Cd = string.IsNullOrEmpty(txtCho_TongSoCanBo_Cd) ? (int?)null : int.Parse(txtCho_TongSoCanBo_Cd);
            cho.Cho_TongSoCanBo_Tc = string.IsNullOrEmpty(txtCho_TongSoCanBo_Tc) ? (int?)null : int.Parse(txtCho_TongSoCanBo_Tc);
            cho.Cho_TongSoCanBo_Pt = string.IsNullOrEmpty(txtCho_TongSoCanBo_Pt) ? (int?)null : int.Parse(txtCho_TongSoCanBo_Pt);
            // The start year is required. It is parsed without an empty check, so an empty or null
            // value throws and nothing is saved.
            cho.Cho_NamHoatDong = int.Parse(cboCho_NamHoatDong);
            // An empty renovation year keeps whatever year the loaded record already had. For a
            // new record the field keeps its default.
            if (!string.IsNullOrEmpty(cboCho_NamCaiTao))
            {
                cho.Cho_NamCaiTao = int.Parse(cboCho_NamCaiTao);
            }
            // The operator's unit code and free-text details are copied as received.
            cho.Cho_DonViKhaiThac_MaDonVi = cboCho_DonViKhaiThac_MaDonVi;
            cho.Cho_DonViKhaiThac_TenDonVi = txtCho_DonViKhaiThac_TenDonVi;
            cho.Cho_DonViKhaiThac_TenLanhDao = txtCho_DonViKhaiThac_TenLanhDao;
            cho.Cho_DonViKhaiThac_DiaChi = txtCho_DonViKhaiThac_DiaChi;
            // Set last so that a newly created record is linked to the requested feature id. For a
            // loaded record it writes back the same value.
            cho.ogr_fid = int.Parse(ogr_fid);
            #endregion

            // Add receives the record whether it was loaded or newly created.
            _thongTinChoModel.Add(cho);
            // ChoId is read after Add, so the caller gets any id assigned during the save. The
            // invariant culture keeps culture-specific formatting out of the returned digits.
            return cho.ChoId.ToString(CultureInfo.InvariantCulture);
        }
    }
}
