// Stand-in for the maker's schema helpers (namespace OCMDBManager), which can't be had here: the column
// and table descriptions that OperateData and EntityAccess read (read from the SQL Server stand-in), and
// the OleDbType to KDDataType map.
using System;
using System.Collections;
using System.Data;
using System.Data.OleDb;
using Kingdee.BOS.SystemFramework;
using SqlServerStandIn;

namespace OCMDBManager
{
    public class DBColumn
    {
        public string Name;
        /// <summary>The column's type as an OleDbType value.</summary>
        public int DataType;
        public string DefaultValue;
        public bool IsAllowNull;
        public int DataLength;
        public int Precision;
        public int Scale;

        public KDDataType KDDataType
        {
            get { return DBManagerHelper.GetKDDataType(DataType); }
        }
    }

    public class DBColumnCollection : CollectionBase
    {
        public int Add(DBColumn column)
        {
            return List.Add(column);
        }
    }

    public class DBTable
    {
        public string Name;
        public DBColumnCollection Columns = new DBColumnCollection();
    }

    public static class DBManagerHelper
    {
        /// <summary>
        /// The columns of a table of the stand-in server (name, type, nullability, default, length),
        /// which the designer's 比较 compares.
        /// </summary>
        public static DBTable GetDBTable(string connectionString, string name)
        {
            DataTable dt = new DataTable();
            StandInServer.Fill(connectionString, "SELECT name, type, \"notnull\", dflt_value FROM pragma_table_info(?)", new object[] { name }, dt);
            DBTable table = new DBTable();
            table.Name = name;
            foreach (DataRow row in dt.Rows)
            {
                string type = row["type"].ToString().ToUpper();
                int open = type.IndexOf('('), length = 0;
                if (open > 0)
                    int.TryParse(type.Substring(open + 1).Split(',', ')')[0], out length);
                DBColumn col = new DBColumn();
                col.Name = row["name"].ToString();
                col.DataType = (int)(type.StartsWith("NVARCHAR") ? OleDbType.VarWChar : type.StartsWith("NCHAR") ? OleDbType.WChar
                    : type.StartsWith("VARCHAR") ? OleDbType.VarChar : type.StartsWith("CHAR") ? OleDbType.Char : type.Contains("TEXT") ? OleDbType.LongVarWChar
                    : type.Contains("INT") ? OleDbType.Integer : type.Contains("DATE") ? OleDbType.DBTimeStamp : type.StartsWith("BIT") ? OleDbType.Boolean
                    : type.Contains("REAL") || type.Contains("FLOA") || type.Contains("DOUB") ? OleDbType.Double : OleDbType.Decimal);
                col.IsAllowNull = Convert.ToInt32(row["notnull"]) == 0;
                col.DefaultValue = row["dflt_value"] == DBNull.Value ? null : row["dflt_value"].ToString();
                col.DataLength = length;
                table.Columns.Add(col);
            }
            return table;
        }

        public static KDDataType GetKDDataType(int oleDbType)
        {
            switch ((OleDbType)oleDbType)
            {
                case OleDbType.WChar: return KDDataType.NChar;
                case OleDbType.LongVarWChar: return KDDataType.NText;
                case OleDbType.VarWChar: return KDDataType.NVarchar;
                case OleDbType.Char: return KDDataType.Char;
                case OleDbType.LongVarChar: return KDDataType.Text;
                case OleDbType.VarChar: return KDDataType.Varchar;
                case OleDbType.Guid: return KDDataType.Guid;
                case OleDbType.BigInt: return KDDataType.Bigint;
                case OleDbType.Boolean: return KDDataType.Bit;
                case OleDbType.Date:
                case OleDbType.DBTimeStamp: return KDDataType.Datetime;
                case OleDbType.Integer: return KDDataType.Int;
                case OleDbType.TinyInt:
                case OleDbType.UnsignedTinyInt: return KDDataType.Tingint;
                case OleDbType.SmallInt: return KDDataType.kdInt16;
                case OleDbType.Single:
                case OleDbType.Double: return KDDataType.kdSingle;
                case OleDbType.Binary:
                case OleDbType.VarBinary:
                case OleDbType.LongVarBinary: return KDDataType.kdBlob;
                default: return KDDataType.kdDecimal;
            }
        }
    }
}
