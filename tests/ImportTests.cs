/*
 * Tests the Excel import from end to end against a running site and database, and tests the row
 * reader by itself. Workbook writes a minimal .xlsx package in memory, and Upload posts it through
 * the import page's form. The first test then reads each stored market back through the
 * GetByReport service and checks its map point row in diem_cho. The filter values it sends are the
 * codes that the marked columns yield under ConverFromDatatable.
 */
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Net.Http;
using System.Security;
using System.Text;
using System.Web.Script.Serialization;
using Module.Common;
using Npgsql;
using Xunit;

namespace QLC.Tests
{
    public class ImportTests
    {
        private static string Column(int c)
        {
            // Turns a 0-based column number into its sheet letters. Column 85 is 85 / 26 = 3 and
            // 85 % 26 = 7, giving "CH". The two-letter form holds only below 702.
            return (c < 26 ? "" : ((char)('A' + c / 26 - 1)).ToString()) + (char)('A' + c % 26);
        }

        /// <summary>
        /// An .xlsx workbook whose first sheet, "DiemCho", holds a header row, the template's six
        /// rows and then these market rows (column number to value; a double is a number cell).
        /// </summary>
        private static byte[] Workbook(params Dictionary<int, object>[] markets)
        {
            // The header row fills all 86 columns, 0 to 85, so the sheet is 86 columns wide.
            List<Dictionary<int, object>> rows = new List<Dictionary<int, object>> { Enumerable.Range(0, 86).ToDictionary(c => c, c => (object)("Cột " + c)) };
            rows.AddRange(Enumerable.Range(1, 6).Select(i => new Dictionary<int, object> { { 0, "Mẫu " + i } }));
            rows.AddRange(markets);
            StringBuilder sheet = new StringBuilder("<worksheet xmlns=\"http://schemas.openxmlformats.org/spreadsheetml/2006/main\"><sheetData>");
            for (int r = 0; r < rows.Count; r++)
            {
                sheet.Append("<row r=\"" + (r + 1) + "\">");
                foreach (KeyValuePair<int, object> cell in rows[r].OrderBy(c => c.Key))
                {
                    string at = Column(cell.Key) + (r + 1);
                    // A double becomes a number cell written with the invariant culture. Anything
                    // else becomes an inline string, escaped so that characters like < and & stay
                    // valid XML.
                    sheet.Append(cell.Value is double
                        ? "<c r=\"" + at + "\"><v>" + ((double)cell.Value).ToString(CultureInfo.InvariantCulture) + "</v></c>"
                        : "<c r=\"" + at + "\" t=\"inlineStr\"><is><t>" + SecurityElement.Escape(cell.Value.ToString()) + "</t></is></c>");
                }
                sheet.Append("</row>");
            }
            const string rel = "<Relationships xmlns=\"http://schemas.openxmlformats.org/package/2006/relationships\"><Relationship Id=\"r1\" Type=\"http://schemas.openxmlformats.org/officeDocument/2006/relationships/";
            Dictionary<string, string> parts = new Dictionary<string, string>
            {
                { "[Content_Types].xml", "<Types xmlns=\"http://schemas.openxmlformats.org/package/2006/content-types\"><Default Extension=\"rels\" ContentType=\"application/vnd.openxmlformats-package.relationships+xml\"/><Default Extension=\"xml\" ContentType=\"application/xml\"/>"
                    + "<Override PartName=\"/xl/workbook.xml\" ContentType=\"application/vnd.openxmlformats-officedocument.spreadsheetml.sheet.main+xml\"/><Override PartName=\"/xl/worksheets/sheet1.xml\" ContentType=\"application/vnd.openxmlformats-officedocument.spreadsheetml.worksheet+xml\"/></Types>" },
                { "_rels/.rels", rel + "officeDocument\" Target=\"xl/workbook.xml\"/></Relationships>" },
                { "xl/workbook.xml", "<workbook xmlns=\"http://schemas.openxmlformats.org/spreadsheetml/2006/main\" xmlns:r=\"http://schemas.openxmlformats.org/officeDocument/2006/relationships\"><sheets><sheet name=\"DiemCho\" sheetId=\"1\" r:id=\"r1\"/></sheets></workbook>" },
                { "xl/_rels/workbook.xml.rels", rel + "worksheet\" Target=\"worksheets/sheet1.xml\"/></Relationships>" },
                { "xl/worksheets/sheet1.xml", sheet + "</sheetData></worksheet>" }
            };
            // The archive must be disposed before ToArray, since the zip's central directory is
            // written on dispose.
            MemoryStream zip = new MemoryStream();
            using (ZipArchive archive = new ZipArchive(zip, ZipArchiveMode.Create))
            {
                foreach (KeyValuePair<string, string> part in parts)
                {
                    using (StreamWriter writer = new StreamWriter(archive.CreateEntry(part.Key).Open()))
                    {
                        writer.Write(part.Value);
                    }
                }
            }
            return zip.ToArray();
        }

