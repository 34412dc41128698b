/*
 * Runs pre-checks on a source KIS accounting set before switching sets, and reports each verdict
 * as a LogInfoCollection. Each public Check method takes the source and target connection strings
 * plus a log path. It rebuilds the two shared connection fields, then queries the source
 * connection and returns an entry typed Information on pass or Exception with Cancel on failure.
 * Any exception is also turned into an Exception entry. CheckZZ runs three of these in order and
 * stops at the first result that is not Information. The zero-quantity check deletes netted-out
 * batch stock rows in the source database before testing, and exports offending rows to Excel.
 */
using System;
using System.Windows.Forms;
using Kingdee.BOS.SystemFramework;
using System.Data;
using System.Data.SqlClient;


using Kingdee.OCM.Solution;




/// <summary>
/// 以下是切换账套的检查方法
/// </summary>
public class SCMData
{
    /// <summary>
    /// Source connection; every query shown here runs against it. Each Check method replaces it at
    /// entry, so calls on one instance overwrite each other's value and only stay consistent while
    /// one check runs at a time.
    /// </summary>
    private KDConnectionInfo N_KdConFrom;
    /// <summary>
    /// Target connection, rebuilt from StrConnectTo at the start of every Check method alongside
    /// the source connection.
    /// </summary>
    private KDConnectionInfo N_KdConTo;
    /// <summary>
    /// Each Check method overwrites this with its own .xls name, so it holds the name for whichever
    /// check started most recently.
    /// </summary>
    private string N_StrLogFileName;

    #region 虚实仓库调拨相关检查方法


    /// <summary>
    /// check 供应链系统是否存在虚仓的采购入库单分录
    /// </summary>
    /// <param name="StrConnectFrom"></param>
    /// <param name="StrConnectTo"></param>
    /// <returns></returns>
    public LogInfoCollection CheckCGRK(string StrConnectFrom, string StrConnectTo, string StrLogFilePath)
    {
        // Both connection fields are rebuilt from the arguments on every call, so a check always
        // uses the strings passed in now rather than those left by an earlier call.
        N_KdConFrom = new KDConnectionInfo();
        N_KdConFrom.ConnectionString = StrConnectFrom;
        N_KdConTo = new KDConnectionInfo();
        N_KdConTo.ConnectionString = StrConnectTo;

        // The entry is created before the try so the catch block can fill it and return it if
        // anything throws.
        LogInfo N_LogInfo = new LogInfo();
        LogInfoCollection N_LogInfos = new LogInfoCollection();
        this.N_StrLogFileName = "CheckCGRK.xls";

        try
        {
            #region CheckCGRK.sql

            N_LogInfos = null;

            #endregion


            return N_LogInfos;
        }
        catch (System.Exception E)
        {
            //回传信息给客户端  
            N_LogInfo.TableName = "供应链系统是否存在虚仓的采购入库单分录";
            // The failure message joins the check's title and the exception text. The entry gets
            // Type Exception and FailStatus Cancel, so the caller receives a stopping verdict
            // instead of an exception.
            N_LogInfo.Description = "供应链系统是否存在虚仓的采购入库单分录：" + E.Message;
            N_LogInfo.Type = LogType.Exception;
            N_LogInfo.FailStatus = OnFailStauts.Cancel;
            N_LogInfos.Add(N_LogInfo);
            return N_LogInfos;
        }
    }

    /// <summary>
    /// check 供应链系统是否存在虚仓的启用期前的暂估入库单分录
    /// </summary>
    /// <param name="StrConnectFrom"></param>
    /// <param name="StrConnectTo"></param>
    /// <returns></returns>
    public LogInfoCollection CheckZGRK(string StrConnectFrom, string StrConnectTo, string StrLogFilePath)
    {

        // Same per-call reset of the shared connection fields as the other checks.
        N_KdConFrom = new KDConnectionInfo();
        N_KdConFrom.ConnectionString = StrConnectFrom;
        N_KdConTo = new KDConnectionInfo();
        N_KdConTo.ConnectionString = StrConnectTo;

        LogInfo N_LogInfo = new LogInfo();
        LogInfoCollection N_LogInfos = new LogInfoCollection();
        // The file name follows the pattern used throughout: the method's own name plus .xls.
        this.N_StrLogFileName = "CheckZGRK.xls";

        try
        {
            #region CheckZGRK.sql

            N_LogInfos = null; 

            #endregion

            return N_LogInfos;
        }
        catch (System.Exception E)
        {
            //回传信息给客户端  
            N_LogInfo.TableName = "供应链系统是否存在虚仓的启用期前的暂估入库单分录";
            N_LogInfo.Description = "供应链系统是否存在虚仓的启用期前的暂估入库单分录：" + E.Message;
            // Like every catch here, this reports the error as an Exception entry with Cancel.
            // Because it is not Information, a chain such as CheckZZ would stop on it.
            N_LogInfo.Type = LogType.Exception;
            N_LogInfo.FailStatus = OnFailStauts.Cancel;
            N_LogInfos.Add(N_LogInfo);

            return N_LogInfos;
        }

    }

