/*
 * Fills the search drop-down lists of the index page when it is first requested. Page_Load sets
 * the title and then calls six loaders. Each loader creates its data source, clears its list, adds
 * a placeholder item whose value is an empty string, and appends one item per entry. The
 * Module.DAO sources supply Text/Value pairs, and the province source supplies name_vn/code_2004.
 * The loaders share no state, so their order in Page_Load does not matter.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

public partial class Index : System.Web.UI.Page
{
    protected void Page_Load(object sender, EventArgs e)
    {
        // Guarding with IsPostBack keeps a postback from clearing and rebuilding the lists, which
        // would reset whatever the user had selected.
        if (!IsPostBack)
        {
            Page.Title = "Quản lý điểm chợ";
            Province();
            HangCho();
            LoaiHinhCho();
            DonViQuanLy();
            ThoiGianHoatDong();
            PhamViHoatDong();
        }
    }

    private void DonViQuanLy()
    {
        Module.DAO.DonViQuanLy DonViQuanLy = new Module.DAO.DonViQuanLy();
        cboCho_TimKiem_DonViQl.Items.Clear();
        // The placeholder goes in first so no real entry is preselected, and a list left untouched
        // reports an empty SelectedValue.
        cboCho_TimKiem_DonViQl.Items.Add(new ListItem("Lựa chọn", ""));
        foreach (var item in DonViQuanLy.GetAll())
        {
            cboCho_TimKiem_DonViQl.Items.Add(new ListItem(item.Text, item.Value));
        }
    }

    private void ThoiGianHoatDong()
    {
        Module.DAO.ThoiGianHoatDong ThoiGianHoatDong = new Module.DAO.ThoiGianHoatDong();
        cboCho_TimKiem_ThoiGianHd.Items.Clear();
        cboCho_TimKiem_ThoiGianHd.Items.Add(new ListItem("Lựa chọn", ""));
        foreach (var item in ThoiGianHoatDong.GetAll())
        {
            cboCho_TimKiem_ThoiGianHd.Items.Add(new ListItem(item.Text, item.Value));
        }
    }

    private void PhamViHoatDong()
    {
        Module.DAO.PhamViHoatDong PhamViHoatDong = new Module.DAO.PhamViHoatDong();
        cboCho_TimKiem_PhamViHd.Items.Clear();
        cboCho_TimKiem_PhamViHd.Items.Add(new ListItem("Lựa chọn", ""));
        foreach (var item in PhamViHoatDong.GetAll())
        {
            cboCho_TimKiem_PhamViHd.Items.Add(new ListItem(item.Text, item.Value));
        }
    }

    /// <summary>
    /// Load Tinh / Thành phố
    /// </summary>
    private void Province()
    {
        Module.MODEL.ProvinceModel model = new Module.MODEL.ProvinceModel();
        cboCho_TimKiem_Tinh.Items.Clear();
        cboCho_TimKiem_Tinh.Items.Add(new ListItem("Lựa chọn", ""));
        foreach (var item in model.GetAll())
        {
            // Province items differ from the DAO lists: name_vn is shown and code_2004 is the
            // posted value.
            cboCho_TimKiem_Tinh.Items.Add(new ListItem(item.name_vn, item.code_2004));
        }
    }

    private void HangCho()
    {
        Module.DAO.HangCho hangcho = new Module.DAO.HangCho();
        cboCho_TimKiem_Hang.Items.Clear();
        cboCho_TimKiem_Hang.Items.Add(new ListItem("Lựa chọn", ""));
        foreach (var item in hangcho.GetAll())
        {
            cboCho_TimKiem_Hang.Items.Add(new ListItem(item.Text, item.Value));
        }
    }

    private void LoaiHinhCho()
    {
        Module.DAO.LoaiHinhCho loaihinhcho = new Module.DAO.LoaiHinhCho();
        cboCho_TimKiem_LoaiHinh.Items.Clear();
        cboCho_TimKiem_LoaiHinh.Items.Add(new ListItem("Lựa chọn",""));
        foreach (var item in loaihinhcho.GetAll())
        {
            cboCho_TimKiem_LoaiHinh.Items.Add(new ListItem(item.Text, item.Value));
        }
    }
}