        /// <summary>
        /// Submits the import page's form, with this file when one is given.
        /// </summary>
        private static string Upload(string fileName, byte[] content)
        {
            MultipartFormDataContent form = new MultipartFormDataContent();
            // Copies the hidden fields from the page's GET, so the post carries the page's own
            // form state along with the button and the file.
            foreach (KeyValuePair<string, string> field in Site.HiddenFields(Site.Get("Tool_InportExecl.aspx")))
            {
                form.Add(new StringContent(field.Value), field.Key);
            }
            form.Add(new StringContent("Import"), "bt_submit");
            if (fileName != null)
            {
                form.Add(new ByteArrayContent(content), "FileUpload1", fileName);
            }
            // Blocks on the async calls and returns the page's HTML whatever the status code.
            return Site.Client.PostAsync("Tool_InportExecl.aspx", form).Result.Content.ReadAsStringAsync().Result;
        }

        [Fact]
        public void ImportStoresTheGoodRowsWithTheCodesOfTheirMarkedColumns()
        {
            // Marks in columns 4, 16, 19, 22, 25, 30, 33 and 76 are positions 2, 3, 3, 2, 2, 4, 3
            // and 5 of their groups. Those are the codes the first GetByReport call filters on.
            // Columns 12 and 13 are number cells read as longitude and latitude.
            Dictionary<int, object> good = new Dictionary<int, object>
            {
                { 1, "Chợ Trúc Bạch" }, { 2, "1" }, { 4, "x" }, { 5, "01" }, { 6, "001" }, { 7, "00004" }, { 12, 105.84 }, { 13, 21.04 },
                { 16, "x" }, { 19, "x" }, { 22, "x" }, { 25, "x" }, { 30, "x" }, { 33, "x" }, { 34, 120.5 }, { 41, 1995.0 }, { 49, "x" },
                { 59, "x" }, { 71, "2" }, { 76, "x" }, { 81, 3.0 }, { 85, "" }
            };
            // Has no columns 12 and 13, so its coordinates are stored as NULL. The mark in column
            // 14 is the first of the hang group, giving "1".
            Dictionary<int, object> noCoordinates = new Dictionary<int, object> { { 1, "Chợ Phúc Xá" }, { 5, "01" }, { 6, "001" }, { 7, "00001" }, { 14, "x" }, { 85, "" } };
            // Column 12 holds text that is not a number. The page is expected to count this row as
            // an error.
            Dictionary<int, object> rejected = new Dictionary<int, object> { { 1, "Chợ không tọa độ" }, { 12, "abc" }, { 85, "" } };
            string html = Upload("cho.xlsx", Workbook(good, noCoordinates, rejected));
            Assert.Contains("<span id=\"total_sucess\">2</span>", html);
            Assert.Contains("<span id=\"total_erro\">1</span>", html);
            Assert.Contains("Import dữ liệu thành công", html);

            string rows = Site.Call("CapNhatDiem.asmx/GetByReport", new { maTinh = "01", maHuyen = "001", maXa = "00004", hang = "3", loaiHinh = "3", thoiGianHd = "4", phamVi = "3", donViQl = "2", quyDinhVsattp = "true" });
            // GetByReport orders by choid, so Last takes the highest choid among the matches.
            Dictionary<string, object> cho = new JavaScriptSerializer().Deserialize<List<Dictionary<string, object>>>(rows).Last();
            Assert.Equal("Chợ Trúc Bạch", cho["Cho_Ten"]);
            Assert.Equal("Nông thôn", cho["Cho_khuVuc_Ten"]);
            Assert.Equal("Bán kiên cố", cho["Cho_TinhChatXd_Ten"]);
            Assert.Equal("Ủy ban nhân dân xã", cho["Cho_DonViKhaiThac_Ten"]);
            Assert.Equal("Phó trưởng ban", cho["Cho_LanhDaoQuanLy_Ten"]);
            // JavaScriptSerializer gives non-integer numbers back as decimal and whole numbers as
            // int, so these expectations are 120.5m and plain ints.
            Assert.Equal(120.5m, cho["Cho_DienTich_SuDung_CoMaiChe"]);
            Assert.Equal(1995, cho["Cho_NamHoatDong"]);
            Assert.Equal(true, cho["Cho_MatHangChuYeu_NongSanTp"]);
            Assert.Null(cho["Cho_KiOt_CoMaiChe"]);
            Assert.Equal(3, cho["Cho_TongSoCanBo_SauDh"]);
            using (NpgsqlConnection con = new NpgsqlConnection("Host=127.0.0.1;Database=qlc;Username=qlc;Password=qlc"))
            using (NpgsqlCommand mapPoints = new NpgsqlCommand("SELECT count(*) FROM diem_cho WHERE ogr_fid = @p0", con))
            {
                con.Open();
                mapPoints.Parameters.AddWithValue("p0", cho["ogr_fid"]);
                // count(*) is a PostgreSQL bigint, which Npgsql returns as long, hence 1L.
                Assert.Equal(1L, mapPoints.ExecuteScalar());
            }

            // Empty filters are dropped by GetByReport, so only province, district, commune and
            // hang are compared.
            rows = Site.Call("CapNhatDiem.asmx/GetByReport", new { maTinh = "01", maHuyen = "001", maXa = "00001", hang = "1", loaiHinh = "", thoiGianHd = "", phamVi = "", donViQl = "", quyDinhVsattp = "" });
            cho = new JavaScriptSerializer().Deserialize<List<Dictionary<string, object>>>(rows).Last();
            Assert.Equal("Chợ Phúc Xá", cho["Cho_Ten"]);
            Assert.Equal("Phường Phúc Xá", cho["Cho_Xa_Ten"]);
            Assert.Equal("Hạng 1", cho["Cho_Hang_Ten"]);
        }

