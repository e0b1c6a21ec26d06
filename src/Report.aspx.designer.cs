public partial class Report {

    protected global::Module_Report_ReportLeftLayout ReportLeftLayout;

    protected global::System.Web.UI.WebControls.Literal ltrMessage;
}
