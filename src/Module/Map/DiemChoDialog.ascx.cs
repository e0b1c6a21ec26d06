/*
 * Fills the eleven drop-down lists of the market dialog control on first load. Page_Load calls one
 * loader per list. Each loader builds its source object, clears its list, adds an empty-valued
 * placeholder and appends the source's entries. The Module.DAO classes supply Text/Value pairs,
 * and ProvinceModel supplies name_vn/code_2004. The loaders share no state and touch only their
 * own list, so they can be reordered freely.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using Module.MODEL;

public partial class Module_Map_DiemChoDialog : System.Web.UI.UserControl
{
    protected void Page_Load(object sender, EventArgs e)
    {
        // A user control's IsPostBack reports the hosting page's state, so on any postback of that
        // page none of these loaders run and the user's selections are not reset.
        if (!IsPostBack)
        {
            VungKinhTe();
            KhuVuc();           
            HangCho();
            LoaiHinhCho();
            DonViKhaiThac();
            DonViQuanLy();
            TinhChatXayDung();
            ThoiGianHoatDong();
            PhamViHoatDong();
            LanhDaoQuanLy();
            Province();
        }
    }

    private void VungKinhTe()
    {
        Module.DAO.VungKinhTe VungKinhTe = new Module.DAO.VungKinhTe();
        // Clearing first means a repeated call replaces the list instead of appending a second
        // copy of every entry.
        cboCho_VungKinhTe.Items.Clear();
        // The placeholder's value is an empty string, so a form posted without a choice sends an
        // empty string for this list.
        cboCho_VungKinhTe.Items.Add(new ListItem("Lựa chọn",""));
        foreach (var item in VungKinhTe.GetAll())
        {
            cboCho_VungKinhTe.Items.Add(new ListItem(item.Text, item.Value));
        }
    }

    private void KhuVuc()
    {
        Module.DAO.KhuVuc KhuVuc = new Module.DAO.KhuVuc();
        cboCho_KhuVuc.Items.Clear();
        cboCho_KhuVuc.Items.Add(new ListItem("Lựa chọn", ""));
        foreach (var item in KhuVuc.GetAll())
        {
            cboCho_KhuVuc.Items.Add(new ListItem(item.Text, item.Value));
        }
    }

    private void HangCho()
    {
        Module.DAO.HangCho HangCho = new Module.DAO.HangCho();
        cboCho_Hang.Items.Clear();
        cboCho_Hang.Items.Add(new ListItem("Lựa chọn", ""));
        foreach (var item in HangCho.GetAll())
        {
            cboCho_Hang.Items.Add(new ListItem(item.Text, item.Value));
        }
    }

    private void LoaiHinhCho()
    {
        Module.DAO.LoaiHinhCho LoaiHinhCho = new Module.DAO.LoaiHinhCho();
        cboCho_LoaiHinh.Items.Clear();
        cboCho_LoaiHinh.Items.Add(new ListItem("Lựa chọn", ""));
        foreach (var item in LoaiHinhCho.GetAll())
        {
            cboCho_LoaiHinh.Items.Add(new ListItem(item.Text, item.Value));
        }
    }

    private void DonViQuanLy()
    {
        Module.DAO.DonViQuanLy DonViQuanLy = new Module.DAO.DonViQuanLy();
        cboCho_DonViQl.Items.Clear();
        cboCho_DonViQl.Items.Add(new ListItem("Lựa chọn", ""));
        foreach (var item in DonViQuanLy.GetAll())
        {
            cboCho_DonViQl.Items.Add(new ListItem(item.Text, item.Value));
        }
    }

    private void TinhChatXayDung()
    {
        Module.DAO.TinhChatXayDung TinhChatXayDung = new Module.DAO.TinhChatXayDung();
        cboCho_TinhChatXd.Items.Clear();
        cboCho_TinhChatXd.Items.Add(new ListItem("Lựa chọn", ""));
        foreach (var item in TinhChatXayDung.GetAll())
        {
            cboCho_TinhChatXd.Items.Add(new ListItem(item.Text, item.Value));
        }
    }

    private void ThoiGianHoatDong()
    {
        Module.DAO.ThoiGianHoatDong ThoiGianHoatDong = new Module.DAO.ThoiGianHoatDong();
        cboCho_ThoiGianHd.Items.Clear();
        cboCho_ThoiGianHd.Items.Add(new ListItem("Lựa chọn", ""));
        foreach (var item in ThoiGianHoatDong.GetAll())
        {
            cboCho_ThoiGianHd.Items.Add(new ListItem(item.Text, item.Value));
        }
    }

    private void PhamViHoatDong()
    {
        Module.DAO.PhamViHoatDong PhamViHoatDong = new Module.DAO.PhamViHoatDong();
        cboCho_PhamViHd.Items.Clear();
        cboCho_PhamViHd.Items.Add(new ListItem("Lựa chọn", ""));
        foreach (var item in PhamViHoatDong.GetAll())
        {
            cboCho_PhamViHd.Items.Add(new ListItem(item.Text, item.Value));
        }
    }

    private void DonViKhaiThac()
    {
        Module.DAO.DonViKhaiThac DonViKhaiThac = new Module.DAO.DonViKhaiThac();
        cboCho_DonViKhaiThac_MaDonVi.Items.Clear();
        cboCho_DonViKhaiThac_MaDonVi.Items.Add(new ListItem("Lựa chọn", ""));
        // Like the other DAO-backed loaders, this one keeps the source's order; the entry's Value
        // is what gets posted, and the Text is what the user sees.
        foreach (var item in DonViKhaiThac.GetAll())
        {
            cboCho_DonViKhaiThac_MaDonVi.Items.Add(new ListItem(item.Text, item.Value));
        }
    }

    private void LanhDaoQuanLy()
    {
        Module.DAO.LanhDaoQuanLy LanhDaoQuanLy = new Module.DAO.LanhDaoQuanLy();
        cboCho_LanhDaoQuanLy_ChucVu.Items.Clear();
        cboCho_LanhDaoQuanLy_ChucVu.Items.Add(new ListItem("Lựa chọn", ""));
        // Entries from LanhDaoQuanLy fill the ChucVu list using the same Text/Value mapping as the
        // other DAO sources.
        foreach (var item in LanhDaoQuanLy.GetAll())
        {
            cboCho_LanhDaoQuanLy_ChucVu.Items.Add(new ListItem(item.Text, item.Value));
        }
    }

    private void Province()
    {
        // Provinces come from ProvinceModel rather than a Module.DAO class, and their entries
        // expose name_vn and code_2004 instead of Text and Value.
        ProvinceModel prov = new ProvinceModel();
        cboCho_Tinh.Items.Clear();
        cboCho_Tinh.Items.Add(new ListItem("Lựa chọn", ""));
        foreach (var item in prov.GetAll())
        {
            // code_2004 is stored as the item value, so a chosen province is posted as that code,
            // not as its name.
            cboCho_Tinh.Items.Add(new ListItem(item.name_vn, item.code_2004));
        }
    }
}
