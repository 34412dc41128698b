// Stand-in for the maker's schema helpers (namespace OCMDBManager), which can't be had here: the column
// and table descriptions that OperateData and EntityAccess read, and the OleDbType to KDDataType map.
using System.Collections;
using System.Data.OleDb;
using Kingdee.BOS.SystemFramework;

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
