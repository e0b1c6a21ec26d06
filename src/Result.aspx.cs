/*
 * Shows the detailed market list for a report query. On every request, postback or not, Page_Load
 * reads nine filters from the query string. It runs GetByReport with them in the same order the
 * report form's SubmitClick uses. The records are then turned into ThongTinChoChiTiet rows and
 * bound to grdThongTinCho.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using Module.MODEL;
using Module.DAO;

public partial class Export : System.Web.UI.Page
{

    protected void Page_Load(object sender, EventArgs e)
    {
        // A parameter missing from the URL arrives as null, not as the empty string a placeholder
        // selection on the report form would give.
        string maTinh = Request.QueryString["maTinh"];
        string maHuyen = Request.QueryString["maHuyen"];
        string maXa = Request.QueryString["maXa"];
        string hang = Request.QueryString["hang"];
        string loaiHinh = Request.QueryString["loaiHinh"];
        string thoiGianHd = Request.QueryString["thoiGianHd"];
        string phamVi = Request.QueryString["phamVi"];
        string donViQl = Request.QueryString["donViQl"];
        string quyDinhVsattp = Request.QueryString["quyDinhVsattp"];


        ThongTinChoModel market = new ThongTinChoModel();
        // Arguments are positional, so each query value must stay in the slot matching
        // GetByReport's parameter order.
        IEnumerable<Cho_ThongTin> listMarket = market.GetByReport(maTinh, maHuyen, maXa,
                                                                hang,
                                                                loaiHinh,
                                                                thoiGianHd,
                                                                phamVi,
                                                                donViQl,
                                                                quyDinhVsattp);

        // Turns the market records into detail rows, shown in the grid.
        ThongTinChoChiTiet rpMarket = new ThongTinChoChiTiet();
        IEnumerable<ThongTinChoChiTiet> listItemExport = rpMarket.GetThongTinChoChiTiet(listMarket);
        grdThongTinCho.DataSource = listItemExport;
        // The grid shows the rows only after DataBind; setting DataSource alone renders nothing.
        grdThongTinCho.DataBind();
    }
}
