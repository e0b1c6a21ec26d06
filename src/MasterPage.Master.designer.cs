public partial class MasterPage {

    protected global::System.Web.UI.HtmlControls.HtmlHead Head1;

    protected global::System.Web.UI.WebControls.ContentPlaceHolder head;

    protected global::System.Web.UI.HtmlControls.HtmlForm form1;

    protected global::System.Web.UI.WebControls.Literal ltrMenu;

    protected global::System.Web.UI.WebControls.ContentPlaceHolder ContentPlaceHolder;
}
