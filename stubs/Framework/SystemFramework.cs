// Stand-in for the maker's data-access framework (namespace Kingdee.BOS.SystemFramework), which can't be
// had here: only the members that the project's files call. KDConnection, KDCommand, KDDataAdapter and
// KDParameter hand on to the SQL Server stand-in (StandInServer).
using System;
using System.Collections;
using System.Data;
using SqlServerStandIn;

namespace Kingdee.BOS.SystemFramework
{
    /// <summary>Database kinds. SQL and MSSQL are both case labels, so they differ.</summary>
    public enum DB { SQL, MSSQL, ORACLE, DB2 }

    /// <summary>
    /// Column data types: the kd… names that EntityAccess switches on and the names that
    /// OperateData switches on, each with a value of its own.
    /// </summary>
    public enum KDDataType
    {
        kdBlob, kdNumeric, kdDecimal, kdInt16, kdInt32, kdInt64, kdSingle, kdText,
        kdDate, kdDateTime, kdTime, kdTimestamp,
        NChar, NText, NVarchar, Char, Text, Varchar, Guid, Bigint, Bit, Datetime, Int, Tingint
    }

    public class KDConnectionInfo
    {
        public string ConnectionString;
        public DB DataBaseType = DB.MSSQL;
    }

    public class KDException : Exception
    {
        public KDException(string message, string detail) : base(message)
        {
        }
    }

    public class KDConnection : IDisposable
    {
        internal readonly string ConnectionString;

        public KDConnection(string connectionString, DB dbType)
        {
            ConnectionString = connectionString;
        }

        /// <summary>Proves that the database can be opened; each command opens its own.</summary>
        public void Open()
        {
            StandInServer.Open(ConnectionString).Dispose();
        }

        public void Dispose()
        {
        }
    }

    public class KDParameter
    {
        public KDParameter(string parameterName, KDDataType dataType, DB dbType)
        {
            ParameterName = parameterName;
        }

        public string ParameterName;
        public int Size;
        public byte Precision;
        public byte Scale;
        public object Value;
    }

    public class KDCommand : IDisposable
    {
        public KDCommand(DB dbType)
        {
        }

        public KDConnection Connection;
        public string CommandText;
        public bool IsTranslateSql;
        public readonly ArrayList Parameters = new ArrayList();

        internal object[] Values()
        {
            object[] values = new object[Parameters.Count];
            for (int i = 0; i < values.Length; i++) values[i] = ((KDParameter)Parameters[i]).Value;
            return values;
        }

        public int ExecuteNonQuery()
        {
            return StandInServer.Execute(Connection.ConnectionString, CommandText, Values());
        }

        public void Dispose()
        {
        }
    }

    public class KDDataAdapter : IDisposable
    {
        public KDDataAdapter(DB dbType)
        {
        }

        public KDCommand SelectCommand;

        public int Fill(DataTable dt)
        {
            return StandInServer.Fill(SelectCommand.Connection.ConnectionString, SelectCommand.CommandText, SelectCommand.Values(), dt);
        }

        public void Dispose()
        {
        }
    }
}
