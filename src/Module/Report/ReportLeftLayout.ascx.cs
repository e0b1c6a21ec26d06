/*
 * Builds the report section's side menu on first load. It fills one literal with the statistics
 * page link and another with the query page link.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Configuration;

public partial class Module_Report_ReportLeftLayout : System.Web.UI.UserControl
{
    protected void Page_Load(object sender, EventArgs e)
    {
        if (!IsPostBack)
        {
            string strMenuLeft = string.Empty;
            // AliasUrl is joined directly to "/ReportMain.aspx", so a value ending in a slash
            // would produce a double slash.
            strMenuLeft += "<li><a href=\"" + ConfigurationManager.AppSettings["AliasUrl"] + "/ReportMain.aspx" + "\" class=\"file\">Thống kê số lượng điểm chợ</a></li>";
            ltrMenuLeft.Text = strMenuLeft;

            strMenuLeft = string.Empty;
            strMenuLeft += "<li><a href=\"" + ConfigurationManager.AppSettings["AliasUrl"] + "/QueryData.aspx" + "\" class=\"file\">Truy vấn thông tin chợ</a></li>";
            ltrRequestData.Text = strMenuLeft;
        }
    }   
}
