/*
 * On the first request of any page that uses this master, the shared top menu is rendered into
 * ltrMenu. The request's absolute path is passed so that LoadMenu can mark the current entry.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using TramBTS.Common;

public partial class MasterPage : System.Web.UI.MasterPage
{
    protected void Page_Load(object sender, EventArgs e)
    {
        if (!IsPostBack)
        {
            Load load = new Load();
            string path = Request.Url.AbsolutePath;
            ltrMenu.Text = load.LoadMenu(path);
        }
    }
}
