/*
 * Code-behind for Http404ErrorPage; Page_Load is empty, so only the markup renders.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace TramBTS
{
    public partial class Http404ErrorPage : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {

        }
    }
}
