public partial class Index {

    protected global::System.Web.UI.WebControls.DropDownList cboCho_TimKiem_Hang;

    protected global::System.Web.UI.WebControls.DropDownList cboCho_TimKiem_LoaiHinh;

    protected global::System.Web.UI.WebControls.DropDownList cboCho_TimKiem_ThoiGianHd;

    protected global::System.Web.UI.WebControls.DropDownList cboCho_TimKiem_PhamViHd;

    protected global::System.Web.UI.WebControls.DropDownList cboCho_TimKiem_DonViQl;

    protected global::System.Web.UI.WebControls.DropDownList cboCho_TimKiem_QuyDinhVSATTP;

    protected global::System.Web.UI.WebControls.DropDownList cboCho_TimKiem_Tinh;

    protected global::Module_Map_DiemChoDialog DiemChoDialog;
}
