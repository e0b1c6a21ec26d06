/*
 * Checks site-wide behaviour: the root redirect, the shared top menu marking the current section,
 * section titles with their side menus, and handling of a missing page. Where the status code or
 * Location header matters the tests use Site.Client directly, because Site.Get would throw on a
 * redirect.
 */
using System.Net;
using System.Net.Http;
using Xunit;

namespace QLC.Tests
{
    public class SiteTests
    {
        [Fact]
        public void DefaultRedirectsToTheSearchPage()
        {
            // Both the empty path and Default.aspx must redirect to the search page.
            foreach (string url in new[] { "Default.aspx", "" })
            {
                HttpResponseMessage response = Site.Client.GetAsync(url).Result;
                Assert.Equal(HttpStatusCode.Found, response.StatusCode);
                // OriginalString is compared because the Location header holds a site-relative
                // path.
                Assert.Equal("/QLC/Index.aspx", response.Headers.Location.OriginalString);
            }
        }

        [Fact]
        public void TopMenuListsTheMenuRowsAndMarksTheCurrentSection()
        {
            string report = Site.Get("Report.aspx");
            Assert.Contains("<li><a href=\"/QLC/Index.aspx\" class=\"\">Quản lý điểm chợ</a></li>"
                + "<li><a href=\"/QLC/Report.aspx\" class=\"nbdl current\">Báo cáo thống kê</a></li>"
                + "<li><a href=\"/QLC/Tool.aspx\" class=\"\">Quản trị hệ thống</a></li>", report);

            string tool = Site.Get("Tool_User.aspx");
            // Tool_User.aspx belongs to the system section, so the Tool link is the one marked
            // current.
            Assert.Contains("<a href=\"/QLC/Report.aspx\" class=\"\">", tool);
            Assert.Contains("<a href=\"/QLC/Tool.aspx\" class=\"nbdl current\">", tool);
        }

        [Fact]
        public void SectionPagesShowTheirTitleAndSideMenu()
        {
            string report = Site.Get("Report.aspx");
            Assert.Matches("<title>\\s*Báo cáo thống kê\\s*</title>", report);
            Assert.Contains("href=\"/QLC/ReportMain.aspx\" class=\"file\">Thống kê số lượng điểm chợ", report);

            string tool = Site.Get("Tool.aspx");
            Assert.Matches("<title>\\s*Quản trị hệ thống\\s*</title>", tool);
            Assert.Contains("href=\"/QLC/Tool_InportExecl.aspx\" class=\"file\">Cập nhập dữ liệu bằng execl", tool);

            Assert.Contains("href=\"/QLC/Tool_User.aspx\" class=\"file\">Danh mục người dùng", Site.Get("Tool_User.aspx"));
        }

        [Fact]
        public void MissingPageShowsThe404Page()
        {
            // The report menu links to QueryData.aspx, but requesting it redirects to the 404
            // page.
            Assert.Contains("href=\"/QLC/QueryData.aspx\"", Site.Get("Report.aspx"));
            HttpResponseMessage response = Site.Client.GetAsync("QueryData.aspx").Result;
            Assert.Equal(HttpStatusCode.Found, response.StatusCode);
            Assert.StartsWith("/QLC/Http404ErrorPage.aspx", response.Headers.Location.OriginalString);
            // The client does not follow redirects, so the 404 page is fetched from the Location
            // path by hand.
            Assert.Contains("Không tìm thấy trang", Site.Get(response.Headers.Location.OriginalString));
        }
    }
}
