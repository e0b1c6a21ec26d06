/*
 * Integration tests that drive the running site through Site: they read the search page's
 * drop-down lists, call the location and market web services, and check what those services store
 * and report. Markets are written through CapNhatThongTinCho with argument sets from Site.Cho.
 * Each test uses its own ogr_fid values so the rows it reads back are its own. Stored state is
 * then read back through ThongTinChoByFid, GetByReport and ThongTinChoChiTietByFid, so the save
 * service must work before the read checks mean anything.
 */
using System.Collections.Generic;
using System.Linq;
using System.Web.Script.Serialization;
using Xunit;

namespace QLC.Tests
{
    public class MarketTests
    {
        /// <summary>
        /// Shared by every test to turn service answers back into objects; it yields int for whole
        /// numbers and decimal for fractions, which is why the asserts below compare against 2015
        /// and 12.3m.
        /// </summary>
        private static readonly JavaScriptSerializer Json = new JavaScriptSerializer();

        [Fact]
        public void SearchPageListsEveryLookupAfterLuaChon()
        {
            string html = Site.Get("Index.aspx");
            // Maps each select id to its number of real entries; the rendered list has one more,
            // the leading placeholder.
            Dictionary<string, int> counts = new Dictionary<string, int>
            {
                { "cboCho_TimKiem_Tinh", 3 }, { "cboCho_TimKiem_Hang", 3 }, { "cboCho_TimKiem_LoaiHinh", 4 }, { "cboCho_TimKiem_ThoiGianHd", 4 },
                { "cboCho_TimKiem_PhamViHd", 3 }, { "cboCho_TimKiem_DonViQl", 3 }, { "cboCho_TimKiem_QuyDinhVSATTP", 2 },
                { "cboCho_VungKinhTe", 6 }, { "cboCho_KhuVuc", 2 }, { "cboCho_Tinh", 3 }, { "cboCho_Hang", 3 }, { "cboCho_LoaiHinh", 4 },
                { "cboCho_TinhChatXd", 3 }, { "cboCho_ThoiGianHd", 4 }, { "cboCho_PhamViHd", 3 }, { "cboCho_DonViQl", 3 },
                { "cboCho_LanhDaoQuanLy_ChucVu", 3 }, { "cboCho_DonViKhaiThac_MaDonVi", 6 }
            };
            foreach (KeyValuePair<string, int> list in counts)
            {
                List<string> options = Site.Options(html, list.Key);
                // For example cboCho_Tinh has 3 entries plus the placeholder, giving the 4 options
                // checked in full just below.
                Assert.Equal(list.Value + 1, options.Count);
                Assert.Equal(":Lựa chọn", options[0]);
            }
            // Options come back as value:text, so the placeholder reads ":Lựa chọn" because its
            // value is empty.
            Assert.Equal(new[] { ":Lựa chọn", "01:Thành phố Hà Nội", "48:Thành phố Đà Nẵng", "79:Thành phố Hồ Chí Minh" }, Site.Options(html, "cboCho_Tinh"));
            Assert.Equal(new[] { ":Lựa chọn", "1:Ban quản lý chợ", "2:Doanh nghiệp", "3:Hợp tác xã", "4:Tổ quản lý chợ", "5:Ủy ban nhân dân xã", "6:Khác" },
                Site.Options(html, "cboCho_DonViKhaiThac_MaDonVi"));
            // This list posts the strings true and false, the same values the save and report
            // services receive in the tests below.
            Assert.Equal(new[] { ":Lựa chọn", "true:Có", "false:Không" }, Site.Options(html, "cboCho_TimKiem_QuyDinhVSATTP"));
        }

        [Fact]
        public void LocationChangedListsDistrictsAndCommunes()
        {
            // The answer is a JSON array compared verbatim, so item order and property order
            // matter; index 1 with a province code is expected to list districts, index 2 with a
            // district code to list communes.
            Assert.Equal("[{\"Code2004\":\"001\",\"Name\":\"Quận Ba Đình\"},{\"Code2004\":\"002\",\"Name\":\"Quận Hoàn Kiếm\"}]",
                Site.Call("Location.asmx/LocationChanged", new { code2004 = "01", index = "1" }));
            Assert.Equal("[{\"Code2004\":\"20227\",\"Name\":\"Phường Thanh Bình\"},{\"Code2004\":\"20230\",\"Name\":\"Phường Thuận Phước\"}]",
                Site.Call("Location.asmx/LocationChanged", new { code2004 = "492", index = "2" }));
        }

        [Fact]
        public void CapNhatThongTinChoInsertsThenUpdatesTheMarketOfAMapPoint()
        {
            Dictionary<string, object> cho = Site.Cho(700001, "Chợ Hàn", "48", "492", "20227", "1");
            // The service answers with the market id as text; the first call for a new ogr_fid
            // inserts a row.
            int choId = int.Parse(Site.Call("CapNhatDiem.asmx/CapNhatThongTinCho", cho));
            Assert.True(choId > 0);

            // These edits test the conversions on save: empty numeric text must come back null,
            // the year as an int and "12.3" as a decimal.
            cho["txtCho_Ten"] = "Chợ Hàn mới";
            cho["cboCho_QuyDinhVSATTP"] = "true";
            cho["cboCho_NamCaiTao"] = "2015";
            cho["txtCho_DienTich_MoRong"] = "";
            cho["txtCho_KiOt_CoMaiChe"] = "";
            cho["txtCho_TongVon_XdBanDau"] = "";
            cho["txtCho_DienTichBinhQuan"] = "12.3";
            // Saving again with the same ogr_fid must update the existing row, so the same id is
            // expected back.
            Assert.Equal(choId, int.Parse(Site.Call("CapNhatDiem.asmx/CapNhatThongTinCho", cho)));

            Dictionary<string, object> stored = Json.Deserialize<Dictionary<string, object>>(Site.Call("CapNhatDiem.asmx/ThongTinChoByFid", new { ogr_fid = "700001" }));
            Assert.Equal(choId, stored["ChoId"]);
            Assert.Equal("Chợ Hàn mới", stored["Cho_Ten"]);
            Assert.Equal(true, stored["Cho_QuyDinhVSATTP"]);
            Assert.Equal(2015, stored["Cho_NamCaiTao"]);
            Assert.Null(stored["Cho_DienTich_MoRong"]);
            Assert.Null(stored["Cho_KiOt_CoMaiChe"]);
            Assert.Null(stored["Cho_TongVon_XdBanDau"]);
            Assert.Equal(12.3m, stored["Cho_DienTichBinhQuan"]);
        }