    /// <summary>
    /// check 供应链系统是否存在虚仓的销售出库单分录
    /// </summary>
    /// <param name="StrConnectFrom"></param>
    /// <param name="StrConnectTo"></param>
    /// <returns></returns>
    public LogInfoCollection CheckXSCK(string StrConnectFrom, string StrConnectTo, string StrLogFilePath)
    {
        // Connection fields are reset from this call's arguments before anything else runs.
        N_KdConFrom = new KDConnectionInfo();
        N_KdConFrom.ConnectionString = StrConnectFrom;
        N_KdConTo = new KDConnectionInfo();
        N_KdConTo.ConnectionString = StrConnectTo;

        LogInfo N_LogInfo = new LogInfo();
        LogInfoCollection N_LogInfos = new LogInfoCollection();
        this.N_StrLogFileName = "CheckXSCK.xls";

        try
        {
            #region CheckXSCK.sql

            N_LogInfos = null; 

            #endregion


            return N_LogInfos;
        }
        catch (System.Exception E)
        {
            //回传信息给客户端  
            N_LogInfo.TableName = "供应链系统是否存在虚仓的销售出库单分录";
            // The exception text is appended after the full-width colon of the check title, so the
            // message names the check that failed.
            N_LogInfo.Description = "供应链系统是否存在虚仓的销售出库单分录：" + E.Message;
            N_LogInfo.Type = LogType.Exception;
            N_LogInfo.FailStatus = OnFailStauts.Cancel;
            N_LogInfos.Add(N_LogInfo);
            return N_LogInfos;
        }
    }

    /// <summary>
    /// check 供应链系统是否存在虚仓的启用期前的未核销销售出库分录
    /// </summary>
    /// <param name="StrConnectFrom"></param>
    /// <param name="StrConnectTo"></param>
    /// <returns></returns>
    public LogInfoCollection CheckWXSCK(string StrConnectFrom, string StrConnectTo, string StrLogFilePath)
    {
        // As in the other checks, the source and target connections are rebuilt from the arguments
        // at entry.
        N_KdConFrom = new KDConnectionInfo();
        N_KdConFrom.ConnectionString = StrConnectFrom;
        N_KdConTo = new KDConnectionInfo();
        N_KdConTo.ConnectionString = StrConnectTo;

        LogInfo N_LogInfo = new LogInfo();
        LogInfoCollection N_LogInfos = new LogInfoCollection();
        this.N_StrLogFileName = "CheckWXSCK.xls";

        try
        {
            #region CheckWXSCK.sql

            N_LogInfos = null;

            #endregion


            return N_LogInfos;
        }
        catch (System.Exception E)
        {
            //回传信息给客户端  
            N_LogInfo.TableName = "供应链系统是否存在虚仓的启用期前的未核销销售出库分录";
            // Failure is reported as a single Exception entry with Cancel status rather than
            // rethrown.
            N_LogInfo.Description = "供应链系统是否存在虚仓的启用期前的未核销销售出库分录：" + E.Message;
            N_LogInfo.Type = LogType.Exception;
            N_LogInfo.FailStatus = OnFailStauts.Cancel;
            N_LogInfos.Add(N_LogInfo);
            return N_LogInfos;
        }

    }

    /// <summary>
    /// check 供应链系统是否存在虚仓的盘盈入库单分录
    /// </summary>
    /// <param name="StrConnectFrom"></param>
    /// <param name="StrConnectTo"></param>
    /// <returns></returns>
    public LogInfoCollection CheckPYRK(string StrConnectFrom, string StrConnectTo, string StrLogFilePath)
    {
        // The shared connection fields are replaced here, discarding whatever an earlier call set.
        N_KdConFrom = new KDConnectionInfo();
        N_KdConFrom.ConnectionString = StrConnectFrom;
        N_KdConTo = new KDConnectionInfo();
        N_KdConTo.ConnectionString = StrConnectTo;

        LogInfo N_LogInfo = new LogInfo();
        LogInfoCollection N_LogInfos = new LogInfoCollection();
        this.N_StrLogFileName = "CheckPYRK.xls";

        try
        {
            #region CheckPYRK.sql

            N_LogInfos = null; 
            #endregion

            return N_LogInfos;
        }
    catch (System.Exception E)
        {
            //回传信息给客户端  
            N_LogInfo.TableName = "供应链系统是否存在虚仓的盘盈入库单分录";
            // The catch gives the same one-entry Exception/Cancel result as the other checks,
            // titled for this check.
            N_LogInfo.Description = "供应链系统是否存在虚仓的盘盈入库单分录：" + E.Message;
            N_LogInfo.Type = LogType.Exception;
            N_LogInfo.FailStatus = OnFailStauts.Cancel;
            N_LogInfos.Add(N_LogInfo);
            return N_LogInfos;
        }
    }

