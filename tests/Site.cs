/*
 * Static helpers that every test class uses to talk to the running site over one shared
 * HttpClient: plain GETs, JSON calls to .asmx services, and WebForms post-backs rebuilt from a
 * page's hidden fields. HiddenFields and Options scrape HTML with regular expressions, so they
 * depend on the exact attribute order the site renders. Cho builds a complete argument set for the
 * market save service, which tests then adjust before posting. All calls block on .Result.
 */
using System.Collections.Generic;
using System.Net.Http;
using System.Text;
using System.Text.RegularExpressions;
using System.Web.Script.Serialization;

namespace QLC.Tests
{
    /// <summary>
    /// Calls the running site at http://127.0.0.1:8080/QLC/ (redirects are not followed).
    /// </summary>
    public static class Site
    {
        /// <summary>
        /// Redirects are not followed so that SiteTests can see the 302 status and Location header
        /// itself.
        /// </summary>
        public static readonly HttpClient Client = new HttpClient(new HttpClientHandler { AllowAutoRedirect = false })
        {
            BaseAddress = new System.Uri("http://127.0.0.1:8080/QLC/")
        };

        public static string Get(string url)
        {
            // GetStringAsync throws on a non-success status, so a failing page or a redirect fails
            // the calling test.
            return Client.GetStringAsync(url).Result;
        }

        /// <summary>
        /// Calls a JSON web service method and returns its answer "d".
        /// </summary>
        public static string Call(string method, object args)
        {
            JavaScriptSerializer json = new JavaScriptSerializer();
            // The arguments are serialized as one JSON object whose property names must match the
            // web method's parameter names; anonymous objects and dictionaries both work.
            HttpResponseMessage response = Client.PostAsync(method, new StringContent(json.Serialize(args), Encoding.UTF8, "application/json")).Result;
            string body = response.Content.ReadAsStringAsync().Result;
            // The body is the failure message, so the server's error text shows when a call fails.
            Xunit.Assert.True(response.IsSuccessStatusCode, body);
            // The service wraps its return value in a "d" property; every method called here
            // returns text, hence the cast.
            return (string)json.Deserialize<Dictionary<string, object>>(body)["d"];
        }

        /// <summary>
        /// The page's hidden fields (view state, event validation) to post it back.
        /// </summary>
        public static Dictionary<string, string> HiddenFields(string html)
        {
            Dictionary<string, string> fields = new Dictionary<string, string>();
            // The pattern needs name, id and value in that order; values are HTML-decoded so the
            // raw state is posted back.
            foreach (Match m in Regex.Matches(html, "<input type=\"hidden\" name=\"([^\"]+)\" id=\"[^\"]*\" value=\"([^\"]*)\""))
            {
                fields[m.Groups[1].Value] = System.Net.WebUtility.HtmlDecode(m.Groups[2].Value);
            }
            return fields;
        }

        /// <summary>
        /// Posts the page back as a browser would: its hidden fields with these fields.
        /// </summary>
        public static string PostBack(string url, string html, Dictionary<string, string> fields)
        {
            Dictionary<string, string> form = HiddenFields(html);
            foreach (KeyValuePair<string, string> field in fields)
            {
                // Given fields override hidden ones with the same name, such as __EVENTTARGET.
                form[field.Key] = field.Value;
            }
            // Unlike Call, the status is not checked; the response body is returned whatever it
            // is.
            return Client.PostAsync(url, new FormUrlEncodedContent(form)).Result.Content.ReadAsStringAsync().Result;
        }

        /// <summary>
        /// The options of a select, as value:text pairs.
        /// </summary>
        public static List<string> Options(string html, string id)
        {
            // The lazy match with Singleline stops at the first closing select tag; with no such
            // select the list is empty.
            string select = Regex.Match(html, "<select[^>]*id=\"" + id + "\"[^>]*>(.*?)</select>", RegexOptions.Singleline).Groups[1].Value;
            List<string> options = new List<string>();
            // Only options whose text contains no markup are matched.
            foreach (Match m in Regex.Matches(select, "<option[^>]*value=\"([^\"]*)\"[^>]*>([^<]*)</option>"))
            {
                options.Add(m.Groups[1].Value + ":" + System.Net.WebUtility.HtmlDecode(m.Groups[2].Value));
            }
            return options;
        }