        [Fact]
        public void ImportRefusesAMissingFileAWrongFormatAndAnEmptySheet()
        {
            Assert.Contains("Bạn chưa import file excel", Upload(null, null));
            Assert.Contains("Import file không đúng định dạng", Upload("cho.csv", Encoding.UTF8.GetBytes("a,b")));
            // A workbook with only the header and the six template rows still opens as a valid
            // .xlsx, so this checks the empty-sheet message, not the format check.
            Assert.Contains("Không import được dữ liệu", Upload("trong.xlsx", Workbook()));
        }

        [Fact]
        public void SheetCellsFollowTheImportRules()
        {
            DataTable table = new DataTable();
            // 86 columns so that indexes up to 85, including group 72 to 77, exist. The cells of
            // NewRow start as DBNull.
            for (int i = 0; i < 86; i++)
            {
                table.Columns.Add();
            }
            DataRow row = table.NewRow();
            row[15] = "x";
            row[16] = "x";
            row[72] = "x";
            ConverFromDatatable conver = new ConverFromDatatable();
            // Columns 15 and 16 are both marked, and the first of them, position 2 of columns 14
            // to 16, wins.
            Assert.Equal("2", conver.getHangCho(row));
            Assert.Equal("1", conver.getDonViKhaiThac(row));
            // Neither column 3 nor 4 is marked, so the code is "".
            Assert.Equal("", conver.getKhuVuc(row));

            Assert.True(conver.convertBool("x"));
            Assert.False(conver.convertBool(""));
            Assert.True(conver.isNotNullAndNumber("105.5"));
            Assert.False(conver.isNotNullAndNumber("105,5 Đông"));
            Assert.False(conver.isNotNullAndNumber(""));
            Assert.Equal(12.5, conver.convertDouble("12.5"));
            Assert.Equal(7.25m, conver.convertDecimal("7.25"));
            Assert.Null(conver.convertInt("abc"));
            // Empty text reads as 0, while parseable text keeps its value.
            Assert.Equal(0, conver.convertIntNotNull(""));
            Assert.Equal(2001, conver.convertIntNotNull("2001"));
        }
    }
}