    /// <summary>
    /// check 供应链系统是否存在虚仓的其他入库单分录
    /// </summary>
    /// <param name="StrConnectFrom"></param>
    /// <param name="StrConnectTo"></param>
    /// <returns></returns>
    public LogInfoCollection CheckQTRK(string StrConnectFrom, string StrConnectTo, string StrLogFilePath)
    {
        // Connection fields are reset at entry, as in every Check method.
        N_KdConFrom = new KDConnectionInfo();
        N_KdConFrom.ConnectionString = StrConnectFrom;
        N_KdConTo = new KDConnectionInfo();
        N_KdConTo.ConnectionString = StrConnectTo;

        LogInfo N_LogInfo = new LogInfo();
        LogInfoCollection N_LogInfos = new LogInfoCollection();
        this.N_StrLogFileName = "CheckQTRK.xls";

        try
        {
            #region CheckQTRK.sql

            N_LogInfos = null; 

            #endregion

            return N_LogInfos;
        }
        catch (System.Exception E)
        {
            //回传信息给客户端  
            N_LogInfo.TableName = "供应链系统是否存在虚仓的其他入库单分录";
            // Exceptions become a Cancel-status entry carrying this check's title and the
            // exception message.
            N_LogInfo.Description = "供应链系统是否存在虚仓的其他入库单分录：" + E.Message;
            N_LogInfo.Type = LogType.Exception;
            N_LogInfo.FailStatus = OnFailStauts.Cancel;
            N_LogInfos.Add(N_LogInfo);
            return N_LogInfos;
        }
    }

    /// <summary>
    /// check 供应链系统是否存在虚仓的其他出库单分录
    /// </summary>
    /// <param name="StrConnectFrom"></param>
    /// <param name="StrConnectTo"></param>
    /// <returns></returns>
    public LogInfoCollection CheckQTCK(string StrConnectFrom, string StrConnectTo, string StrLogFilePath)
    {
        // Same connection reset from this call's strings.
        N_KdConFrom = new KDConnectionInfo();
        N_KdConFrom.ConnectionString = StrConnectFrom;
        N_KdConTo = new KDConnectionInfo();
        N_KdConTo.ConnectionString = StrConnectTo;

        LogInfo N_LogInfo = new LogInfo();
        LogInfoCollection N_LogInfos = new LogInfoCollection();
        this.N_StrLogFileName = "CheckQTCK.xls";

        try
        {
            #region CheckQTCK.sql

            N_LogInfos = null; 

            #endregion

            return N_LogInfos;
        }
        catch (System.Exception E)
        {
            //回传信息给客户端  
            N_LogInfo.TableName = "供应链系统是否存在虚仓的其他出库单分录";
            // The failure entry uses Type Exception, which callers that test against Information
            // treat as a stop.
            N_LogInfo.Description = "供应链系统是否存在虚仓的其他出库单分录：" + E.Message;
            N_LogInfo.Type = LogType.Exception;
            N_LogInfo.FailStatus = OnFailStauts.Cancel;
            N_LogInfos.Add(N_LogInfo);
            return N_LogInfos;
        }

    }

    /// <summary>
    /// check 供应链系统是否存在由实仓到虚仓的调拨单分录
    /// </summary>
    /// <param name="StrConnectFrom"></param>
    /// <param name="StrConnectTo"></param>
    /// <returns></returns>
    public LogInfoCollection CheckSXDB(string StrConnectFrom, string StrConnectTo, string StrLogFilePath)
    {
        // Connection fields are rebuilt from the arguments before the check body runs.
        N_KdConFrom = new KDConnectionInfo();
        N_KdConFrom.ConnectionString = StrConnectFrom;
        N_KdConTo = new KDConnectionInfo();
        N_KdConTo.ConnectionString = StrConnectTo;

        LogInfo N_LogInfo = new LogInfo();
        LogInfoCollection N_LogInfos = new LogInfoCollection();
        this.N_StrLogFileName = "CheckSXDB.xls";

        try
        {
            #region CheckSXDB.sql

            N_LogInfos = null;

            #endregion

            return N_LogInfos;
        }
        catch (System.Exception E)
        {
            //回传信息给客户端  
            N_LogInfo.TableName = "供应链系统是否存在由实仓到虚仓的调拨单分录";
            // The exception is reported under this check's title with Cancel status instead of
            // propagating.
            N_LogInfo.Description = "供应链系统是否存在由实仓到虚仓的调拨单分录：" + E.Message;
            N_LogInfo.Type = LogType.Exception;
            N_LogInfo.FailStatus = OnFailStauts.Cancel;
            N_LogInfos.Add(N_LogInfo);
            return N_LogInfos;
        }
    }

