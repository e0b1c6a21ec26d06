public partial class Module_Tool_ToolLeftLayout {

    protected global::System.Web.UI.WebControls.Literal ltrMenuLeft;

    protected global::System.Web.UI.WebControls.Literal ltrInportData;
}
