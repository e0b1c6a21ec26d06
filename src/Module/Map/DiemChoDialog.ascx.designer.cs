public partial class Module_Map_DiemChoDialog {

    protected global::System.Web.UI.WebControls.DropDownList cboCho_VungKinhTe;

    protected global::System.Web.UI.WebControls.DropDownList cboCho_KhuVuc;

    protected global::System.Web.UI.WebControls.DropDownList cboCho_Tinh;

    protected global::System.Web.UI.WebControls.DropDownList cboCho_Hang;

    protected global::System.Web.UI.WebControls.DropDownList cboCho_LoaiHinh;

    protected global::System.Web.UI.WebControls.DropDownList cboCho_TinhChatXd;

    protected global::System.Web.UI.WebControls.DropDownList cboCho_ThoiGianHd;

    protected global::System.Web.UI.WebControls.DropDownList cboCho_PhamViHd;

    protected global::System.Web.UI.WebControls.DropDownList cboCho_DonViQl;

    protected global::System.Web.UI.WebControls.DropDownList cboCho_LanhDaoQuanLy_ChucVu;

    protected global::System.Web.UI.WebControls.DropDownList cboCho_DonViKhaiThac_MaDonVi;
}