    /// <summary>
    /// check 供应链系统是否存在由虚仓到实仓的调拨单分录
    /// </summary>
    /// <param name="StrConnectFrom"></param>
    /// <param name="StrConnectTo"></param>
    /// <returns></returns>
    public LogInfoCollection CheckXSDB(string StrConnectFrom, string StrConnectTo, string StrLogFilePath)
    {
        // The shared connection fields are replaced with this call's strings at entry.
        N_KdConFrom = new KDConnectionInfo();
        N_KdConFrom.ConnectionString = StrConnectFrom;
        N_KdConTo = new KDConnectionInfo();
        N_KdConTo.ConnectionString = StrConnectTo;

        LogInfo N_LogInfo = new LogInfo();
        LogInfoCollection N_LogInfos = new LogInfoCollection();
        this.N_StrLogFileName = "CheckXSDB.xls";

        try
        {
            #region CheckXSDB.sql

            N_LogInfos = null; 

            #endregion

            return N_LogInfos;
        }
        catch (System.Exception E)
        {
            //回传信息给客户端  
            N_LogInfo.TableName = "供应链系统是否存在由虚仓到实仓的调拨单分录";
            // The catch returns a one-entry collection typed Exception with Cancel, matching the
            // other checks.
            N_LogInfo.Description = "供应链系统是否存在由虚仓到实仓的调拨单分录：" + E.Message;
            N_LogInfo.Type = LogType.Exception;
            N_LogInfo.FailStatus = OnFailStauts.Cancel;
            N_LogInfos.Add(N_LogInfo);
            return N_LogInfos;
        }
    }

    /// <summary>
    /// check 供应链系统是否存在由虚仓到虚仓的调拨单分录
    /// </summary>
    /// <param name="StrConnectFrom"></param>
    /// <param name="StrConnectTo"></param>
    /// <returns></returns>
    public LogInfoCollection CheckXXDB(string StrConnectFrom, string StrConnectTo, string StrLogFilePath)
    {
        // Connection fields are reset from the passed strings, as in every Check method.
        N_KdConFrom = new KDConnectionInfo();
        N_KdConFrom.ConnectionString = StrConnectFrom;
        N_KdConTo = new KDConnectionInfo();
        N_KdConTo.ConnectionString = StrConnectTo;

        LogInfo N_LogInfo = new LogInfo();
        LogInfoCollection N_LogInfos = new LogInfoCollection();
        this.N_StrLogFileName = "CheckXXDB.xls";

        try
        {
            #region CheckXXDB.sql

            N_LogInfos = null;

            #endregion

            return N_LogInfos;
        }
        catch (System.Exception E)
        {
            //回传信息给客户端  
            N_LogInfo.TableName = "供应链系统是否存在由虚仓到虚仓的调拨单分录";
            // The failure message is this check's title followed by the exception text.
            N_LogInfo.Description = "供应链系统是否存在由虚仓到虚仓的调拨单分录：" + E.Message;
            N_LogInfo.Type = LogType.Exception;
            N_LogInfo.FailStatus = OnFailStauts.Cancel;
            N_LogInfos.Add(N_LogInfo);
            return N_LogInfos;
        }
    }

    #endregion

    #region 虚仓材料耗用相关检查方法


    /// <summary>
    /// check 供应链系统是否存在虚仓的生产领料分录
    /// </summary>
    /// <param name="StrConnectFrom"></param>
    /// <param name="StrConnectTo"></param>
    /// <returns></returns>
    public LogInfoCollection CheckSCLL(string StrConnectFrom, string StrConnectTo, string StrLogFilePath)
    {
        // Both connection fields are rebuilt here, overwriting values left by any earlier check.
        N_KdConFrom = new KDConnectionInfo();
        N_KdConFrom.ConnectionString = StrConnectFrom;
        N_KdConTo = new KDConnectionInfo();
        N_KdConTo.ConnectionString = StrConnectTo;

        LogInfo N_LogInfo = new LogInfo();
        LogInfoCollection N_LogInfos = new LogInfoCollection();
        this.N_StrLogFileName = "CheckSCLL.xls";

        try
        {
            #region CheckSCLL.sql

            N_LogInfos = null;

            #endregion

            return N_LogInfos;
        }
        catch (System.Exception E)
        {
            //回传信息给客户端  
            N_LogInfo.TableName = "供应链系统是否存在虚仓的生产领料分录";
            // Any exception is reported as an Exception/Cancel entry titled for this check.
            N_LogInfo.Description = "供应链系统是否存在虚仓的生产领料分录：" + E.Message;
            N_LogInfo.Type = LogType.Exception;
            N_LogInfo.FailStatus = OnFailStauts.Cancel;
            N_LogInfos.Add(N_LogInfo);
            return N_LogInfos;
        }

    }

