/*
 * Drives the market statistics form. First load fills six filter lists, each with an empty-valued
 * placeholder. Picking a province runs TinhChanged, which rebuilds the district list and, through
 * HuyenChanged, resets the commune list. Picking a district fills the communes. SubmitClick passes
 * the nine selected values, in a fixed order, to ThongTinChoModel.GetByReport and shows only the
 * number of markets returned.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web.UI.WebControls;
using Module.DAO;
using Module.MODEL;

public partial class ReportMain : System.Web.UI.Page
{
    protected void Page_Load(object sender, EventArgs e)
    {
        // The district and commune lists are not filled here; only the change handlers fill them.
        if (!IsPostBack)
        {
            HangCho();
            LoaiHinhCho();
            DonViQuanLy();
            ThoiGianHoatDong();
            PhamViHoatDong();
            Province();
        }
    }

    private void HangCho()
    {
        Module.DAO.HangCho m = new Module.DAO.HangCho();
        cboCho_Hang.Items.Clear();
        cboCho_Hang.Items.Add(new ListItem("Lựa chọn", ""));
        // Each entry's Text becomes the shown text and its Value the posted value, after the
        // placeholder.
        foreach (Item i in m.GetAll())
            cboCho_Hang.Items.Add(new ListItem(i.Text, i.Value));
    }

    private void LoaiHinhCho()
    {
        Module.DAO.LoaiHinhCho m = new Module.DAO.LoaiHinhCho();
        cboCho_LoaiHinh.Items.Clear();
        cboCho_LoaiHinh.Items.Add(new ListItem("Lựa chọn", ""));
        foreach (Item i in m.GetAll())
            cboCho_LoaiHinh.Items.Add(new ListItem(i.Text, i.Value));
    }

    private void DonViQuanLy()
    {
        Module.DAO.DonViQuanLy m = new Module.DAO.DonViQuanLy();
        cboCho_DonViQl.Items.Clear();
        cboCho_DonViQl.Items.Add(new ListItem("Lựa chọn", ""));
        foreach (Item i in m.GetAll())
            cboCho_DonViQl.Items.Add(new ListItem(i.Text, i.Value));
    }

    private void ThoiGianHoatDong()
    {
        Module.DAO.ThoiGianHoatDong m = new Module.DAO.ThoiGianHoatDong();
        cboCho_ThoiGianHd.Items.Clear();
        cboCho_ThoiGianHd.Items.Add(new ListItem("Lựa chọn", ""));
        foreach (Item i in m.GetAll())
            cboCho_ThoiGianHd.Items.Add(new ListItem(i.Text, i.Value));
    }

    private void PhamViHoatDong()
    {
        Module.DAO.PhamViHoatDong m = new Module.DAO.PhamViHoatDong();
        cboCho_PhamViHd.Items.Clear();
        cboCho_PhamViHd.Items.Add(new ListItem("Lựa chọn", ""));
        foreach (Item i in m.GetAll())
            cboCho_PhamViHd.Items.Add(new ListItem(i.Text, i.Value));
    }
    
    private void Province()
    {
        ProvinceModel m = new ProvinceModel();
        cboCho_Tinh.Items.Clear();
        cboCho_Tinh.Items.Add(new ListItem("Lựa chọn", ""));
        // Province entries use name_vn as text and code_2004 as value; TinhChanged passes that
        // code on to look up districts.
        foreach (province i in m.GetAll())
            cboCho_Tinh.Items.Add(new ListItem(i.name_vn, i.code_2004));
    }

    protected void SubmitClick(object sender, EventArgs e)
    {
        ThongTinChoModel mThongTinCho = new ThongTinChoModel();
        // Each filter goes in as its raw SelectedValue, and a list left at its placeholder
        // contributes an empty string; the argument order must match GetByReport's parameters.
        IEnumerable<Cho_ThongTin> dsThongTinCho = mThongTinCho.GetByReport(cboCho_Tinh.SelectedValue, cboCho_Huyen.SelectedValue, cboCho_Xa.SelectedValue, cboCho_Hang.SelectedValue, cboCho_LoaiHinh.SelectedValue, cboCho_ThoiGianHd.SelectedValue, cboCho_PhamViHd.SelectedValue, cboCho_DonViQl.SelectedValue, cboCho_QuyDinhVSATTP.SelectedValue);
        // Count() enumerates the whole result and only the total is shown; for example, 12
        // matching markets display as "12".
        ltrMessage.Text = dsThongTinCho.Count().ToString();
    }

    protected void CancelClick(object sender, EventArgs e)
    {
        
    }

    protected void XaChanged(object sender, EventArgs e)
    {

    }

    protected void HuyenChanged(object sender, EventArgs e)
    {
        // The commune list is rebuilt from scratch each time, so communes from a previously chosen
        // district never remain.
        cboCho_Xa.Items.Clear();
        cboCho_Xa.Items.Add(new ListItem("Lựa chọn", ""));
        // Only a real district code triggers a lookup; the placeholder's empty value leaves the
        // list with just the placeholder.
        if (!string.IsNullOrEmpty(cboCho_Huyen.SelectedValue))
        {
            CommuneModel m = new CommuneModel();
            // Communes are looked up by the district's code_2004, because that is the value the
            // district items carry.
            IEnumerable<commune> d = m.GetByDisId(cboCho_Huyen.SelectedValue);
            foreach (commune i in d)
                cboCho_Xa.Items.Add(new ListItem(i.name_vn, i.code_2004));
        }
    }
    
    protected void TinhChanged(object sender, EventArgs e)
    {
        cboCho_Huyen.Items.Clear();
        cboCho_Huyen.Items.Add(new ListItem("Lựa chọn", ""));
        if (!string.IsNullOrEmpty(cboCho_Tinh.SelectedValue))
        {
            DistrictModel m = new DistrictModel();
            // Districts are looked up by the province's code_2004, which is the value that
            // Province() stored on each item.
            IEnumerable<district> d = m.GetByProId(cboCho_Tinh.SelectedValue);
            foreach (district i in d)
                cboCho_Huyen.Items.Add(new ListItem(i.name_vn, i.code_2004));
        }
        // After the rebuild the district list has the placeholder selected, so its SelectedValue
        // is empty and this call leaves only the commune placeholder.
        HuyenChanged(null, null);
    }
}
