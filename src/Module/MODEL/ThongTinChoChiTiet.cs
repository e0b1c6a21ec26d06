/*
 * Builds display rows for a list of markets. Each one is a copy of the market plus a name for each
 * of its codes. The lookup lists and the provinces are loaded once per call, before the loop.
 * Districts and communes are loaded only for the parent codes that occur, and each set is cached
 * by that code for the rest of the call. A code with no matching item gets "" as its name.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Module.DAO;

namespace Module.MODEL
{
    /// <summary>
    /// A market with the display names of its codes, looked up from the lookup lists and the
    /// provinces, districts and communes.
    /// </summary>
    public class ThongTinChoChiTiet : Cho_ThongTin
    {
        public string Cho_VungKinhTe_Ten { get; set; }
        public string Cho_khuVuc_Ten { get; set; }
        public string Cho_Tinh_Ten { get; set; }
        public string Cho_Huyen_Ten { get; set; }
        public string Cho_Xa_Ten { get; set; }
        public string Cho_Hang_Ten { get; set; }
        public string Cho_LoaiHinh_Ten { get; set; }
        public string Cho_TinhChatXd_Ten { get; set; }
        public string Cho_ThoiGianHd_Ten { get; set; }
        public string Cho_PhamViHd_Ten { get; set; }
        public string Cho_DonViQuanLy_Ten { get; set; }
        public string Cho_LanhDaoQuanLy_Ten { get; set; }
        public string Cho_DonViKhaiThac_Ten { get; set; }

        private static string Ten(IEnumerable<Item> items, string value)
        {
            // Exact match on Value, and the first match wins. A null or unknown code finds nothing
            // and yields "".
            Item item = items.FirstOrDefault(i => i.Value == value);
            return item == null ? "" : item.Text;
        }

        /// <summary>
        /// The items under one code, loaded once per code for the whole call.
        /// </summary>
        private static List<Item> Under(Dictionary<string, List<Item>> loaded, string code, Func<string, IEnumerable<Item>> load)
        {
            List<Item> items;
            // A null code is stored under "" because Dictionary refuses null keys. Its load(null)
            // returns no rows, since the SQL compares with NULL.
            if (!loaded.TryGetValue(code ?? "", out items))
            {
                // ToList runs the query now, so later markets with the same code reuse the list
                // without another query.
                items = load(code).ToList();
                loaded[code ?? ""] = items;
            }
            return items;
        }

        /// <summary>
        /// One detail row per market, in order.
        /// </summary>
        public IEnumerable<ThongTinChoChiTiet> GetThongTinChoChiTiet(IEnumerable<Cho_ThongTin> markets)
        {
            // Eleven queries run on every call, whatever the number of markets, including none.
            List<Item> vungKinhTe = new VungKinhTe().GetAll().ToList();
            List<Item> khuVuc = new KhuVuc().GetAll().ToList();
            List<Item> hang = new HangCho().GetAll().ToList();
            List<Item> loaiHinh = new LoaiHinhCho().GetAll().ToList();
            List<Item> tinhChatXd = new TinhChatXayDung().GetAll().ToList();
            List<Item> thoiGianHd = new ThoiGianHoatDong().GetAll().ToList();
            List<Item> phamViHd = new PhamViHoatDong().GetAll().ToList();
            List<Item> donViQuanLy = new DonViQuanLy().GetAll().ToList();
            List<Item> lanhDaoQuanLy = new LanhDaoQuanLy().GetAll().ToList();
            List<Item> donViKhaiThac = new DonViKhaiThac().GetAll().ToList();
            List<Item> tinh = new ProvinceModel().GetAll().Select(p => new Item { Value = p.code_2004, Text = p.name_vn }).ToList();

            // Caches live only for this call. With three markets in province "01", the districts
            // of "01" are queried once.
            Dictionary<string, List<Item>> huyen = new Dictionary<string, List<Item>>();
            Dictionary<string, List<Item>> xa = new Dictionary<string, List<Item>>();

            List<ThongTinChoChiTiet> list = new List<ThongTinChoChiTiet>();
            foreach (Cho_ThongTin cho in markets)
            {
                ThongTinChoChiTiet chiTiet = new ThongTinChoChiTiet();
                // Copies every public property of the base type, so any property added to
                // Cho_ThongTin is carried over without change here.
                foreach (PropertyInfo p in typeof(Cho_ThongTin).GetProperties())
                {
                    p.SetValue(chiTiet, p.GetValue(cho));
                }
                chiTiet.Cho_VungKinhTe_Ten = Ten(vungKinhTe, cho.Cho_VungKinhTe);
                chiTiet.Cho_khuVuc_Ten = Ten(khuVuc, cho.Cho_KhuVuc);
                chiTiet.Cho_Tinh_Ten = Ten(tinh, cho.Cho_Tinh);
                chiTiet.Cho_Huyen_Ten = Ten(Under(huyen, cho.Cho_Tinh, code => new DistrictModel().GetByProId(code).Select(d => new Item { Value = d.code_2004, Text = d.name_vn })), cho.Cho_Huyen);
                // Communes are cached by district code alone, so each market's commune is looked
                // up among the communes of its own district.
                chiTiet.Cho_Xa_Ten = Ten(Under(xa, cho.Cho_Huyen, code => new CommuneModel().GetByDisId(code).Select(c => new Item { Value = c.code_2004, Text = c.name_vn })), cho.Cho_Xa);
                chiTiet.Cho_Hang_Ten = Ten(hang, cho.Cho_Hang);
                chiTiet.Cho_LoaiHinh_Ten = Ten(loaiHinh, cho.Cho_LoaiHinh);
                chiTiet.Cho_TinhChatXd_Ten = Ten(tinhChatXd, cho.Cho_TinhChatXd);
                chiTiet.Cho_ThoiGianHd_Ten = Ten(thoiGianHd, cho.Cho_ThoiGianHd);
                chiTiet.Cho_PhamViHd_Ten = Ten(phamViHd, cho.Cho_PhamViHd);
                chiTiet.Cho_DonViQuanLy_Ten = Ten(donViQuanLy, cho.Cho_DonViQuanLy);
                // The name comes from the position field, which holds the LanhDaoQuanLy code.
                chiTiet.Cho_LanhDaoQuanLy_Ten = Ten(lanhDaoQuanLy, cho.Cho_LanhDaoQuanLy_ChucVu);
                chiTiet.Cho_DonViKhaiThac_Ten = Ten(donViKhaiThac, cho.Cho_DonViKhaiThac_MaDonVi);
                list.Add(chiTiet);
            }
            // Returned as a full list in the order of the markets given.
            return list;
        }
    }
}
