// Stand-in for the Excel OLE DB providers (Windows components; Mono's System.Data.OleDb throws
// NotImplementedException, even from its finalizer). Compiled into the site, these types take the
// place of Mono's for the members Tool_InportExecl.Import_To_Grid calls: the workbook named by
// Data Source is read through ExcelDataReader (.xls and .xlsx); HDR=YES makes the first sheet row
// the column names.
using System.Collections.Generic;
using System.Data.Common;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using ExcelDataReader;

namespace System.Data.OleDb
{
    public static class OleDbSchemaGuid
    {
        /// <summary>
        /// Asks GetOleDbSchemaTable for the workbook's sheets.
        /// </summary>
        public static readonly Guid Tables = Guid.NewGuid();
    }

    public class OleDbConnection
    {
        private readonly string _path;
        private readonly bool _hdr;

        /// <summary>
        /// The workbook's sheets while the connection is open, in workbook order, each row as read.
        /// </summary>
        internal List<DataTable> Sheets { get; private set; }

        public OleDbConnection(string connectionString)
        {
            DbConnectionStringBuilder builder = new DbConnectionStringBuilder { ConnectionString = connectionString };
            _path = (string)builder["Data Source"];
            _hdr = Regex.IsMatch((string)builder["Extended Properties"], @"HDR\s*=\s*YES", RegexOptions.IgnoreCase);
        }

        public void Open()
        {
            Sheets = new List<DataTable>();
            using (FileStream stream = File.OpenRead(_path))
            using (IExcelDataReader reader = ExcelReaderFactory.CreateReader(stream))
            {
                do
                {
                    DataTable sheet = new DataTable(reader.Name);
                    for (int i = 0; i < reader.FieldCount; i++)
                    {
                        sheet.Columns.Add();
                    }
                    while (reader.Read())
                    {
                        DataRow row = sheet.Rows.Add();
                        for (int i = 0; i < reader.FieldCount; i++)
                        {
                            row[i] = reader.GetValue(i) ?? DBNull.Value;
                        }
                    }
                    Sheets.Add(sheet);
                } while (reader.NextResult());
            }
        }

        public void Close()
        {
            Sheets = null;
        }

        /// <summary>
        /// For OleDbSchemaGuid.Tables: the sheets as "Name$" in a TABLE_NAME column.
        /// </summary>
        public DataTable GetOleDbSchemaTable(Guid schema, object[] restrictions)
        {
            if (schema != OleDbSchemaGuid.Tables)
            {
                throw new NotSupportedException("Only OleDbSchemaGuid.Tables is served.");
            }
            DataTable tables = new DataTable();
            tables.Columns.Add("TABLE_NAME");
            foreach (DataTable sheet in OpenSheets())
            {
                tables.Rows.Add(sheet.TableName + "$");
            }
            return tables;
        }

        private List<DataTable> OpenSheets()
        {
            if (Sheets == null)
            {
                throw new InvalidOperationException("The connection is not open.");
            }
            return Sheets;
        }

        /// <summary>
        /// The sheet named in a "SELECT * FROM [Name$]", with the first row as column names under HDR=YES.
        /// </summary>
        internal void Fill(string commandText, DataTable table)
        {
            string name = Regex.Match(commandText, @"\[(.*)\$\]").Groups[1].Value;
            DataTable sheet = OpenSheets().FirstOrDefault(s => s.TableName == name);
            if (sheet == null)
            {
                throw new InvalidOperationException("The workbook has no sheet " + name + ".");
            }
            int first = _hdr && sheet.Rows.Count > 0 ? 1 : 0;
            for (int i = 0; i < sheet.Columns.Count; i++)
            {
                string column = first == 1 ? sheet.Rows[0][i].ToString() : "";
                table.Columns.Add(column == "" || table.Columns.Contains(column) ? "F" + (i + 1) : column);
            }
            for (int r = first; r < sheet.Rows.Count; r++)
            {
                table.Rows.Add(sheet.Rows[r].ItemArray);
            }
        }
    }

    public class OleDbCommand
    {
        public OleDbConnection Connection { get; set; }
        public string CommandText { get; set; }
    }

    public class OleDbDataAdapter
    {
        public OleDbCommand SelectCommand { get; set; }

        public int Fill(DataTable dataTable)
        {
            SelectCommand.Connection.Fill(SelectCommand.CommandText, dataTable);
            return dataTable.Rows.Count;
        }
    }
}
