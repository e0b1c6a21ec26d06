/*
 * Reads lookup lists from danh_muc. Each subclass selects its own list, because GetAll filters on
 * the running class's name.
 */
using System.Collections.Generic;

namespace Module.DAO
{
    public class Item
    {
        public string Text { get; set; }
        public string Value { get; set; }
    }

    /// <summary>
    /// A lookup list of the table danh_muc; the list is named by the class's own name.
    /// </summary>
    public abstract class DanhMuc
    {
        public IEnumerable<Item> GetAll()
        {
            // loai is GetType().Name, so new KhuVuc().GetAll() reads the rows whose loai is
            // "KhuVuc". Renaming a subclass changes which list it reads. Items come back ordered
            // by ma as text.
            return Db.Query("SELECT ma, ten FROM danh_muc WHERE loai = @p0 ORDER BY ma",
                r => new Item { Value = r.GetString(0), Text = r.GetString(1) }, GetType().Name);
        }
    }

    public class VungKinhTe : DanhMuc { }
    public class KhuVuc : DanhMuc { }
    public class HangCho : DanhMuc { }
    public class LoaiHinhCho : DanhMuc { }
    public class DonViQuanLy : DanhMuc { }
    public class TinhChatXayDung : DanhMuc { }
    public class ThoiGianHoatDong : DanhMuc { }
    public class PhamViHoatDong : DanhMuc { }
    public class LanhDaoQuanLy : DanhMuc { }
    public class DonViKhaiThac : DanhMuc { }
}