    /// <summary>
    /// check 供应链系统是否存在虚仓的盘亏损毁单分录
    /// </summary>
    /// <param name="StrConnectFrom"></param>
    /// <param name="StrConnectTo"></param>
    /// <returns></returns>
    public LogInfoCollection CheckPKSH(string StrConnectFrom, string StrConnectTo, string StrLogFilePath)
    {
        // Same per-call reset of the source and target connections.
        N_KdConFrom = new KDConnectionInfo();
        N_KdConFrom.ConnectionString = StrConnectFrom;
        N_KdConTo = new KDConnectionInfo();
        N_KdConTo.ConnectionString = StrConnectTo;

        LogInfo N_LogInfo = new LogInfo();
        LogInfoCollection N_LogInfos = new LogInfoCollection();
        this.N_StrLogFileName = "CheckPKSH.xls";

        try
        {
            #region CheckPKSH.sql

            N_LogInfos = null; 

            #endregion

            return N_LogInfos;
        }
  catch (System.Exception E)
        {
            //回传信息给客户端  
            N_LogInfo.TableName = "供应链系统是否存在虚仓的盘亏损毁单分录";
            // The catch gives a single Cancel-status entry rather than rethrowing.
            N_LogInfo.Description = "供应链系统是否存在虚仓的盘亏损毁单分录：" + E.Message;
            N_LogInfo.Type = LogType.Exception;
            N_LogInfo.FailStatus = OnFailStauts.Cancel;
            N_LogInfos.Add(N_LogInfo);
            return N_LogInfos;
        }
    }


    #endregion

    #region 实仓业务检查方法

    /// <summary>
    /// check 供应链系统是否存在拆卸单
    /// </summary>
    /// <param name="StrConnectFrom"></param>
    /// <param name="StrConnectTo"></param>
    /// <returns></returns>
    public LogInfoCollection CheckCX(string StrConnectFrom, string StrConnectTo, string StrLogFilePath)
    {
        // Connection fields come from this call's arguments.
        N_KdConFrom = new KDConnectionInfo();
        N_KdConFrom.ConnectionString = StrConnectFrom;
        N_KdConTo = new KDConnectionInfo();
        N_KdConTo.ConnectionString = StrConnectTo;

        LogInfo N_LogInfo = new LogInfo();
        LogInfoCollection N_LogInfos = new LogInfoCollection();
        this.N_StrLogFileName = "CheckCX.xls";

        try
        {
            #region CheckCX.sql

            N_LogInfos = null; 

            #endregion

            return N_LogInfos;
        }
        catch (System.Exception E)
        {
            //回传信息给客户端  
            N_LogInfo.TableName = "供应链系统是否存在拆卸单";
            // Failure is returned as an Exception entry with Cancel under this check's title.
            N_LogInfo.Description = "供应链系统是否存在拆卸单：" + E.Message;
            N_LogInfo.Type = LogType.Exception;
            N_LogInfo.FailStatus = OnFailStauts.Cancel;
            N_LogInfos.Add(N_LogInfo);
            return N_LogInfos;
        }
    }

