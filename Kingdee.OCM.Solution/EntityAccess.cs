/*
 * Builds and runs one parameterized INSERT for one table. Callers add columns through the
 * AddColumn overloads. Each overload turns a name, type and value into a KDParameter through
 * GetParameter and appends it in call order. Insert opens a new connection, adds those parameters
 * to a command, builds the column list and "?" placeholders in the same order, and executes once.
 * The command and connection are disposed in finally. Parameters accumulate for the instance's
 * lifetime; Insert does not clear them.
 */
using System;
using System.Collections;
using Kingdee.BOS.SystemFramework;
using OCMDBManager;

namespace Kingdee.OCM.Solution
{
  public class EntityAccess
  {
    private static KDCommand GetCommand(Kingdee.BOS.SystemFramework.DB dbType)
    {
      KDCommand kCmd = new KDCommand(dbType);
      return kCmd;
    }

    private static KDConnection GetConnection(string connString, Kingdee.BOS.SystemFramework.DB dbType)
    {
      KDConnection kConn = new KDConnection(connString, dbType);
      return kConn;
    }

    /// <summary>
    /// Replaces DateTime.MaxValue in date parameters. It has no fractional second, while MaxValue
    /// carries the last tick of the day.
    /// </summary>
    private static DateTime m_MaxDateTime = new DateTime(9999, 12, 31, 23, 59, 59, 0);

    private string m_TableName;
    private ArrayList m_Params;
    private Kingdee.BOS.SystemFramework.KDConnectionInfo _connInfo;
    
    public EntityAccess(KDConnectionInfo connInfo, string tableName)
    {
      m_TableName = tableName;
      this._connInfo = connInfo;
      m_Params = new ArrayList();
    }

    /// <summary>
    /// These overloads pass zero for any unused size, precision or scale. Because of the zero size,
    /// the numeric types are rejected by GetParameter unless a positive dataLength is given.
    /// </summary>
    public void AddColumn(string columnName, Kingdee.BOS.SystemFramework.KDDataType dataType, object columnValue)
    {
      m_Params.Add(GetParameter(columnName, dataType, columnValue, 0, 0, 0, ""));
    }

    public void AddColumn(string columnName, Kingdee.BOS.SystemFramework.KDDataType dataType, object columnValue, int dataLength)
    {
      m_Params.Add(GetParameter(columnName, dataType, columnValue, dataLength, 0, 0, ""));
    }

    public void AddColumn(string columnName, Kingdee.BOS.SystemFramework.KDDataType dataType, object columnValue, byte precision, byte scale)
    {
      m_Params.Add(GetParameter(columnName, dataType, columnValue, 0, precision, scale, ""));
    }

    public void AddColumn(DBColumn column, object columnValue)
    {
      //avoid adding the same columnName twice
      for (int i = 0; i < m_Params.Count; i++)
      {
        KDParameter kParameter = (KDParameter)m_Params[i];
        if (kParameter.ParameterName.Equals(column.Name))
          return;
      }
      // This overload alone skips a name already added. Precision and Scale are narrowed to byte.
      m_Params.Add(GetParameter(column.Name, column.KDDataType, columnValue, column.DataLength, (byte) column.Precision, (byte) column.Scale, column.DefaultValue));
    }

