/*
 * Builds the tool section's side menu on first load. ltrMenuLeft receives three items: two whose
 * links point at "#" and one that links to Tool_User.aspx. ltrInportData separately links to
 * Tool_InportExecl.aspx.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Configuration;

public partial class Module_Tool_ToolLeftLayout : System.Web.UI.UserControl
{
    protected void Page_Load(object sender, EventArgs e)
    {
        if (!IsPostBack)
        {
            string strMenuLeft = string.Empty;
            strMenuLeft += "<li><a href=\"#" + "\" class=\"file\">Danh mục phòng ban</a></li>";
            strMenuLeft += "<li><a href=\"" + ConfigurationManager.AppSettings["AliasUrl"] + "/Tool_User.aspx" + "\" class=\"file\">Danh mục người dùng</a></li>";
            strMenuLeft += "<li><a href=\"#" + "\" class=\"file\">Danh mục tham số hệ thống</a></li>";
            ltrMenuLeft.Text = strMenuLeft;

            // The string is reset before reuse; otherwise the import literal would repeat all
            // three menu items ahead of its own link.
            strMenuLeft = string.Empty;
            strMenuLeft += "<li><a href=\"" + ConfigurationManager.AppSettings["AliasUrl"] + "/Tool_InportExecl.aspx" + "\" class=\"file\">Cập nhập dữ liệu bằng execl</a></li>";
            ltrInportData.Text = strMenuLeft;
        }
    }   
}
