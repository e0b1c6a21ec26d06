/*
 * Reads the menu and the province, district and commune tables into the classes of DiaGioi. Each
 * district and commune list is filtered by its parent's code, so ThongTinChoChiTiet can name a
 * market's district and commune from its province and district codes. Every list is ordered, and
 * each call runs one query.
 */
using System.Collections.Generic;
using Module.DAO;

namespace Module.MODEL
{
    public class MenuModel
    {
        public IEnumerable<Menu> GetAll()
        {
            return Db.Query("SELECT url, menu_name FROM menu ORDER BY thu_tu",
                r => new Menu { Url = r.GetString(0), MenuName = r.GetString(1) });
        }
    }

    public class ProvinceModel
    {
        public IEnumerable<province> GetAll()
        {
            return Db.Query("SELECT code_2004, name_vn FROM tinh ORDER BY code_2004",
                r => new province { code_2004 = r.GetString(0), name_vn = r.GetString(1) });
        }
    }

    public class DistrictModel
    {
        public IEnumerable<district> GetByProId(string code2004)
        {
            // Only the districts whose tinh_code_2004 equals the code. A null code matches no
            // rows, since a comparison with NULL is never true.
            return Db.Query("SELECT code_2004, name_vn FROM huyen WHERE tinh_code_2004 = @p0 ORDER BY code_2004",
                r => new district { code_2004 = r.GetString(0), name_vn = r.GetString(1) }, code2004);
        }
    }

    public class CommuneModel
    {
        public IEnumerable<commune> GetByDisId(string code2004)
        {
            // Filtered by the district's code, so communes with the same code under other
            // districts are not included.
            return Db.Query("SELECT code_2004, name_vn FROM xa WHERE huyen_code_2004 = @p0 ORDER BY code_2004",
                r => new commune { code_2004 = r.GetString(0), name_vn = r.GetString(1) }, code2004);
        }
    }
}