    public Kingdee.BOS.SystemFramework.KDParameter GetParameter(string columnName, Kingdee.BOS.SystemFramework.KDDataType dataType, object columnValue, int dataLength, byte precision, byte scale, string defaultValue)
    {
      // A null or empty name throws before any parameter is built.
      if (columnName == null || columnName.Length == 0)
      {
        throw new KDException("Column's name can't be null or empty", "");
      }

      // A Guid value is sent as its string form.
      if (columnValue is Guid)
      {
        columnValue = ((Guid) columnValue).ToString();
      }

      switch (dataType)
      {
        case Kingdee.BOS.SystemFramework.KDDataType.kdBlob:
        {
          // With no length given, a blob's size is taken from its byte array: a 16-byte array
          // gives Size 16. A null value keeps Size 0, and any non-array value throws.
          if (dataLength == 0)
          {
            if (columnValue != null)
            {
              byte[] b = columnValue as byte[];
              if (b != null)
              {
                dataLength = b.Length;
              }
              else
              {
                throw new KDException("Blob must be a byte[] type", "");
              }
            }
          }
          break;
        }


        case Kingdee.BOS.SystemFramework.KDDataType.kdNumeric:
        case Kingdee.BOS.SystemFramework.KDDataType.kdDecimal:
        case Kingdee.BOS.SystemFramework.KDDataType.kdInt16:
        case Kingdee.BOS.SystemFramework.KDDataType.kdInt32:
        case Kingdee.BOS.SystemFramework.KDDataType.kdInt64:
        case Kingdee.BOS.SystemFramework.KDDataType.kdSingle:
        {
          {
            // Every numeric type needs a positive dataLength; zero or negative throws.
            if (dataLength <= 0)
            {
              throw new KDException("not allow zero length", "");
            }
            break;
          }
        }

        // Text values pass unchecked, with the size as given.
        case Kingdee.BOS.SystemFramework.KDDataType.kdText:
        {
          break;
        }

        case Kingdee.BOS.SystemFramework.KDDataType.kdDate:
        case Kingdee.BOS.SystemFramework.KDDataType.kdDateTime:
        case Kingdee.BOS.SystemFramework.KDDataType.kdTime:
        case Kingdee.BOS.SystemFramework.KDDataType.kdTimestamp:
        {
          if (columnValue is DateTime)
          {
            // DateTime.MinValue becomes a null value, and MaxValue becomes m_MaxDateTime. Other
            // values and non-DateTime values pass unchanged.
            if ((DateTime) columnValue == DateTime.MinValue)
            {
              columnValue = null;
            }
            else if ((DateTime) columnValue == DateTime.MaxValue)
            {
              columnValue = m_MaxDateTime;
            }
          }
          break;
        }

        // Any data type not listed above throws.
        default:
        {
          throw new KDException("wrong datatype", "");
        }
      }
      KDParameter kParameter = null;
      // The parameter takes the database type from the connection info given to the constructor.
      kParameter = new KDParameter(columnName, dataType, _connInfo.DataBaseType);      
      kParameter.Size = dataLength;
      kParameter.Precision = precision;
      kParameter.Scale = scale;
      kParameter.Value = columnValue;
      return kParameter;
    }

    public void Insert()
    {
      KDCommand kdCmd = null;
      KDConnection kdConn = null;
      try
      {
        kdConn = GetConnection(_connInfo.ConnectionString, _connInfo.DataBaseType); 
        kdCmd = GetCommand(_connInfo.DataBaseType);
        kdCmd.Connection = kdConn;
        string SqlStr;
        string sVals;
        // The table and column names are upper-cased into the SQL text, while values travel only
        // as parameters. For example, "id" and "name" on table "t" give "INSERT INTO T(ID,NAME)
        // values(?,?)".
        SqlStr = "INSERT INTO " + this.m_TableName.ToUpper();
        SqlStr += "(";
        sVals = " values(";
        for (int cnt = 0; cnt < this.m_Params.Count; cnt++)
        {
          kdCmd.Parameters.Add(m_Params[cnt]);
          SqlStr += ((KDParameter)m_Params[cnt]).ParameterName.ToUpper();
          sVals += "?";
          if (cnt < m_Params.Count - 1)
          {
            SqlStr += ",";
            sVals += ",";
          }
        }
        SqlStr += ")";
        sVals += ")";
        kdCmd.CommandText = SqlStr + sVals;
        // The connection is opened only after the command text is complete.
        kdConn.Open();
        kdCmd.ExecuteNonQuery();                                                 
      }
      finally
      {
        if (kdCmd != null)
        {
          kdCmd.Dispose();
        }
        if (kdConn != null)
        {
          kdConn.Dispose();
        }
      }
    }
  }
}