        [Fact]
        public void GetByReportReturnsTheMatchingMarketsWithDisplayNames()
        {
            Dictionary<string, object> cho = Site.Cho(700002, "Chợ Bến Thành", "79", "760", "26740", "3");
            cho["cboCho_QuyDinhVSATTP"] = "false";
            Site.Call("CapNhatDiem.asmx/CapNhatThongTinCho", cho);
            Site.Call("CapNhatDiem.asmx/CapNhatThongTinCho", Site.Cho(700003, "Chợ Tân Định", "79", "760", "26734", "3"));

            // Every filter is set; the second market differs by commune, so exactly one row must
            // match, with codes resolved to display names.
            string rows = Site.Call("CapNhatDiem.asmx/GetByReport", new { maTinh = "79", maHuyen = "760", maXa = "26740", hang = "3", loaiHinh = "1", thoiGianHd = "1", phamVi = "1", donViQl = "1", quyDinhVsattp = "false" });
            Dictionary<string, object> row = Assert.Single(Json.Deserialize<List<Dictionary<string, object>>>(rows));
            Assert.Equal("Chợ Bến Thành", row["Cho_Ten"]);
            Assert.Equal("Thành phố Hồ Chí Minh", row["Cho_Tinh_Ten"]);
            Assert.Equal("Quận 1", row["Cho_Huyen_Ten"]);
            Assert.Equal("Phường Bến Nghé", row["Cho_Xa_Ten"]);
            Assert.Equal("Hạng 3", row["Cho_Hang_Ten"]);
            Assert.Equal("Ban quản lý chợ", row["Cho_DonViKhaiThac_Ten"]);

            // Empty strings and null both mean no filter here, so both markets in district 760
            // with hang 3 match, expected in this order.
            List<Dictionary<string, object>> district = Json.Deserialize<List<Dictionary<string, object>>>(
                Site.Call("CapNhatDiem.asmx/GetByReport", new { maTinh = "79", maHuyen = "760", maXa = "", hang = "3", loaiHinh = (string)null, thoiGianHd = "", phamVi = "", donViQl = "", quyDinhVsattp = "" }));
            Assert.Equal(new[] { "Chợ Bến Thành", "Chợ Tân Định" }, district.Select(r => r["Cho_Ten"]).ToArray());

            // With no match the service answers an empty string rather than an empty JSON array.
            Assert.Equal("", Site.Call("CapNhatDiem.asmx/GetByReport", new { maTinh = "79", maHuyen = "760", maXa = "26740", hang = "3", loaiHinh = "", thoiGianHd = "", phamVi = "", donViQl = "", quyDinhVsattp = "true" }));
        }

        [Fact]
        public void MarketByFidAsJsonAndAsDetailTable()
        {
            Dictionary<string, object> cho = Site.Cho(700004, "Chợ Đồng Xuân", "01", "002", "00040", "1");
            // Chức vụ code 2 and the NongSan mark are set so the detail table's lookup text and
            // mark labels can be checked.
            cho["cboCho_LanhDaoQuanLy_ChucVu"] = "2";
            cho["ckCho_MatHang_NongSan"] = true;
            Site.Call("CapNhatDiem.asmx/CapNhatThongTinCho", cho);

            Assert.Contains("\"Cho_Ten\":\"Chợ Đồng Xuân\"", Site.Call("CapNhatDiem.asmx/ThongTinChoByFid", new { ogr_fid = "700004" }));
            // An unknown fid and an empty fid both give an empty answer instead of an error.
            Assert.Equal("", Site.Call("CapNhatDiem.asmx/ThongTinChoByFid", new { ogr_fid = "799999" }));
            Assert.Equal("", Site.Call("CapNhatDiem.asmx/ThongTinChoByFid", new { ogr_fid = "" }));

            string table = Site.Call("CapNhatDiem.asmx/ThongTinChoChiTietByFid", new { ogr_fid = "700004" });
            Assert.StartsWith("<table", table);
            foreach (string name in new[] { "Chợ Đồng Xuân", "Thành phố Hà Nội", "Quận Hoàn Kiếm", "Phường Đồng Xuân", "Hạng 1", "Phó trưởng ban" })
            {
                // The table HTML-encodes its text, so each expected name is encoded the same way
                // before searching.
                Assert.Contains(System.Web.HttpUtility.HtmlEncode(name), table);
            }
            Assert.Contains("<span>Nông sản, thực phẩm</span>", table);
            // The detail service also answers empty for an unknown fid.
            Assert.Equal("", Site.Call("CapNhatDiem.asmx/ThongTinChoChiTietByFid", new { ogr_fid = "799999" }));
        }
    }
}
