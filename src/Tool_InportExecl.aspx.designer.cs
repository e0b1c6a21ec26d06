public partial class Tool_InportExecl {

    protected global::System.Web.UI.HtmlControls.HtmlHead Head1;

    protected global::System.Web.UI.HtmlControls.HtmlForm form1;

    protected global::System.Web.UI.WebControls.Literal ltrMenu;

    protected global::Module_Tool_ToolLeftLayout ToolLeftLayout;

    protected global::System.Web.UI.WebControls.Literal ltrMessage;

    protected global::System.Web.UI.WebControls.FileUpload FileUpload1;

    protected global::System.Web.UI.WebControls.Button bt_submit;

    protected global::System.Web.UI.WebControls.Label total_sucess;

    protected global::System.Web.UI.WebControls.Label total_erro;

    protected global::System.Web.UI.WebControls.Label messager_input_sus;

    protected global::System.Web.UI.WebControls.Label messager_input_err;
}
