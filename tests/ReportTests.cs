/*
 * Tests for the report pages: ReportMain.aspx is driven as a WebForms page through chained
 * post-backs, and Result.aspx through its query string. Each post-back carries the hidden state of
 * the previous response, so the province choice must come before the district choice, which fills
 * the communes, before the button count is read. Markets are first inserted through the save
 * service with fids of their own.
 */
using System.Collections.Generic;
using System.Text.RegularExpressions;
using System.Web.Script.Serialization;
using Xunit;

namespace QLC.Tests
{
    public class ReportTests
    {
        /// <summary>
        /// Name prefix that the content placeholder gives to posted control names; the ids in the
        /// HTML use underscores instead.
        /// </summary>
        private const string Prefix = "ctl00$ContentPlaceHolder$";

        /// <summary>
        /// Posts ReportMain.aspx back with these province, district and commune (the other lists at
        /// Lựa chọn), raised by target: a list's change or a button.
        /// </summary>
        private static string ReportMain(string html, string target, string tinh, string huyen, string xa)
        {
            Dictionary<string, string> fields = new Dictionary<string, string>
            {
                { Prefix + "cboCho_Tinh", tinh }, { Prefix + "cboCho_Huyen", huyen }, { Prefix + "cboCho_Xa", xa },
                { Prefix + "cboCho_Hang", "" }, { Prefix + "cboCho_LoaiHinh", "" }, { Prefix + "cboCho_ThoiGianHd", "" },
                { Prefix + "cboCho_PhamViHd", "" }, { Prefix + "cboCho_DonViQl", "" }, { Prefix + "cboCho_QuyDinhVSATTP", "" }
            };
            // A button click is posted as the button's own name with any value; a list change is
            // posted through __EVENTTARGET, as the page's auto post-back script would.
            if (target.StartsWith("btn"))
            {
                fields[Prefix + target] = "x";
            }
            else
            {
                fields["__EVENTTARGET"] = Prefix + target;
            }
            return Site.PostBack("ReportMain.aspx", html, fields);
        }

        private static string Count(string html)
        {
            // Reads the text of the soLuong span; with no such span the failed match yields an
            // empty string.
            return Regex.Match(html, "<span id=\"soLuong\">([^<]*)</span>").Groups[1].Value;
        }

        [Fact]
        public void ReportMainFillsTheListsAndCountsTheMatchingMarkets()
        {
            Site.Call("CapNhatDiem.asmx/CapNhatThongTinCho", Site.Cho(710001, "Chợ Hòa Khánh", "48", "490", "20197", "2"));
            Site.Call("CapNhatDiem.asmx/CapNhatThongTinCho", Site.Cho(710002, "Chợ Hòa Hiệp", "48", "490", "20194", "2"));

            // Choosing province 48 must fill its districts and leave the commune list at only the
            // placeholder.
            string html = ReportMain(Site.Get("ReportMain.aspx"), "cboCho_Tinh", "48", "", "");
            Assert.Equal(new[] { ":Lựa chọn", "490:Quận Liên Chiểu", "492:Quận Hải Châu" }, Site.Options(html, "ctl00_ContentPlaceHolder_cboCho_Huyen"));
            Assert.Equal(new[] { ":Lựa chọn" }, Site.Options(html, "ctl00_ContentPlaceHolder_cboCho_Xa"));

            html = ReportMain(html, "cboCho_Huyen", "48", "490", "");
            Assert.Equal(new[] { ":Lựa chọn", "20194:Phường Hòa Hiệp Bắc", "20197:Phường Hòa Khánh Bắc" }, Site.Options(html, "ctl00_ContentPlaceHolder_cboCho_Xa"));

            // District 490 holds the two markets inserted above, so the count is 2, and 1 once
            // commune 20197 is also chosen.
            Assert.Equal("2", Count(ReportMain(html, "btnSubmit", "48", "490", "")));
            Assert.Equal("1", Count(ReportMain(html, "btnSubmit", "48", "490", "20197")));

            // With no filters the page count must equal the length of GetByReport's unfiltered
            // answer, so this check holds whatever other markets exist.
            string all = Site.Call("CapNhatDiem.asmx/GetByReport", new { maTinh = "", maHuyen = "", maXa = "", hang = "", loaiHinh = "", thoiGianHd = "", phamVi = "", donViQl = "", quyDinhVsattp = "" });
            string none = ReportMain(Site.Get("ReportMain.aspx"), "btnSubmit", "", "", "");
            Assert.Equal(new JavaScriptSerializer().Deserialize<object[]>(all).Length.ToString(), Count(none));
        }

        [Fact]
        public void ResultPageShowsARowPerMatchingMarket()
        {
            Site.Call("CapNhatDiem.asmx/CapNhatThongTinCho", Site.Cho(720001, "Chợ Thạnh Xuân", "79", "761", "26764", "2"));

            string html = Site.Get("Result.aspx?maTinh=79&hang=2");
            // Counts rows whose first cell follows the row tag; only one hang 2 market in province
            // 79 is expected.
            Assert.Equal(1, Regex.Matches(html, "<tr>\\s*<td>").Count);
            // Cells are HTML-encoded: Latin-1 letters become numeric references while other
            // Vietnamese letters stay as they are.
            Assert.Contains("<td>Chợ Thạnh Xu&#226;n</td><td>Th&#224;nh phố Hồ Ch&#237; Minh</td><td>Quận 12</td><td>Phường Thạnh Xu&#226;n</td><td>Hạng 2</td>", html);

            // The inserted market has an empty VSATTP value, so filtering on true must leave no
            // cells at all.
            Assert.DoesNotContain("<td>", Site.Get("Result.aspx?maTinh=79&hang=2&quyDinhVsattp=true"));
        }
    }
}
