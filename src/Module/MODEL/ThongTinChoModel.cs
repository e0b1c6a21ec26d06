using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Reflection;
using Module.Common;
using Module.DAO;
using Npgsql;

namespace Module.MODEL
{
    /// <summary>
    /// Markets (table cho_thongtin, one column per Cho_ThongTin member) and their map points
    /// (table diem_cho).
    /// </summary>
    public class ThongTinChoModel
    {
        private static readonly PropertyInfo[] Columns = typeof(Cho_ThongTin).GetProperties().Where(p => p.Name != "ChoId").ToArray();

        private static Cho_ThongTin Read(NpgsqlDataReader reader)
        {
            Cho_ThongTin cho = new Cho_ThongTin { ChoId = (int)reader["choid"] };
            foreach (PropertyInfo p in Columns)
            {
                object value = reader[p.Name.ToLowerInvariant()];
                if (value != DBNull.Value)
                {
                    p.SetValue(cho, value);
                }
            }
            return cho;
        }

        /// <summary>
        /// Markets matching every given filter; a null or empty filter is no filter.
        /// </summary>
        public IEnumerable<Cho_ThongTin> GetByReport(string maTinh, string maHuyen, string maXa, string hang, string loaiHinh, string thoiGianHd, string phamVi, string donViQl, string quyDinhVsattp)
        {
            string[] columns = { "cho_tinh", "cho_huyen", "cho_xa", "cho_hang", "cho_loaihinh", "cho_thoigianhd", "cho_phamvihd", "cho_donviquanly", "cho_quydinhvsattp" };
            object[] filters = { maTinh, maHuyen, maXa, hang, loaiHinh, thoiGianHd, phamVi, donViQl, string.IsNullOrEmpty(quyDinhVsattp) ? null : (object)bool.Parse(quyDinhVsattp) };
            string sql = "SELECT * FROM cho_thongtin WHERE true";
            List<object> values = new List<object>();
            for (int i = 0; i < columns.Length; i++)
            {
                if (filters[i] != null && !"".Equals(filters[i]))
                {
                    sql += " AND " + columns[i] + " = @p" + values.Count;
                    values.Add(filters[i]);
                }
            }
            return Db.Query(sql + " ORDER BY choid", Read, values.ToArray());
        }

        public Cho_ThongTin GetByFid(int ogr_fid)
        {
            return Db.Query("SELECT * FROM cho_thongtin WHERE ogr_fid = @p0 ORDER BY choid", Read, ogr_fid).FirstOrDefault();
        }

        /// <summary>
        /// Inserts a new market, or updates one read by GetByFid; returns its ChoId, or -1 when it
        /// cannot be stored.
        /// </summary>
        public int Add(Cho_ThongTin cho)
        {
            List<object> values = Columns.Select(p => p.GetValue(cho)).ToList();
            string names = string.Join(", ", Columns.Select(p => p.Name.ToLowerInvariant()));
            string parameters = string.Join(", ", Columns.Select((p, i) => "@p" + i));
            string sql = "INSERT INTO cho_thongtin (" + names + ") VALUES (" + parameters + ") RETURNING choid";
            if (cho.ChoId != 0)
            {
                sql = "UPDATE cho_thongtin SET (" + names + ") = ROW(" + parameters + ") WHERE choid = @p" + values.Count + " RETURNING choid";
                values.Add(cho.ChoId);
            }
            try
            {
                cho.ChoId = (int)Db.Scalar(sql, values.ToArray());
                return cho.ChoId;
            }
            catch (NpgsqlException)
            {
                return -1;
            }
        }

        /// <summary>
        /// Adds the map point of an import sheet row (name in column 1, longitude and latitude in
        /// columns 12 and 13, stored as NULL when they are not numbers); returns its ogr_fid, or -1
        /// when it cannot be stored.
        /// </summary>
        public int AddCho(DataRow row)
        {
            ConverFromDatatable conver = new ConverFromDatatable();
            double? kinhDo = conver.convertDouble(row[12].ToString());
            double? viDo = conver.convertDouble(row[13].ToString());
            try
            {
                return (int)Db.Scalar("INSERT INTO diem_cho (ten, kinh_do, vi_do) VALUES (@p0, @p1, @p2) RETURNING ogr_fid", row[1].ToString(), kinhDo, viDo);
            }
            catch (NpgsqlException)
            {
                return -1;
            }
        }

        public void DeleteCho(int ogr_fid)
        {
            Db.Scalar("DELETE FROM diem_cho WHERE ogr_fid = @p0", ogr_fid);
        }
    }
}