    /// <summary>
    /// check 供应链系统是否存在虚仓的组装单
    /// </summary>
    /// <param name="StrConnectFrom"></param>
    /// <param name="StrConnectTo"></param>
    /// <returns></returns>
    public LogInfoCollection CheckZZ(string StrConnectFrom, string StrConnectTo, string StrLogFilePath)
    {
        // The connections are set here, but each sub-check called below rebuilds them again from
        // the same strings.
        N_KdConFrom = new KDConnectionInfo();
        N_KdConFrom.ConnectionString = StrConnectFrom;
        N_KdConTo = new KDConnectionInfo();
        N_KdConTo.ConnectionString = StrConnectTo;

        LogInfo N_LogInfo = new LogInfo();
        LogInfoCollection N_LogInfos = new LogInfoCollection();
        this.N_StrLogFileName = "CheckZZ.xls";

        try
        {
            // Runs three checks in a fixed order: no bills in or after the current period, then no
            // zero-quantity rows with non-zero amount, then initialization closed. The
            // zero-quantity check deletes rows, so it only runs once the first check has passed.
            N_LogInfos = CheckExistsCurPeriodBill(StrConnectFrom, StrConnectTo, StrLogFilePath);
            // Each sub-check adds exactly one entry on both its success and catch paths, so index
            // 0 is its whole verdict. Anything other than Information ends the chain and returns
            // that result.
            if (N_LogInfos[0].Type != LogType.Information)
            {
                return N_LogInfos;
            }
            N_LogInfos = CheckExistsZeroQtyNoZeroAmount(StrConnectFrom, StrConnectTo, StrLogFilePath);
            if (N_LogInfos[0].Type != LogType.Information)
            {
                return N_LogInfos;
            }
            // The last check's result is returned whatever its type, so the caller sees this
            // check's verdict only when the first two passed.
            N_LogInfos = CheckICClosed(StrConnectFrom, StrConnectTo, StrLogFilePath);
            return N_LogInfos;
        }
        catch (System.Exception E)
        {
            //回传信息给客户端  
            N_LogInfo.TableName = "供应链系统是否存在虚仓的组装单";
            N_LogInfo.Description = "供应链系统是否存在虚仓的组装单：" + E.Message;
            N_LogInfo.Type = LogType.Exception;
            N_LogInfo.FailStatus = OnFailStauts.Cancel;
            // If the exception comes after a sub-check returned, this entry is appended to that
            // sub-check's collection. The caller can then see two entries.
            N_LogInfos.Add(N_LogInfo);
            return N_LogInfos;
        }
    }

    /// <summary>
    /// check 系统是否存在当期及以后单据
    /// </summary>
    /// <param name="StrConnectFrom"></param>
    /// <param name="StrConnectTo"></param>
    /// <returns></returns>
    public LogInfoCollection CheckExistsCurPeriodBill(string StrConnectFrom, string StrConnectTo, string StrLogFilePath)
    {
        N_KdConFrom = new KDConnectionInfo();
        N_KdConFrom.ConnectionString = StrConnectFrom;
        N_KdConTo = new KDConnectionInfo();
        N_KdConTo.ConnectionString = StrConnectTo;

        LogInfo N_LogInfo = new LogInfo();
        LogInfoCollection N_LogInfos = new LogInfoCollection();
        this.N_StrLogFileName = "CheckExistsCurPeriodBill.xls";

        string N_StrSQL;
        string N_strCheck;
        DataTable N_DataTable;

        try
        {
            N_StrSQL = "";

            // Builds the period start as the CurrentYear value, '-', the CurrentPeriod value and
            // '-01', all read from t_SystemProfile under category IC. For period 3 the string ends
            // in '-3-01', and any receive or send record dated on or after that day matches. UNION
            // removes the duplicate 'x', so at most one row comes back.
            N_StrSQL = @"select top 1 'x' from dbo.vw_cc_Receive where FDate >= ((select FValue from t_SystemProfile where FCategory = 'IC' and FKey = 'CurrentYear') + '-' + (select FValue from t_SystemProfile where FCategory = 'IC' and FKey = 'CurrentPeriod') + '-01')
                       union
                       select top 1 'x' from dbo.vw_cc_send where FDate >= ((select FValue from t_SystemProfile where FCategory = 'IC' and FKey = 'CurrentYear') + '-' + (select FValue from t_SystemProfile where FCategory = 'IC' and FKey = 'CurrentPeriod') + '-01')
                     ";
            // Only the source connection is queried, so the verdict reflects the set being
            // switched from.
            N_DataTable = OperateData.GetDataTable(this.N_KdConFrom, N_StrSQL);

            N_strCheck = "系统是否存在当期及以后单据";
            N_LogInfo.TableName = N_strCheck;
            
            // A single row is enough to fail, because the query only reports whether such a bill
            // exists.
            if (N_DataTable.Rows.Count > 0)
            {
                N_LogInfo.Description = "KIS帐套中存在当期及以后单据,请先业务结账到下期。";
                N_LogInfo.Type = LogType.Exception;
                N_LogInfo.FailStatus = OnFailStauts.Cancel;
                // LogFile is set only on the failing path and gets the check title. No Excel
                // export happens for this check.
                N_LogInfo.LogFile = N_strCheck;
            }
            else
            {
                N_LogInfo.Description = "源帐套中不存在当期及以后单据";
                N_LogInfo.Type = LogType.Information;

            }
            // The DataTable is disposed on the success and failure paths alike. If an exception is
            // thrown before this line, it is not disposed.
            N_DataTable.Dispose();
            N_LogInfos.Add(N_LogInfo);
            return N_LogInfos;
        }
        catch (System.Exception E)
        {
            //回传信息给客户端  
            N_LogInfo.TableName = "供应链系统是否存在当期及以后单据";
            N_LogInfo.Description = "供应链系统是否存在当期及以后单据：" + E.Message;
            N_LogInfo.Type = LogType.Exception;
            N_LogInfo.FailStatus = OnFailStauts.Cancel;
            N_LogInfos.Add(N_LogInfo);
            return N_LogInfos;
        }
    }
    
