/*
 * Imports market records from an uploaded spreadsheet. bt_submit_Click checks the extension, saves
 * the file under a timestamped name in the configured folder, and passes the path to
 * Import_To_Grid. Import_To_Grid chooses an OLE DB connection string by extension, reads the first
 * sheet into a DataTable and hands it to InsertExcelToDB. InsertExcelToDB skips the first six
 * rows, filters each remaining row and stores it through insertMarket, counting successes and
 * failures. insertMarket writes a base record with AddCho and then the detail record, deleting the
 * base record if the second write fails.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using TramBTS.Common;
using System.Configuration;
using System.Data.OleDb;
using System.Data;
using Module.MODEL;
using System.IO;
using Module.Common;
using Module.DAO;

public partial class Tool_InportExecl : System.Web.UI.Page
{

    protected void Page_Load(object sender, EventArgs e)
    {
        // The menu is built only on the first request, in the same way the master page builds it.
        if (!IsPostBack)
        {
            Load load = new Load();
            string path = Request.Url.AbsolutePath;
            ltrMenu.Text = load.LoadMenu(path);
        }
    }

    protected void bt_submit_Click(object sender, EventArgs e)
    {
        // Both message labels are hidden first, so a message left from an earlier upload cannot
        // appear beside this attempt's result.
        messager_input_sus.Visible = false;
        messager_input_err.Visible = false;

        if (FileUpload1.HasFile)
        {
            // The timestamp prefix (24-hour clock) keeps two uploads of the same file name apart.
            string fileName = DateTime.Now.ToString("yyyyMMddHHmmss") + "_" + Path.GetFileName(FileUpload1.PostedFile.FileName);
            // Lower-casing lets ".XLS" or ".Xlsx" pass the check below, and the same lower-case
            // value later selects the connection string.
            string extension = Path.GetExtension(FileUpload1.PostedFile.FileName).ToLowerInvariant();
            if (extension != ".xls" && extension != ".xlsx")
            {
                messager_input_err.Text = "Import file không đúng định dạng";
                messager_input_err.Visible = true;
                // Returning here means a file with any other extension is never written to disk.
                return;
            }
            string folder = ConfigurationManager.AppSettings["FolderPathImportFile"];
            // The folder setting is joined to the file name without a separator, so it needs a
            // trailing slash; Server.MapPath then turns that virtual path into a disk path.
            string filePath = Server.MapPath(folder + fileName);
            // The file is saved before reading because the connection string is given the file's
            // disk path, not the upload stream.
            FileUpload1.SaveAs(filePath);
            Import_To_Grid(filePath, extension);
        }
        else
        {
            messager_input_err.Text = "Bạn chưa import file excel";
            messager_input_err.Visible = true;
        }
    }

    /// <summary>
    /// Import file excel to datatable
    /// </summary>
    /// <param name="FilePath"></param>
    /// <param name="Extension"></param>
    private void Import_To_Grid(string FilePath, string Extension)
    {
        // conStr stays empty for any extension other than the two handled cases, and the check
        // below reports that as a format error.
        string conStr = "";
        switch (Extension)
        {
            case ".xls": //Excel 97-03
                conStr = ConfigurationManager.ConnectionStrings["Excel03ConString"].ConnectionString;
                break;
            case ".xlsx": //Excel 07
                conStr = ConfigurationManager.ConnectionStrings["Excel07ConString"].ConnectionString;
                break;
        }

        if (string.IsNullOrEmpty(conStr))
        {
            messager_input_err.Text = "Import file không đúng định dạng";
            messager_input_err.Visible = true;
        }
        else
        {
            //Get the name of First Sheet
            conStr = String.Format(conStr, FilePath, "YES");
            // At this point the connection string holds the saved path in place of {0} and "YES"
            // in place of {1}.
            OleDbConnection con = new OleDbConnection(conStr);
            OleDbCommand cmd = new OleDbCommand();
            OleDbDataAdapter oda = new OleDbDataAdapter();
            DataTable dt = new DataTable();
            cmd.Connection = con;
            try
            {
                con.Open();
                // The Tables schema lists the workbook's sheets, and row 0's TABLE_NAME is taken
                // as the sheet to read. If the schema has no rows, Rows[0] throws, and the finally
                // block still closes the connection.
                DataTable dtExcelSchema = con.GetOleDbSchemaTable(OleDbSchemaGuid.Tables, null);
                string sheetName = dtExcelSchema.Rows[0]["TABLE_NAME"].ToString();
                con.Close();

                //Read Data from First Sheet
                con.Open();
                // Brackets quote the sheet name, so names with spaces or punctuation still form a
                // valid table reference.
                cmd.CommandText = "SELECT * From [" + sheetName + "]";
                oda.SelectCommand = cmd;
                // Because the connection is already open, Fill leaves it open, and the finally
                // block is what closes it.
                oda.Fill(dt);
            }
            finally
            {
                con.Close();
            }
            // Reached only when reading succeeded; an exception above skips the database insert
            // entirely.
            InsertExcelToDB(dt);
        }
    }

    private void InsertExcelToDB(DataTable dt)
    {
        ConverFromDatatable converMarket = new ConverFromDatatable();
        int total_sus = 0;
        int total_err = 0;
        // The report template holds header rows, so 5 or fewer data rows means the file has no
        // records.
        if (dt.Rows.Count <= 5)
        {
            // The method goes on after this message. The loop below imports nothing for such a
            // table, and the final else-if does not replace this message.
            messager_input_err.Text = "File import không có dữ liệu";
            messager_input_err.Visible = true;
        }

        for (int i = 0; i < dt.Rows.Count; i++)
        {
            // Indices 0 to 5 are skipped, so the first imported row is index 6; for example, a
            // 10-row table processes rows 6 to 9, and total_sus plus total_err equals 4.
            if (i > 5)
            {
                // Because && binds tighter than ||, a row is accepted when columns 12 and 13 are
                // both numeric, or when column 7 is not empty; it counts as a success once
                // insertMarket has stored it.
                if ((converMarket.isNotNullAndNumber(dt.Rows[i][12].ToString()) && converMarket.isNotNullAndNumber(dt.Rows[i][13].ToString()) || !string.IsNullOrEmpty(dt.Rows[i][7].ToString())) && insertMarket(dt.Rows[i]))
                {
                    //insert success
                    total_sus++;
                }
                else
                {                
                    // Rows that fail the column check and rows that insertMarket rejects both land
                    // here; short-circuiting means the former never reach the database.
                    total_err++;
                }
            }            
        }

        // The totals are written even when both are 0, so after any sheet is read the labels show
        // that sheet's counts.
        total_sucess.Text = total_sus.ToString();
        total_erro.Text = total_err.ToString();

        // One stored row is enough for the success message even if others failed; the error count
        // label shows how many did.
        if (total_sus > 0)
        {
            messager_input_sus.Text = "Import dữ liệu thành công";
            messager_input_sus.Visible = true;
        }
        else if (dt.Rows.Count > 5)
        {
            // Reached only when the sheet had rows past the skipped ones but none of them was
            // stored.
            messager_input_err.Text = "Không import được dữ liệu";
            messager_input_err.Visible = true;
        }
    }

    /// <summary>
    /// Stores one sheet row in two steps. AddCho runs first and returns an id, with -1 meaning
    /// failure. That id is then stored as ogr_fid on the detail record. Returns whether both
    /// records were stored.
    /// </summary>
    private bool insertMarket(DataRow row)
    {        
        ThongTinChoModel model = new ThongTinChoModel();
        ConverFromDatatable converMarket = new ConverFromDatatable();
        int id_cho_ogr = model.AddCho(row);
        if (id_cho_ogr != -1)
        {
            // Fields are read from fixed column positions, so inserting or removing a column in
            // the sheet shifts every later field. The get helpers receive the whole row and pick
            // their own columns.
            int id_cho = model.Add(new Module.DAO.Cho_ThongTin()
            {
                Cho_Ten = row[1].ToString(),
                Cho_VungKinhTe = row[2].ToString(),
                Cho_KhuVuc = converMarket.getKhuVuc(row),
                Cho_Tinh = row[5].ToString(),
                Cho_Huyen = row[6].ToString(),
                Cho_Xa = row[7].ToString(),
                Cho_Duong = row[8].ToString(),
                Cho_DienThoai = row[9].ToString(),
                Cho_Fax = row[10].ToString(),
                Cho_Email = row[11].ToString(),
                Cho_ToaDo = row[12].ToString(),
                Cho_Hang = converMarket.getHangCho(row),
                Cho_LoaiHinh = converMarket.getLoaiHinh(row),
                Cho_DonViQuanLy = converMarket.getDonViQuanLy(row),
                Cho_TinhChatXd = converMarket.getTinhChatXayDung(row),
                Cho_ThoiGianHd = converMarket.getThoiGianHoatDong(row),

                Cho_DienTich_SuDung_CoMaiChe = converMarket.convertDouble(row[34].ToString()),
                Cho_DienTich_SuDung_KhongCoMaiChe = converMarket.convertDouble(row[35].ToString()),
                Cho_DienTich_MoRong = converMarket.convertDouble(row[36].ToString()),
                Cho_KiOt_CoMaiChe = converMarket.convertInt(row[37].ToString()),
                Cho_KiOt_KhongCoMaiChe = converMarket.convertInt(row[38].ToString()),
                Cho_SoHoKd_CoMaiChe = converMarket.convertInt(row[39].ToString()),
                Cho_SoHoKd_KhongCoMaiChe = converMarket.convertInt(row[40].ToString()),
                Cho_NamHoatDong = converMarket.convertIntNotNull(row[41].ToString()),
                Cho_NamCaiTao = converMarket.convertInt(row[42].ToString()),
                Cho_DienTichBinhQuan = converMarket.convertDouble(row[43].ToString()),
                Cho_CongTrinh_KhuVeSinh = converMarket.convertBool(row[44].ToString()),
                Cho_CongTrinh_ThuGomXl = converMarket.convertBool(row[45].ToString()),
                Cho_CongTrinh_BaiDeXe = converMarket.convertBool(row[46].ToString()),
                Cho_CongTrinh_PhuongAnPCCC = converMarket.convertBool(row[47].ToString()),
                Cho_CongTrinh_NguonNuocSach = converMarket.convertBool(row[48].ToString()),
                Cho_QuyDinhVSATTP = converMarket.convertBool(row[49].ToString()),
                Cho_TongVon_XdBanDau = converMarket.convertDecimal(row[51].ToString()),
                Cho_TongVon_NangCapSuaChua = converMarket.convertDecimal(row[52].ToString()),
                Cho_PhamViHd = converMarket.getPhamViHoatDong(row),

                Cho_MatHangChuYeu = "",
                Cho_MatHangChuYeu_TongHop = converMarket.convertBool(row[58].ToString()),
                Cho_MatHangChuYeu_NongSanTp = converMarket.convertBool(row[59].ToString()),
                Cho_MatHangChuYeu_ThuyHaiSan = converMarket.convertBool(row[60].ToString()),
                Cho_MatHangChuYeu_MayMac = converMarket.convertBool(row[61].ToString()),
                Cho_MatHangChuYeu_DienMay = converMarket.convertBool(row[62].ToString()),
                Cho_MatHangChuYeu_Khac = converMarket.convertBool(row[63].ToString()),

                Cho_DichVuHoTro_BocXep = converMarket.convertBool(row[64].ToString()),
                Cho_DichVuHoTro_ChoThueKho = converMarket.convertBool(row[65].ToString()),
                Cho_DichVuHoTro_TaiChinh = converMarket.convertBool(row[66].ToString()),
                Cho_DichVuHoTro_ThongTin = converMarket.convertBool(row[67].ToString()),
                Cho_DichVuHoTro_DoLuongKtra = converMarket.convertBool(row[68].ToString()),
                Cho_DichVuHoTro_Khac = converMarket.convertBool(row[69].ToString()),

                Cho_LanhDaoQuanLy_HoTen = row[70].ToString(),
                Cho_LanhDaoQuanLy_ChucVu = row[71].ToString(),

                Cho_DonViKhaiThac_MaDonVi = converMarket.getDonViKhaiThac(row),
                Cho_DonViKhaiThac_TenDonVi = row[78].ToString(),
                Cho_DonViKhaiThac_TenLanhDao = row[79].ToString(),
                Cho_DonViKhaiThac_DiaChi = row[80].ToString(),

                Cho_TongSoCanBo_SauDh = converMarket.convertInt(row[81].ToString()),
                Cho_TongSoCanBo_Dh = converMarket.convertInt(row[82].ToString()),
                Cho_TongSoCanBo_Cd = converMarket.convertInt(row[83].ToString()),
                Cho_TongSoCanBo_Tc = converMarket.convertInt(row[84].ToString()),
                Cho_TongSoCanBo_Pt = converMarket.convertInt(row[85].ToString()),
                ogr_fid = id_cho_ogr
            });

            // When the detail record cannot be added, the record created by AddCho is deleted by its id.
            if (id_cho == -1)
            {
                model.DeleteCho(id_cho_ogr);
            }
            return id_cho != -1;
        }       
        return false;
    }   
}
