/*
 * Sets the report page's title on first load; the page also hosts the report side menu control.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

public partial class Report : System.Web.UI.Page
{
    protected void Page_Load(object sender, EventArgs e)
    {
        if (!IsPostBack)
        {
            Page.Title = "Báo cáo thống kê";
        }
    }
}