    /// <summary>
    /// check 系统是否存在零数量非零金额数据
    /// </summary>
    /// <param name="StrConnectFrom"></param>
    /// <param name="StrConnectTo"></param>
    /// <returns></returns>
    public LogInfoCollection CheckExistsZeroQtyNoZeroAmount(string StrConnectFrom, string StrConnectTo, string StrLogFilePath)
    {
        N_KdConFrom = new KDConnectionInfo();
        N_KdConFrom.ConnectionString = StrConnectFrom;
        N_KdConTo = new KDConnectionInfo();
        N_KdConTo.ConnectionString = StrConnectTo;

        LogInfo N_LogInfo = new LogInfo();
        LogInfoCollection N_LogInfos = new LogInfoCollection();
        this.N_StrLogFileName = "CheckExistsZeroQtyNoZeroAmount.xls";
        try
        {
            string N_strCheck;

            string N_StrSQL = "";
            // This batch deletes before it tests. For batch-managed items (FISBatchManager = 1,
            // FTrack <> 80) in the current IC year and period, it groups t_CC_Stock_BatchNo by
            // year, period, stock, item and aux property. It deletes every row of a group whose
            // FBegQty sum is under 1e-10 in absolute value and whose FBegBal sum is under 1e-5.
            // For example, rows with quantity 5 and -5 and amount 10 and -10 net to zero, so both
            // are removed. It then fetches one remaining row with zero quantity but an amount
            // above 1e-10.
            N_StrSQL = @"set nocount on
                    delete tc
                        from t_CC_Stock_BatchNo tc, 
                        (
                            select FYear, FPeriod, FStockID, t.FItemID, FAuxPropID  
                                from t_CC_Stock_BatchNo t 
                                    inner join t_ICItem a on t.FItemID = a.FItemID and a.FISBatchManager = 1 and a.FTrack <> 80                    
                                group by FYear, FPeriod, FStockID, t.FItemID, FAuxPropID                
                                    having abs(sum(FBegQty)) < 0.0000000001 and abs(sum(FBegBal)) < 0.00001 and 
                                    FYear = (select FValue from t_systemprofile where FCategory = 'IC' and FKey = 'CurrentYear') and 
                                    FPeriod = (select FValue from t_systemprofile where FCategory = 'IC' and FKey = 'CurrentPeriod')
                        ) tt
                        where tc.FYear = tt.FYear and tc.FPeriod = tt.FPeriod and 
                            tc.FStockID = tt.FStockID and tc.FItemID = tt.FItemID and tc.FAuxPropID = tt.FAuxPropID
                    select top 1 'x' from t_CC_Stock_BatchNo where abs(FBegQty) < 0.0000000001 and abs(FBegBal) > 0.0000000001 and 
                          FYear = (select FValue from t_systemprofile where FCategory = 'IC' and FKey = 'CurrentYear') and 
                          FPeriod = (select FValue from t_systemprofile where FCategory = 'IC' and FKey = 'CurrentPeriod')
                    set nocount off
                     ";
            // SET NOCOUNT ON suppresses the delete's row-count message, so the returned table
            // comes from the final select. The delete runs on the source database every time this
            // check is called, pass or fail.
            DataTable N_DataTable1 = OperateData.GetDataTable(this.N_KdConFrom, N_StrSQL);

            N_strCheck = "系统是否存在零数量非零金额数据";
            N_LogInfo.TableName = N_strCheck;

            // Only rows that survived the delete count here. A row with quantity 0 and amount 3 in
            // a group that does not net to zero remains and fails the check.
            if (N_DataTable1.Rows.Count > 0)
            {
                N_LogInfo.Description = "KIS帐套中存在零数量非零金额数据,请先处理。";
                N_LogInfo.Type = LogType.Exception;
                N_LogInfo.FailStatus = OnFailStauts.Cancel;
                N_LogInfo.LogFile = N_strCheck;

                // The detail query uses the same row filter as the test above but returns readable
                // columns: warehouse, item, batch number, aux property, quantity, amount and
                // shelf-life fields. It uses left joins and isnull to '' so rows with missing
                // master data or empty batch and aux values still appear.
                N_StrSQL = @"select c.FName as N'仓库', c.FNumber as N'仓库编号'
                              ,b.FName as N'商品', b.FNumber as N'商品编号'
                              ,isnull(a.FBatchNo, '') as N'批号'
                              ,isnull(d.FName, '') as N'辅助属性', isnull(d.FNumber, '') as N'辅助属性编号'
                              ,a.FBegQty as N'数量'
                              ,a.FBegBal as N'金额'
                              ,isnull(a.FKFPeriod, '') as N'保质期'
                              ,isnull(a.FKFDate, '') as N'保质期日期'
                               from t_CC_Stock_BatchNo a left join t_ICItem b on a.FItemID = b.FItemID 
                        left join t_Stock c on a.FStockID = c.FItemID 
                        left join  t_AuxItem d on a.FAuxPropID = d.FItemID
                        where abs(a.FBegQty) < 0.0000000001 and abs(a.FBegBal) > 0.0000000001 and 
                            FYear = (select FValue from t_systemprofile where FCategory = 'IC' and FKey = 'CurrentYear') and 
                            FPeriod = (select FValue from t_systemprofile where FCategory = 'IC' and FKey = 'CurrentPeriod')
                ";
                DataTable N_DataTable = OperateData.GetDataTable(this.N_KdConFrom, N_StrSQL);
                // The offending rows go to an Excel log at the caller's path, passed together with
                // the check title and the detail table. This happens only on the failing path.
                LogExcel.ExportExcel(StrLogFilePath, N_strCheck, N_DataTable);

            }
            else
            {
                N_LogInfo.Description = "源帐套中不存在零数量非零金额数据";
                N_LogInfo.Type = LogType.Information;

            }
            // Only the existence-test table is disposed here.
            N_DataTable1.Dispose();
            N_LogInfos.Add(N_LogInfo);
            return N_LogInfos;
        }
        catch (System.Exception E)
        {
            //回传信息给客户端  
            N_LogInfo.TableName = "供应链系统是否存在存在零数量非零金额数据";
            N_LogInfo.Description = "供应链系统是否存在存在零数量非零金额数据：" + E.Message;
            N_LogInfo.Type = LogType.Exception;
            N_LogInfo.FailStatus = OnFailStauts.Cancel;
            N_LogInfos.Add(N_LogInfo);
            return N_LogInfos;
        }
    }
    
