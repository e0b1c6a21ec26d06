public partial class Tool
{
    protected Module_Tool_ToolLeftLayout ToolLeftLayout;
    protected global::System.Web.UI.WebControls.Literal ltrMessage;
}