        /// <summary>
        /// The arguments of CapNhatDiem.asmx/CapNhatThongTinCho for a market with these codes; code 1
        /// in the other lists, zero numbers, no marks.
        /// </summary>
        public static Dictionary<string, object> Cho(int ogrFid, string ten, string tinh, string huyen, string xa, string hang)
        {
            // Text fields and several lists start empty, numeric fields at "0", marks at false and
            // the other lists at code "1"; the caller's values are set last.
            Dictionary<string, object> args = new Dictionary<string, object>();
            foreach (string name in ("txtCho_DienThoai txtCho_Fax txtCho_Email txtCho_Duong txtCho_ToaDo cboCho_QuyDinhVSATTP cboCho_NamCaiTao "
                + "txtCho_LanhDaoQuanLy_HoTen txtCho_DonViKhaiThac_TenDonVi txtCho_DonViKhaiThac_TenLanhDao txtCho_DonViKhaiThac_DiaChi").Split(' '))
            {
                args[name] = "";
            }
            foreach (string name in ("txtCho_DienTich_SuDung_CoMaiChe txtCho_DienTich_SuDung_KhongCoMaiChe txtCho_DienTich_MoRong txtCho_KiOt_CoMaiChe "
                + "txtCho_KiOt_KhongCoMaiChe txtCho_SoHoKd_CoMaiChe txtCho_SoHoKd_KhongCoMaiChe txtCho_DienTichBinhQuan txtCho_TongVon_XdBanDau "
                + "txtCho_TongVon_NangCapSuaChua txtCho_TongSoCanBo_SauDh txtCho_TongSoCanBo_Dh txtCho_TongSoCanBo_Cd txtCho_TongSoCanBo_Tc txtCho_TongSoCanBo_Pt").Split(' '))
            {
                args[name] = "0";
            }
            foreach (string name in ("ckCho_CongTrinh_KhuVeSinh ckCho_CongTrinh_ThuGomXl ckCho_CongTrinh_BaiDeXe ckCho_CongTrinh_PhuongAnPCCC ckCho_CongTrinh_NguonNuocSach "
                + "ckCho_MatHang_TongHop ckCho_MatHang_NongSan ckCho_MatHang_ThuyHaiSan ckCho_MatHang_MayMac ckCho_MatHang_DienMay ckCho_MatHang_Khac "
                + "ckCho_DichVuHoTro_BocXep ckCho_DichVuHoTro_ChoThueKho ckCho_DichVuHoTro_TaiChinh ckCho_DichVuHoTro_ThongTin ckCho_DichVuHoTro_DoLuongKtra ckCho_DichVuHoTro_Khac").Split(' '))
            {
                args[name] = false;
            }
            foreach (string name in ("cboCho_VungKinhTe cboCho_KhuVuc cboCho_LoaiHinh cboCho_TinhChatXd cboCho_ThoiGianHd cboCho_PhamViHd cboCho_DonViQl "
                + "cboCho_LanhDaoQuanLy_ChucVu cboCho_DonViKhaiThac_MaDonVi").Split(' '))
            {
                args[name] = "1";
            }
            args["txtCho_Ten"] = ten;
            args["cboCho_Tinh"] = tinh;
            args["cboCho_Huyen"] = huyen;
            args["cboCho_Xa"] = xa;
            args["cboCho_Hang"] = hang;
            args["cboCho_NamHoatDong"] = "2000";
            // The service takes ogr_fid as text, the same key ThongTinChoByFid looks markets up
            // by.
            args["ogr_fid"] = ogrFid.ToString();
            return args;
        }
    }
}