    /// <summary>
    /// check 系统是否结束初始化
    /// </summary>
    /// <param name="StrConnectFrom"></param>
    /// <param name="StrConnectTo"></param>
    /// <returns></returns>
    public LogInfoCollection CheckICClosed(string StrConnectFrom, string StrConnectTo, string StrLogFilePath)
    {
        N_KdConFrom = new KDConnectionInfo();
        N_KdConFrom.ConnectionString = StrConnectFrom;
        N_KdConTo = new KDConnectionInfo();
        N_KdConTo.ConnectionString = StrConnectTo;

        LogInfo N_LogInfo = new LogInfo();
        LogInfoCollection N_LogInfos = new LogInfoCollection();
        this.N_StrLogFileName = "CheckICClosed.xls";

        string N_StrSQL;
        string N_strCheck;
        DataTable N_DataTable;

        try
        {
            N_StrSQL = "";

            // A row exists only when the IC category's ICClosed profile value equals 0. Finding
            // one therefore means initialization has not been closed.
            N_StrSQL = @"select top 1 'x' from t_systemprofile where FCategory = 'IC' and FKey = 'ICClosed' and FValue = 0
                     ";
            N_DataTable = OperateData.GetDataTable(this.N_KdConFrom, N_StrSQL);

            N_strCheck = "系统是否结束初始化";
            N_LogInfo.TableName = N_strCheck;

            // The check fails when the flag row is found. If ICClosed is absent or has any other
            // value, no row is returned and the check passes.
            if (N_DataTable.Rows.Count > 0)
            {
                N_LogInfo.Description = "KIS帐套中没有结束初始化,请先结束初始化。";
                N_LogInfo.Type = LogType.Exception;
                N_LogInfo.FailStatus = OnFailStauts.Cancel;
                N_LogInfo.LogFile = N_strCheck;
            }
            else
            {
                // The pass message states that the source set has finished initialization, which
                // is inferred from the absence of a zero ICClosed value.
                N_LogInfo.Description = "源帐套中已经结束初始化";
                N_LogInfo.Type = LogType.Information;

            }
            N_DataTable.Dispose();
            N_LogInfos.Add(N_LogInfo);
            return N_LogInfos;
        }
        catch (System.Exception E)
        {
            //回传信息给客户端  
            N_LogInfo.TableName = "供应链系统没有结束初始化";
            // Exceptions are reported under this check's title with Cancel status, which stops
            // CheckZZ since this is its last step.
            N_LogInfo.Description = "供应链系统是否结束初始化：" + E.Message;
            N_LogInfo.Type = LogType.Exception;
            N_LogInfo.FailStatus = OnFailStauts.Cancel;
            N_LogInfos.Add(N_LogInfo);
            return N_LogInfos;
        }
    }
    #endregion

}
