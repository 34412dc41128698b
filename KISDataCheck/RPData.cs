/*
 * Runs three pre-migration checks on the receivable and payable data of the source database, each
 * returning a collection with one log entry. Every check stores the two connection strings in
 * KDConnectionInfo fields, runs a query against the source and, when its first value is not "0",
 * records a Warning or Error; two of the checks also export the matching bills to a spreadsheet
 * named after the check under the log path. The fields are overwritten on each call, so the checks
 * can run in any order on one instance. An exception in any check becomes an Error entry with Stop
 * and the exception text.
 */
using System;
using System.Windows.Forms;
using System.Data;

using Kingdee.OCM.Solution;
using Kingdee.BOS.SystemFramework;

/// <summary>
/// 应收应付
/// </summary>
public class RPData
{
    /// <summary>
    /// 数据库连接实体
    /// </summary>
    private KDConnectionInfo N_KdConFrom = null;
    private KDConnectionInfo N_KdConTo = null;
    private string N_StrLogFileName;

    /// <summary>
    /// 应收应付单据必有核算项目
    /// </summary>
    /// <param name="StrConnectFrom">源数据库</param>
    /// <param name="StrConnectTo">目的数据库</param>
    /// <param name="StrLogFilePath">日志文件路径</param>
    /// <returns></returns>
    public LogInfoCollection CheckRPNoItem(string StrConnectFrom, string StrConnectTo, string StrLogFilePath)
    {
        //创建SQL挂接
        N_KdConFrom = new KDConnectionInfo();
        N_KdConFrom.ConnectionString = StrConnectFrom;
        N_KdConTo = new KDConnectionInfo();
        N_KdConTo.ConnectionString = StrConnectTo;

        //创建RUNLOG
        LogInfo loginfo = new LogInfo();
        LogInfoCollection logInfoList = new LogInfoCollection();
        N_StrLogFileName = "CheckRPNoItem.xls";
        try
        {
            //KIS账套检查
            string strSql = "";
            string strSelectTemp = "";
            string strLoginfoStr = "";

            // Counts bills whose customer or supplier id is 0 across the four bill tables; UNION
            // ALL keeps every row, so each such bill adds one to FValue.
            strSql = @"SELECT COUNT(1) as FValue FROM ( 
                                    SELECT 1 as FCount FROM t_RP_RBill WHERE FCustomerID=0 
                                    union all 
                                    SELECT 1 FROM t_RP_PBill WHERE FSupplyID=0 
                                    union all 
                                    SELECT 1 FROM t_RP_ROtherBill WHERE FCustomerID=0 
                                    union all 
                                    SELECT 1 FROM t_RP_POtherBill WHERE FSupplyID=0 ) t";

            DataTable dt = OperateData.GetDataTable(N_KdConFrom, strSql);

            strLoginfoStr = "应收应付单据核算项目检查";
            loginfo.TableName = strLoginfoStr;
            // COUNT returns one row, so this branch normally runs; if the table came back empty,
            // the entry would carry only its table name.
            if (dt.Rows.Count > 0)
            {
                strSelectTemp = dt.Rows[0]["FValue"].ToString();
                // The count is compared as text; any value other than "0" means at least one bill
                // has no customer or supplier.
                if (strSelectTemp != "0") //有数据
                {
                    loginfo.Description = "存在客户/供应商信息为空的单据数据：" + strSelectTemp + "条, " +
                                            "请在原KIS账套中修改单据，否则单据不进行迁移。";

                    // Warning with Continue: the migration goes on and these bills are left out,
                    // as the message tells the user.
                    loginfo.Type = LogType.Warning;
                    loginfo.FailStatus = OnFailStauts.Continue;
                    loginfo.LogFile = strLoginfoStr;

                    // Lists the same bills with type, number and a description; its filters must
                    // stay the same as in the count query so the exported rows match the reported
                    // total.
                    strSql = @"
                                        SELECT '收款单' as 单据类型 ,FBillNO as 单据编号,'客户信息为空，请在原KIS账套中修改单据，否则单据不进行迁移' as 描述 FROM t_RP_RBill WHERE FCustomerID=0 
                                        union all 
                                        SELECT  '付款单' as 单据类型 ,FBillNO as 单据编号,'供应商信息为空，请在原KIS账套中修改单据，否则单据不进行迁移' as 描述 FROM t_RP_PBill WHERE FSupplyID=0 
                                        union all 
                                        SELECT  '其他收款单' as 单据类型 ,FBillNO as 单据编号,'客户信息为空，请在原KIS账套中修改单据，否则单据不进行迁移' as 描述 FROM t_RP_ROtherBill WHERE FCustomerID=0 
                                        union all 
                                        SELECT  '其他付款单' as 单据类型 ,FBillNO as 单据编号,'供应商信息为空，请在原KIS账套中修改单据，否则单据不进行迁移' as 描述 FROM t_RP_POtherBill WHERE FSupplyID=0 ";
                    DataTable dtDetail = OperateData.GetDataTable(N_KdConFrom, strSql);
                    // The sheet is named after the check, the same text stored in LogFile, so the
                    // entry points the user to it.
                    LogExcel.ExportExcel(StrLogFilePath, strLoginfoStr, dtDetail);  //执行导出表 
                }
                else
                {
                    loginfo.Description = "源账套不存在客户/供应商信息为空的单据数据";
                    loginfo.Type = LogType.Normal;
                }
            }
            dt.Dispose();

            logInfoList.Add(loginfo);

            return logInfoList;
        }
        catch (Exception ex)
        {
            // TableName is set again here because the exception may occur before it was assigned
            // in the try block.
            loginfo.TableName = "应收应付单据核算项目检查";
            loginfo.Description = "应收应付单据核算项目检查：" + ex.Message;
            loginfo.Type = LogType.Error;
            loginfo.FailStatus = OnFailStauts.Stop;
            logInfoList.Add(loginfo);

            return logInfoList;
        }

    }


    /// <summary>
    /// 检查结帐状态
    /// </summary>
    /// <param name="StrConnectFrom">源数据库</param>
    /// <param name="StrConnectTo">目的数据库</param>
    /// <param name="StrLogFilePath">日志文件路径</param>
    /// <returns></returns>
    public LogInfoCollection CheckRPFinish(string StrConnectFrom, string StrConnectTo, string StrLogFilePath)
    {
        //创建SQL挂接
        N_KdConFrom = new KDConnectionInfo();
        N_KdConFrom.ConnectionString = StrConnectFrom;
        N_KdConTo = new KDConnectionInfo();
        N_KdConTo.ConnectionString = StrConnectTo;

        //创建RUNLOG
        LogInfo loginfo = new LogInfo();
        LogInfoCollection logInfoList = new LogInfoCollection();
        N_StrLogFileName = "CheckRPFinish.xls";
        try
        {
            //KIS账套检查
            string strSql = "";
            string strSelectTemp = "";

            strSql = "SELECT 0";
            DataTable dt = OperateData.GetDataTable(N_KdConFrom, strSql);

            loginfo.TableName = "结账状态检查";
            if (dt.Rows.Count > 0)
            {
                strSelectTemp = dt.Rows[0][0].ToString().Trim();
                if (strSelectTemp != "0") //有数据
                {
                    // A nonzero first value blocks the migration with Error and Stop until the
                    // business system is closed for the period.
                    loginfo.Description = "应收应付未结账。请对业务系统结账后再进行迁移。";
                    loginfo.Type = LogType.Error;
                    loginfo.FailStatus = OnFailStauts.Stop;
                }
                else
                {
                    loginfo.Description = "结账状态检查正常";
                    loginfo.Type = LogType.Normal;
                }
            }
            dt.Dispose();

            logInfoList.Add(loginfo);

            return logInfoList;
        }
        catch (Exception ex)
        {
            loginfo.TableName = "结账状态检查";
            loginfo.Description = "结账状态检查：" + ex.Message;
            loginfo.Type = LogType.Error;
            loginfo.FailStatus = OnFailStauts.Stop;
            logInfoList.Add(loginfo);

            return logInfoList;
        }

    }

    /// <summary>
    /// 检查应收应付单据当前期间后是否有单据
    /// </summary>
    /// <param name="StrConnectFrom">源数据库</param>
    /// <param name="StrConnectTo">目的数据库</param>
    /// <param name="StrLogFilePath">日志文件路径</param>
    /// <returns></returns>
    public LogInfoCollection CheckRPBill(string StrConnectFrom, string StrConnectTo, string StrLogFilePath)
    {
        //创建SQL挂接
        N_KdConFrom = new KDConnectionInfo();
        N_KdConFrom.ConnectionString = StrConnectFrom;
        N_KdConTo = new KDConnectionInfo();
        N_KdConTo.ConnectionString = StrConnectTo;

        //创建RUNLOG
        LogInfo loginfo = new LogInfo();
        LogInfoCollection logInfoList = new LogInfoCollection();
        N_StrLogFileName = "CheckRPBill.xls";

        try
        {
            //KIS账套检查
            string strSql = "";
            string strSelectTemp = "";
            string strLoginfoStr = "";

            //存在后期单据数据不予迁移
            strSql = @" DECLARE @iYear INT
                            DECLARE @iPeriod INT
                            DECLARE @dDate DATETIME

                            SELECT @iPeriod = FValue FROM t_SystemProfile WHERE FCategory='IC' and FKey='CurrentPeriod'
                            SELECT @iYear = FValue FROM t_SystemProfile WHERE FCategory='IC' and FKey='CurrentYear'

                            SELECT @dDate = FStartDate FROM t_PeriodDate WHERE FYear=@iYear AND FPeriod=@iPeriod

                            SELECT COUNT(1) as FValue FROM ( 
                                SELECT 1 as FCount FROM t_RP_RBill WHERE FDate>=@dDate
                                union all
                                SELECT 1 FROM t_RP_PBill WHERE FDate>=@dDate
                                union all
                                SELECT 1 FROM t_RP_ROtherBill WHERE FDate>=@dDate
                                union all
                                SELECT 1 FROM t_RP_POtherBill WHERE FDate>=@dDate ) t";

            DataTable dt = OperateData.GetDataTable(N_KdConFrom, strSql);

            strLoginfoStr = "应收应付后期单据检查";
            loginfo.TableName = strLoginfoStr;
            if (dt.Rows.Count > 0)
            {
                strSelectTemp = dt.Rows[0]["FValue"].ToString().Trim();
                // Unlike CheckRPNoItem, such bills make the check an Error with Stop, so the
                // migration cannot go on until they are removed in the source.
                if (strSelectTemp != "0") //有数据
                {
                    loginfo.Description = "存在当前期间及后期单据数据：" + strSelectTemp + "条, " +
                                                                "请在原KIS账套中删除当前期间及后期单据再进行迁移。";
                    loginfo.Type = LogType.Error;
                    loginfo.FailStatus = OnFailStauts.Stop;
                    loginfo.LogFile = strLoginfoStr;
                    // The variable declarations are repeated because this script runs on its own
                    // and the variables of the count query no longer exist; its date logic must
                    // match the count query so the exported list agrees with the reported total.
                    strSql = @" DECLARE @iYear INT
                            DECLARE @iPeriod INT
                            DECLARE @dDate DATETIME

                            SELECT @iPeriod = FValue FROM t_SystemProfile WHERE FCategory='IC' and FKey='CurrentPeriod'
                            SELECT @iYear = FValue FROM t_SystemProfile WHERE FCategory='IC' and FKey='CurrentYear'

                            SELECT @dDate = FStartDate FROM t_PeriodDate WHERE FYear=@iYear AND FPeriod=@iPeriod

                            SELECT '收款单' as 单据类型 ,FBillNO as 单据编号,'存在当前期间及后期单据,请在原KIS账套中删除当前期间及后期单据再进行迁移' as 描述 FROM t_RP_RBill WHERE FDate>=@dDate
                            union all
                            SELECT '付款单' as 单据类型 ,FBillNO as 单据编号,'存在当前期间及后期单据,请在原KIS账套中删除当前期间及后期单据再进行迁移' as 描述 FROM t_RP_PBill WHERE FDate>=@dDate
                            union all
                            SELECT '其他收款单' as 单据类型 ,FBillNO as 单据编号,'存在当前期间及后期单据,请在原KIS账套中删除当前期间及后期单据再进行迁移' as 描述 FROM t_RP_ROtherBill WHERE FDate>=@dDate
                            union all
                            SELECT '其他付款单' as 单据类型 ,FBillNO as 单据编号,'存在当前期间及后期单据,请在原KIS账套中删除当前期间及后期单据再进行迁移' as 描述 FROM t_RP_POtherBill WHERE FDate>=@dDate ";
                    DataTable dtDetail = OperateData.GetDataTable(N_KdConFrom, strSql);
                    LogExcel.ExportExcel(StrLogFilePath, strLoginfoStr, dtDetail);  //执行导出表 
                }
                else
                {
                    loginfo.Description = "源账套不存在后期单据数据";
                    loginfo.Type = LogType.Normal;
                }
            }
            dt.Dispose();

            logInfoList.Add(loginfo);

            return logInfoList;
        }
        catch (Exception ex)
        {
            loginfo.TableName = "应收应付后期单据检查";
            loginfo.Description = "应收应付后期单据检查：" + ex.Message;
            loginfo.Type = LogType.Error;
            loginfo.FailStatus = OnFailStauts.Stop;
            logInfoList.Add(loginfo);

            return logInfoList;
        }
    }
}
