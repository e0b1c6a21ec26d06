public partial class Tool_User
{
    protected Module_Tool_ToolLeftLayout ToolLeftLayout;
    protected global::System.Web.UI.WebControls.Literal ltrMessage;
}
