public partial class Export {

    protected global::System.Web.UI.HtmlControls.HtmlForm form1;

    protected global::System.Web.UI.WebControls.GridView grdThongTinCho;
}
