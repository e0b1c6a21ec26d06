/*
 * Code-behind page whose load handler is empty, so loading runs no page-specific logic.
 */
using System;

public partial class Tool_User : System.Web.UI.Page
{
    protected void Page_Load(object sender, EventArgs e)
    {

    }
}
