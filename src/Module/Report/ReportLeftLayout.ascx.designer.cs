public partial class Module_Report_ReportLeftLayout {

    protected global::System.Web.UI.WebControls.Literal ltrMenuLeft;

    protected global::System.Web.UI.WebControls.Literal ltrRequestData;
}
