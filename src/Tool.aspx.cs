/*
 * Code-behind page that sets its browser title only on the first, non-postback request.
 */
using System;

public partial class Tool : System.Web.UI.Page
{
    protected void Page_Load(object sender, EventArgs e)
    {
        // Postbacks skip this, so the title is assigned once per initial load.
        if (!IsPostBack)
        {
            this.Page.Title = "Quản trị hệ thống";
        }
    }
}
