/*
 * Gives the other classes two ways to run SQL on the PostgreSQL database: Query maps every result
 * row, and Scalar returns a single value. Each call opens its own connection and closes it before
 * returning.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using Npgsql;

namespace Module.DAO
{
    /// <summary>
    /// Runs parameterised SQL on the site's PostgreSQL database (connection string "QLC" in
    /// web.config); the values are bound in order as @p0, @p1, ...
    /// </summary>
    public static class Db
    {
        private static NpgsqlCommand Command(NpgsqlConnection con, string sql, object[] values)
        {
            NpgsqlCommand cmd = new NpgsqlCommand(sql, con);
            for (int i = 0; i < values.Length; i++)
            {
                // "p" + i matches the "@p" + i the callers write in their SQL. A null value is
                // bound as DBNull, so it is stored as SQL NULL.
                cmd.Parameters.AddWithValue("p" + i, values[i] ?? DBNull.Value);
            }
            return cmd;
        }

        private static NpgsqlConnection Open()
        {
            NpgsqlConnection con = new NpgsqlConnection(ConfigurationManager.ConnectionStrings["QLC"].ConnectionString);
            con.Open();
            return con;
        }

        public static List<T> Query<T>(string sql, Func<NpgsqlDataReader, T> map, params object[] values)
        {
            List<T> list = new List<T>();
            using (NpgsqlConnection con = Open())
            using (NpgsqlDataReader reader = Command(con, sql, values).ExecuteReader())
            {
                while (reader.Read())
                {
                    // map runs while the reader sits on the current row, so it must read that
                    // row's columns before returning.
                    list.Add(map(reader));
                }
            }
            return list;
        }

        public static object Scalar(string sql, params object[] values)
        {
            using (NpgsqlConnection con = Open())
            {
                // Returns the first column of the first row, or null when the statement returns no
                // rows. A DELETE returns null here.
                return Command(con, sql, values).ExecuteScalar();
            }
        }
    }
}
