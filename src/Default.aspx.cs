/*
 * Sends each request for this page on to /QLC/Index.aspx.
 */
using System;
using System.Web;
using System.Web.UI;

public partial class Default : System.Web.UI.Page
{
    protected void Page_Load(object sender, EventArgs e)
    {
        Response.Redirect("/QLC/Index.aspx");
    }
}
