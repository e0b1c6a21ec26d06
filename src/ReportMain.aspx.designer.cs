public partial class ReportMain
{
    protected Module_Report_ReportLeftLayout ReportLeftLayout;
    protected global::System.Web.UI.WebControls.Literal ltrMessage;
    protected global::System.Web.UI.WebControls.DropDownList cboCho_Tinh;
    protected global::System.Web.UI.WebControls.DropDownList cboCho_Huyen;
    protected global::System.Web.UI.WebControls.DropDownList cboCho_Xa;
    protected global::System.Web.UI.WebControls.DropDownList cboCho_Hang;
    protected global::System.Web.UI.WebControls.DropDownList cboCho_LoaiHinh;
    protected global::System.Web.UI.WebControls.DropDownList cboCho_ThoiGianHd;
    protected global::System.Web.UI.WebControls.DropDownList cboCho_PhamViHd;
    protected global::System.Web.UI.WebControls.DropDownList cboCho_DonViQl;
    protected global::System.Web.UI.WebControls.DropDownList cboCho_QuyDinhVSATTP;
}
