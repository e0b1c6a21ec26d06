public partial class Export {

    protected global::System.Web.UI.HtmlControls.HtmlForm form1;
}
