/*
 * Runs a set of independent pre-migration checks against the source account set's database. Each
 * check counts supply-chain document entries of one kind and turns the count into a single LogInfo
 * result. Every public method follows the same path: it builds connection objects from the two
 * connection strings and stores them and a per-check log name in the instance fields. It then
 * sends one fixed SQL statement through OperateData.GetDataTable on the source connection and
 * reads the FValue column of the first row. A count other than "0" gives an Information entry
 * marked Failure, "0" gives a Success entry, and any exception gives a Fatal entry marked Aborted;
 * each call overwrites the shared fields, so the checks need no call order.
 */
using Kingdee.BOS.SystemFramework;
using System;
using System.Data;
using Kingdee.OCM.Solution;
using System.Data.SqlClient;

/// <summary>
/// Groups the supply-chain checks. No method reads a value left by another, and each returns its
/// own new LogInfoCollection, so callers can run any subset in any order and merge the collections.
/// </summary>
public class SCMData
{
    //数据来源帐套的数据库连接
    private KDConnectionInfo N_KdConFrom;
    //数据目标帐套的数据库连接
    private KDConnectionInfo N_KdConTo;

    //记录日志文件的名称
    private string N_StrLogFileName;


    #region  供应链系统检测

    #region  采购入库检测

    /// <summary>
    /// Counts entry rows of ICStockBill documents with FTranType 1 whose target warehouse
    /// (FDCStockID) is a t_Stock row with FTypeID 502. The query runs on the StrConnectFrom
    /// connection. The returned collection carries one LogInfo whose Type and FailStatus encode the
    /// outcome chosen at the branch below.
    /// </summary>
    public LogInfoCollection CheckCGRK(string StrConnectFrom, string StrConnectTo, string StrLogFilePath)
    {
        #region  检测

        // Both connection fields are rebuilt on every call, so after any check they hold the
        // strings passed to the most recent call on this instance.
        N_KdConFrom = new KDConnectionInfo();
        N_KdConFrom.ConnectionString = StrConnectFrom;
        N_KdConTo = new KDConnectionInfo();
        N_KdConTo.ConnectionString = StrConnectTo;

        LogInfo vLogInfo = new LogInfo();
        LogInfoCollection vLogInfoList = new LogInfoCollection();

        // Each check writes its own name into this shared field, replacing the name stored by an
        // earlier check.
        N_StrLogFileName = "CheckCGRK.xls";
        string StrTableName, StrSql, StrValue;
        DataTable Rs;
        try
        {

            StrSql = "";
            StrValue = "";

            //采购入库
            StrSql = "SELECT COUNT(1) as FValue FROM ( ";
            // The inner join yields one row per matching entry, so a bill with three qualifying
            // entries adds 3 to the count, not 1. An FDCStockID with no t_Stock row is not
            // counted, because IN matches only stock IDs that exist in t_Stock.
            StrSql += " Select t1.* From ICStockBill t1 Inner Join ICStockBillEntry t2 On t1.FInterID=t2.FInterID Where t1.FTranType=1 And t2.FDCStockID In (Select FItemID From t_Stock Where FTypeID=502) ) t";

            // Only the source connection is queried. The statement is a constant string with no
            // parameters, so the result depends only on the source database's contents.
            Rs = OperateData.GetDataTable(N_KdConFrom, StrSql);
            StrTableName = "供应链系统是否存在虚仓的采购入库单分录";

            vLogInfo.TableName = StrTableName;

            // A plain COUNT returns one row, so this guard only matters if the returned table is
            // empty. In that case the entry keeps just its TableName, and no Type or Description
            // is set before it is added.
            if (Rs.Rows.Count > 0)
            {
                StrValue = Rs.Rows[0]["FValue"].ToString();
                // The count is compared as text. A total of 0 renders as "0" and takes the Success
                // branch; any other total, for example 4, takes the Information branch.
                if (StrValue != "0")
                {
                    vLogInfo.Description = "KIS帐套中存在虚仓的采购入库单，此部分数据将迁移为K3的虚仓入库单。";
                    vLogInfo.Type = LogType.Information;
                    // A nonzero count is reported with Type Information but FailStatus Failure,
                    // and LogFile is set to the same caption used as TableName.
                    vLogInfo.FailStatus = OnFailStauts.Failure;
                    vLogInfo.LogFile = StrTableName;
                }
                else
                {
                    vLogInfo.Description = "源帐套中不存在虚仓的采购入库单";
                    // FailStatus and LogFile are not assigned on this path, so they keep whatever
                    // values a new LogInfo starts with.
                    vLogInfo.Type = LogType.Success;
                }
            }

            Rs.Dispose();

            // The collection returned from the normal path holds only the LogInfo built above.
            vLogInfoList.Add(vLogInfo);

            return vLogInfoList;

        }
        catch (Exception e)
        {
            // TableName is assigned again because GetDataTable can throw before the try block
            // reaches its own assignment. The exception message is appended to the caption so the
            // log shows which check failed and why.
            vLogInfo.TableName = "供应链系统是否存在虚仓的采购入库单分录";
            vLogInfo.Description = "供应链系统是否存在虚仓的采购入库单分录：" + e.Message;
            // Fatal with Aborted separates a check that could not run from one that ran and found
            // matching entries, which uses Information with Failure.
            vLogInfo.Type = LogType.Fatal;
            vLogInfo.FailStatus = OnFailStauts.Aborted;

            vLogInfoList.Add(vLogInfo);

            return vLogInfoList;
        }

        #endregion

    }

    #endregion 

    #region  暂估入库检测

    /// <summary>
    /// Performs the same count as CheckCGRK (FTranType 1, target warehouse with FTypeID 502),
    /// limited to bills dated before the inventory start period. On the same data its count is
    /// never larger than CheckCGRK's, because it applies the same filter plus a date cut-off. The
    /// mapping from count to LogInfo matches the other checks.
    /// </summary>
    public LogInfoCollection CheckZGRK(string StrConnectFrom, string StrConnectTo, string StrLogFilePath)
    {
        #region  检测

        N_KdConFrom = new KDConnectionInfo();
        N_KdConFrom.ConnectionString = StrConnectFrom;
        N_KdConTo = new KDConnectionInfo();
        N_KdConTo.ConnectionString = StrConnectTo;

        LogInfo vLogInfo = new LogInfo();
        LogInfoCollection vLogInfoList = new LogInfoCollection();

        N_StrLogFileName = "CheckZGRK.xls";
        string StrTableName, StrSql, StrValue;
        DataTable Rs;
        try
        {

            StrSql = "";
            StrValue = "";
            //暂估入库
            StrSql = "declare @str1 varchar(50) \n";
            StrSql += "  declare @str2 varchar(50) \n";
            StrSql += "  declare @str3 varchar(50) \n";
            // Reads the start year and period as text from t_SystemProfile under category IC. If
            // no row matches, the SELECT assignment leaves the variable at NULL from its DECLARE.
            StrSql += "      select @str1= FValue from t_SystemProfile where FKey='StartYear' and FCategory='IC'   \n";
            StrSql += "      select @str2= FValue from t_SystemProfile where FKey='StartPeriod' and FCategory='IC' \n";
            // Single-digit periods are padded so the period part of the cut-off always has two
            // digits. For example, '3' becomes '03', while '11' goes through the else branch
            // unchanged.
            StrSql += "      if @str2 in ('1','2','3','4','5','6','7','8','9') \n";
            StrSql += "          select @str2='0'+@str2 \n";
            StrSql += "      else \n";
            StrSql += "          select @str2=@str2 \n";
            // If either profile value is NULL or empty, the whole BEGIN block is skipped and the
            // batch returns no result set, so no count is produced.
            StrSql += "if isnull(@str1,'')<>'' and isnull(@str2,'')<>'' \n";
            // There is no newline after begin, but the next piece starts with spaces, so the
            // keywords stay separated.
            StrSql += " begin";
            // Builds the cut-off as year-period-01. With period '3' the string ends in '-03-01',
            // the first day of the start period.
            StrSql += "      select @str3=@str1 + '-'+ @str2 + '-'+ '01' \n";
            StrSql += "SELECT COUNT(1) as FValue FROM ( ";
            // CONVERT with style 112 does not reformat a varchar input, so FDate is compared
            // against the year-period-01 string as built. Only bills dated strictly before the
            // first day of the start period are counted.
            StrSql += " Select t1.* From ICStockBill t1 Inner Join ICStockBillEntry t2 On t1.FInterID=t2.FInterID Where t1.FTranType=1 And t2.FDCStockID In (Select FItemID From t_Stock Where FTypeID=502) And t1.FDate<(SELECT CONVERT(varchar(50), @str3, 112)) ) t";
            StrSql += " end \n";
            
            Rs = OperateData.GetDataTable(N_KdConFrom, StrSql);
            StrTableName = "供应链系统是否存在虚仓的启用期前的暂估入库单分录";

            vLogInfo.TableName = StrTableName;

            // When the start profile is missing, the batch yields no count row. If the table then
            // comes back with no rows, this branch is skipped and the entry carries only its
            // TableName.
            if (Rs.Rows.Count > 0)
            {
                StrValue = Rs.Rows[0]["FValue"].ToString();
                // "0" means no entries before the start period. A nonzero count is reported as
                // data that will not be migrated, as the message states.
                if (StrValue != "0")
                {
                    vLogInfo.Description = "KIS帐套中存在虚仓的启用期前的暂估入库单，此部分数据将不予迁移。";
                    vLogInfo.Type = LogType.Information;
                    vLogInfo.FailStatus = OnFailStauts.Failure;
                    vLogInfo.LogFile = StrTableName;
                }
                else
                {
                    vLogInfo.Description = "源帐套中不存在虚仓的启用期前的暂估入库单";
                    vLogInfo.Type = LogType.Success;
                }
            }

            // The table is released once its single value has been copied into StrValue.
            Rs.Dispose();

            vLogInfoList.Add(vLogInfo);

            return vLogInfoList;

        }
        catch (Exception e)
        {
            // TableName is reset for the same reason as in CheckCGRK: the batch can throw before
            // the try block assigns it. Errors from the T-SQL batch itself, such as a conversion
            // failure on the cut-off string, also end up here.
            vLogInfo.TableName = "供应链系统是否存在虚仓的启用期前的暂估入库单分录";
            vLogInfo.Description = "供应链系统是否存在虚仓的启用期前的暂估入库单分录：" + e.Message;
            vLogInfo.Type = LogType.Fatal;
            vLogInfo.FailStatus = OnFailStauts.Aborted;

            vLogInfoList.Add(vLogInfo);

            return vLogInfoList;
        }

        #endregion
    }
    #endregion 

    #region  销售出库检测

    /// <summary>
    /// Counts entry rows of FTranType 21 bills whose target warehouse (FDCStockID) has FTypeID 502.
    /// The per-entry counting and the LogInfo mapping are the same as in CheckCGRK.
    /// </summary>
    public LogInfoCollection CheckXSCK(string StrConnectFrom, string StrConnectTo, string StrLogFilePath)
    {
        #region  检测

        // As in every check, both connections are rebuilt from the arguments, so the instance
        // needs no setup call before this method.
        N_KdConFrom = new KDConnectionInfo();
        N_KdConFrom.ConnectionString = StrConnectFrom;
        N_KdConTo = new KDConnectionInfo();
        N_KdConTo.ConnectionString = StrConnectTo;

        LogInfo vLogInfo = new LogInfo();
        LogInfoCollection vLogInfoList = new LogInfoCollection();

        N_StrLogFileName = "CheckXSCK.xls";
        string StrTableName, StrSql, StrValue;
        DataTable Rs;
        try
        {

            StrSql = "";
            StrValue = "";

            //销售出库
            StrSql = "SELECT COUNT(1) as FValue FROM ( ";
            // Only the transaction type differs from CheckCGRK's query. The warehouse side tested
            // is still FDCStockID.
            StrSql += " Select t1.* From ICStockBill t1 Inner Join ICStockBillEntry t2 On t1.FInterID=t2.FInterID Where t1.FTranType=21 And t2.FDCStockID In (Select FItemID From t_Stock Where FTypeID=502) ) t";

            Rs = OperateData.GetDataTable(N_KdConFrom, StrSql);
            StrTableName = "供应链系统是否存在虚仓的销售出库单分录";

            vLogInfo.TableName = StrTableName;

            if (Rs.Rows.Count > 0)
            {
                // FValue is read by column name, so the alias in the SQL above must stay FValue.
                StrValue = Rs.Rows[0]["FValue"].ToString();
                // Any nonzero count, however large, produces the same Information/Failure entry;
                // the number itself is not copied into the log.
                if (StrValue != "0")
                {
                    vLogInfo.Description = "KIS帐套中存在虚仓的销售出库单，此部分数据将迁移为K3的虚仓出库单。";
                    vLogInfo.Type = LogType.Information;
                    vLogInfo.FailStatus = OnFailStauts.Failure;
                    vLogInfo.LogFile = StrTableName;
                }
                else
                {
                    vLogInfo.Description = "源帐套中不存在虚仓的销售出库单";
                    vLogInfo.Type = LogType.Success;
                }
            }

            Rs.Dispose();

            vLogInfoList.Add(vLogInfo);

            return vLogInfoList;

        }
        catch (Exception e)
        {
            // On failure, the caption plus the exception message becomes the Description, and
            // FailStatus Aborted marks the check as not completed.
            vLogInfo.TableName = "供应链系统是否存在虚仓的销售出库单分录";
            vLogInfo.Description = "供应链系统是否存在虚仓的销售出库单分录：" + e.Message;
            vLogInfo.Type = LogType.Fatal;
            vLogInfo.FailStatus = OnFailStauts.Aborted;

            vLogInfoList.Add(vLogInfo);

            return vLogInfoList;
        }

        #endregion
    }

    #endregion

    #region  未核销销售出库检测

    /// <summary>
    /// Counts the same FTranType 21 entries as CheckXSCK, limited to bills dated before the
    /// inventory start period. It uses the same cut-off batch as CheckZGRK. The query tests only
    /// transaction type, target warehouse and date.
    /// </summary>
    public LogInfoCollection CheckWXSCK(string StrConnectFrom, string StrConnectTo, string StrLogFilePath)
    {
        #region  检测

        N_KdConFrom = new KDConnectionInfo();
        N_KdConFrom.ConnectionString = StrConnectFrom;
        N_KdConTo = new KDConnectionInfo();
        N_KdConTo.ConnectionString = StrConnectTo;

        LogInfo vLogInfo = new LogInfo();
        LogInfoCollection vLogInfoList = new LogInfoCollection();

        N_StrLogFileName = "CheckWXSCK.xls";
        string StrTableName, StrSql, StrValue;
        DataTable Rs;
        try
        {

            StrSql = "";
            StrValue = "";

            //销售出库

            StrSql = "declare @str1 varchar(50) \n";
            StrSql += "  declare @str2 varchar(50) \n";
            StrSql += "  declare @str3 varchar(50) \n";
            // Start year and period come from the same IC profile keys as in CheckZGRK, so both
            // date-limited checks use the same cut-off.
            StrSql += "      select @str1= FValue from t_SystemProfile where FKey='StartYear' and FCategory='IC'   \n";
            StrSql += "      select @str2= FValue from t_SystemProfile where FKey='StartPeriod' and FCategory='IC' \n";
            // Padding keeps the period part at two digits; '7' becomes '07', while '10', '11' and
            // '12' are left as stored.
            StrSql += "      if @str2 in ('1','2','3','4','5','6','7','8','9') \n";
            StrSql += "          select @str2='0'+@str2 \n";
            StrSql += "      else \n";
            StrSql += "          select @str2=@str2 \n";
            // An empty or missing start year or period skips the count entirely, as in CheckZGRK.
            StrSql += "if isnull(@str1,'')<>'' and isnull(@str2,'')<>'' \n";
            StrSql += " begin";
            StrSql += "      select @str3=@str1 + '-'+ @str2 + '-'+ '01' \n";
            StrSql += "SELECT COUNT(1) as FValue FROM ( ";
            // This is CheckXSCK's filter plus the FDate cut-off, so on the same data this count is
            // never larger than CheckXSCK's.
            StrSql += " Select t1.* From ICStockBill t1 Inner Join ICStockBillEntry t2 On t1.FInterID=t2.FInterID Where t1.FTranType=21 And t2.FDCStockID In (Select FItemID From t_Stock Where FTypeID=502) And t1.FDate<(SELECT CONVERT(varchar(50), @str3, 112)) ) t";
            StrSql += " end \n";
            Rs = OperateData.GetDataTable(N_KdConFrom, StrSql);
            StrTableName = "供应链系统是否存在虚仓的启用期前的未核销销售出库分录";

            vLogInfo.TableName = StrTableName;

            // With no start profile, the table may hold no rows, and the entry is then added with
            // only its TableName.
            if (Rs.Rows.Count > 0)
            {
                StrValue = Rs.Rows[0]["FValue"].ToString();
                if (StrValue != "0")
                {
                    vLogInfo.Description = "KIS帐套中存在虚仓的启用期前的未核销销售出库单，此部分数据将不予迁移。";
                    vLogInfo.Type = LogType.Information;
                    vLogInfo.FailStatus = OnFailStauts.Failure;
                    vLogInfo.LogFile = StrTableName;
                }
                else
                {
                    vLogInfo.Description = "源帐套中不存在虚仓的启用期前的未核销销售出库单";
                    vLogInfo.Type = LogType.Success;
                }
            }

            Rs.Dispose();

            vLogInfoList.Add(vLogInfo);

            return vLogInfoList;

        }
        catch (Exception e)
        {
            // The catch repeats the try block's caption so an aborted entry lines up with the
            // entry this check produces when it succeeds.
            vLogInfo.TableName = "供应链系统是否存在虚仓的启用期前的未核销销售出库分录";
            vLogInfo.Description = "供应链系统是否存在虚仓的启用期前的未核销销售出库分录：" + e.Message;
            vLogInfo.Type = LogType.Fatal;
            vLogInfo.FailStatus = OnFailStauts.Aborted;

            vLogInfoList.Add(vLogInfo);

            return vLogInfoList;
        }

        #endregion
    }

    #endregion 

    #region  盘盈入库单检测

    /// <summary>
    /// Counts FTranType 40 entries whose target warehouse (FDCStockID) has FTypeID 502. Its shape
    /// and LogInfo mapping are the same as CheckCGRK.
    /// </summary>
    public LogInfoCollection CheckPYRK(string StrConnectFrom, string StrConnectTo, string StrLogFilePath)
    {
        #region  检测

        N_KdConFrom = new KDConnectionInfo();
        N_KdConFrom.ConnectionString = StrConnectFrom;
        N_KdConTo = new KDConnectionInfo();
        N_KdConTo.ConnectionString = StrConnectTo;

        LogInfo vLogInfo = new LogInfo();
        LogInfoCollection vLogInfoList = new LogInfoCollection();

        N_StrLogFileName = "CheckPYRK.xls";
        string StrTableName, StrSql, StrValue;
        DataTable Rs;
        try
        {

            StrSql = "";
            StrValue = "";

            //盘盈入库单
            StrSql = "SELECT COUNT(1) as FValue FROM ( ";
            // A bill is counted once per entry that meets both the type and the warehouse
            // condition.
            StrSql += " Select t1.* From ICStockBill t1 Inner Join ICStockBillEntry t2 On t1.FInterID=t2.FInterID Where t1.FTranType=40 And t2.FDCStockID In (Select FItemID From t_Stock Where FTypeID=502) ) t";

            Rs = OperateData.GetDataTable(N_KdConFrom, StrSql);
            StrTableName = "供应链系统是否存在虚仓的盘盈入库单分录";

            vLogInfo.TableName = StrTableName;

            if (Rs.Rows.Count > 0)
            {
                StrValue = Rs.Rows[0]["FValue"].ToString();
                // "0" leads to Success; any other count leads to Information with FailStatus
                // Failure and LogFile set to the caption.
                if (StrValue != "0")
                {
                    vLogInfo.Description = "KIS帐套中存在虚仓的盘盈入库单，此部分数据将迁移为虚仓入库单。";
                    vLogInfo.Type = LogType.Information;
                    vLogInfo.FailStatus = OnFailStauts.Failure;
                    vLogInfo.LogFile = StrTableName;
                }
                else
                {
                    vLogInfo.Description = "源帐套中不存在虚仓的盘盈入库单";
                    vLogInfo.Type = LogType.Success;
                }
            }

            Rs.Dispose();

            vLogInfoList.Add(vLogInfo);

            return vLogInfoList;

        }
        catch (Exception e)
        {
            // A failure in GetDataTable lands here with TableName not yet set, so it is assigned
            // before the entry is added.
            vLogInfo.TableName = "供应链系统是否存在虚仓的盘盈入库单分录";
            vLogInfo.Description = "供应链系统是否存在虚仓的盘盈入库单分录：" + e.Message;
            vLogInfo.Type = LogType.Fatal;
            vLogInfo.FailStatus = OnFailStauts.Aborted;

            vLogInfoList.Add(vLogInfo);

            return vLogInfoList;
        }

        #endregion
    }

    #endregion 

    #region  其他入库单检测

    /// <summary>
    /// Counts FTranType 10 entries whose target warehouse (FDCStockID) has FTypeID 502, with the
    /// same per-entry counting and result mapping as CheckCGRK.
    /// </summary>
    public LogInfoCollection CheckQTRK(string StrConnectFrom, string StrConnectTo, string StrLogFilePath)
    {
        #region  检测

        N_KdConFrom = new KDConnectionInfo();
        N_KdConFrom.ConnectionString = StrConnectFrom;
        N_KdConTo = new KDConnectionInfo();
        N_KdConTo.ConnectionString = StrConnectTo;

        LogInfo vLogInfo = new LogInfo();
        LogInfoCollection vLogInfoList = new LogInfoCollection();

        N_StrLogFileName = "CheckQTRK.xls";
        string StrTableName, StrSql, StrValue;
        DataTable Rs;
        try
        {

            StrSql = "";
            StrValue = "";
 
            //其他入库单
            StrSql = "SELECT COUNT(1) as FValue FROM ( ";
            // The join and warehouse subquery are the same as in the other single-warehouse
            // checks; only the FTranType value changes.
            StrSql += " Select t1.* From ICStockBill t1 Inner Join ICStockBillEntry t2 On t1.FInterID=t2.FInterID Where t1.FTranType=10 And t2.FDCStockID In (Select FItemID From t_Stock Where FTypeID=502) ) t";

            Rs = OperateData.GetDataTable(N_KdConFrom, StrSql);
            StrTableName = "供应链系统是否存在虚仓的其他入库单分录";

            vLogInfo.TableName = StrTableName;

            if (Rs.Rows.Count > 0)
            {
                StrValue = Rs.Rows[0]["FValue"].ToString();
                // The text comparison works because COUNT always yields a whole number; "0" means
                // no matching entries.
                if (StrValue != "0")
                {
                    vLogInfo.Description = "KIS帐套中存在虚仓的其他入库单，此部分数据将迁移为虚仓入库单。";
                    vLogInfo.Type = LogType.Information;
                    vLogInfo.FailStatus = OnFailStauts.Failure;
                    vLogInfo.LogFile = StrTableName;
                }
                else
                {
                    vLogInfo.Description = "源帐套中不存在虚仓的其他入库单";
                    vLogInfo.Type = LogType.Success;
                }
            }

            Rs.Dispose();

            vLogInfoList.Add(vLogInfo);

            return vLogInfoList;

        }
        catch (Exception e)
        {
            // Fatal with Aborted records that the query could not be run, not that entries were
            // found.
            vLogInfo.TableName = "供应链系统是否存在虚仓的其他入库单分录";
            vLogInfo.Description = "供应链系统是否存在虚仓的其他入库单分录：" + e.Message;
            vLogInfo.Type = LogType.Fatal;
            vLogInfo.FailStatus = OnFailStauts.Aborted;

            vLogInfoList.Add(vLogInfo);

            return vLogInfoList;
        }

        #endregion
    }

    #endregion

    #region  其他出库单检测

    /// <summary>
    /// Counts FTranType 29 entries whose FDCStockID has FTypeID 502. The structure and mapping are
    /// the same as the other single-warehouse checks.
    /// </summary>
    public LogInfoCollection CheckQTCK(string StrConnectFrom, string StrConnectTo, string StrLogFilePath)
    {
        #region  检测

        N_KdConFrom = new KDConnectionInfo();
        N_KdConFrom.ConnectionString = StrConnectFrom;
        N_KdConTo = new KDConnectionInfo();
        N_KdConTo.ConnectionString = StrConnectTo;

        LogInfo vLogInfo = new LogInfo();
        LogInfoCollection vLogInfoList = new LogInfoCollection();

        N_StrLogFileName = "CheckQTCK.xls";
        string StrTableName, StrSql, StrValue;
        DataTable Rs;
        try
        {

            StrSql = "";
            StrValue = "";

            //其他出库单
            StrSql = "SELECT COUNT(1) as FValue FROM ( ";
            // This check tests the FDCStockID side. CheckSCLL is the only single-warehouse check
            // that tests FSCStockID instead.
            StrSql += " Select t1.* From ICStockBill t1 Inner Join ICStockBillEntry t2 On t1.FInterID=t2.FInterID Where t1.FTranType=29 And t2.FDCStockID In (Select FItemID From t_Stock Where FTypeID=502) ) t";

            Rs = OperateData.GetDataTable(N_KdConFrom, StrSql);
            StrTableName = "供应链系统是否存在虚仓的其他出库单分录";

            vLogInfo.TableName = StrTableName;

            if (Rs.Rows.Count > 0)
            {
                StrValue = Rs.Rows[0]["FValue"].ToString();
                // A nonzero count yields an Information entry with Failure status; zero yields
                // Success with FailStatus left unassigned.
                if (StrValue != "0")
                {
                    vLogInfo.Description = "KIS帐套中存在虚仓的其他出库单，此部分数据将迁移为虚仓出库单。";
                    vLogInfo.Type = LogType.Information;
                    vLogInfo.FailStatus = OnFailStauts.Failure;
                    vLogInfo.LogFile = StrTableName;
                }
                else
                {
                    vLogInfo.Description = "源帐套中不存在虚仓的其他出库单";
                    vLogInfo.Type = LogType.Success;
                }
            }

            Rs.Dispose();

            vLogInfoList.Add(vLogInfo);

            return vLogInfoList;

        }
        catch (Exception e)
        {
            // As in the other checks, the error entry replaces TableName and Description and sets
            // Type and FailStatus.
            vLogInfo.TableName = "供应链系统是否存在虚仓的其他出库单分录";
            vLogInfo.Description = "供应链系统是否存在虚仓的其他出库单分录：" + e.Message;
            vLogInfo.Type = LogType.Fatal;
            vLogInfo.FailStatus = OnFailStauts.Aborted;

            vLogInfoList.Add(vLogInfo);

            return vLogInfoList;
        }

        #endregion
    }

    #endregion

    #region  实仓虚仓调拨单检测

    /// <summary>
    /// Counts FTranType 41 entries that move stock from a warehouse whose FTypeID is not 502 into
    /// one whose FTypeID is 502. The source side (FSCStockID) and the target side (FDCStockID) are
    /// tested separately.
    /// </summary>
    public LogInfoCollection CheckSXDB(string StrConnectFrom, string StrConnectTo, string StrLogFilePath)
    {
        #region  检测

        N_KdConFrom = new KDConnectionInfo();
        N_KdConFrom.ConnectionString = StrConnectFrom;
        N_KdConTo = new KDConnectionInfo();
        N_KdConTo.ConnectionString = StrConnectTo;

        LogInfo vLogInfo = new LogInfo();
        LogInfoCollection vLogInfoList = new LogInfoCollection();

        N_StrLogFileName = "CheckSXDB.xls";
        string StrTableName, StrSql, StrValue;
        DataTable Rs;
        try
        {

            StrSql = "";
            StrValue = "";

            //实仓到虚仓调拨单
            StrSql = "SELECT COUNT(1) as FValue FROM ( ";
            // Together with CheckXSDB and CheckXXDB, this splits FTranType 41 entries by the
            // warehouse type on each side. An entry whose two warehouses both have an FTypeID
            // other than 502 matches none of the three. So does an entry whose FSCStockID or
            // FDCStockID has no t_Stock row, since both conditions use IN.
            StrSql += " Select t1.* From ICStockBill t1 Inner Join ICStockBillEntry t2 On t1.FInterID=t2.FInterID Where t1.FTranType=41 And t2.FDCStockID In (Select FItemID From t_Stock Where FTypeID=502) And t2.FSCStockID In (Select FItemID From t_Stock Where FTypeID<>502) ) t";

            Rs = OperateData.GetDataTable(N_KdConFrom, StrSql);
            StrTableName = "供应链系统是否存在由实仓到虚仓的调拨单分录";

            vLogInfo.TableName = StrTableName;

            if (Rs.Rows.Count > 0)
            {
                StrValue = Rs.Rows[0]["FValue"].ToString();
                // A nonzero count is reported as entries that, per the message, will be split into
                // two kinds of documents during migration.
                if (StrValue != "0")
                {
                    vLogInfo.Description = "KIS帐套中存在由实仓到虚仓的调拨单，此部分数据将拆分迁移为其他出库与虚仓入库。";
                    vLogInfo.Type = LogType.Information;
                    vLogInfo.FailStatus = OnFailStauts.Failure;
                    vLogInfo.LogFile = StrTableName;
                }
                else
                {
                    vLogInfo.Description = "源帐套中不存在由实仓到虚仓的调拨单";
                    vLogInfo.Type = LogType.Success;
                }
            }

            Rs.Dispose();

            vLogInfoList.Add(vLogInfo);

            return vLogInfoList;

        }
        catch (Exception e)
        {
            // On error, the caption for this direction is used so the three transfer checks stay
            // distinguishable in the log.
            vLogInfo.TableName = "供应链系统是否存在由实仓到虚仓的调拨单分录";
            vLogInfo.Description = "供应链系统是否存在由实仓到虚仓的调拨单分录：" + e.Message;
            vLogInfo.Type = LogType.Fatal;
            vLogInfo.FailStatus = OnFailStauts.Aborted;

            vLogInfoList.Add(vLogInfo);

            return vLogInfoList;
        }

        #endregion

    }

    #endregion 

    #region  虚仓实仓调拨单检测

    /// <summary>
    /// Counts FTranType 41 entries whose source warehouse (FSCStockID) has FTypeID 502 and whose
    /// target warehouse (FDCStockID) has another FTypeID. It is the reverse direction of CheckSXDB,
    /// with the same result mapping.
    /// </summary>
    public LogInfoCollection CheckXSDB(string StrConnectFrom, string StrConnectTo, string StrLogFilePath)
    {
        #region  检测

        N_KdConFrom = new KDConnectionInfo();
        N_KdConFrom.ConnectionString = StrConnectFrom;
        N_KdConTo = new KDConnectionInfo();
        N_KdConTo.ConnectionString = StrConnectTo;

        LogInfo vLogInfo = new LogInfo();
        LogInfoCollection vLogInfoList = new LogInfoCollection();

        N_StrLogFileName = "CheckXSDB.xls";
        string StrTableName, StrSql, StrValue;
        DataTable Rs;
        try
        {

            StrSql = "";
            StrValue = "";

            //虚仓到实仓调拨单
            StrSql = "SELECT COUNT(1) as FValue FROM ( ";
            // The conditions are the mirror of CheckSXDB's. The target side must exist in t_Stock
            // with FTypeID other than 502, and the source side must have FTypeID 502.
            StrSql += " Select t1.* From ICStockBill t1 Inner Join ICStockBillEntry t2 On t1.FInterID=t2.FInterID Where t1.FTranType=41 And t2.FDCStockID In (Select FItemID From t_Stock Where FTypeID<>502) And t2.FSCStockID In (Select FItemID From t_Stock Where FTypeID=502) ) t";

            Rs = OperateData.GetDataTable(N_KdConFrom, StrSql);
            StrTableName = "供应链系统是否存在由虚仓到实仓的调拨单分录";

            vLogInfo.TableName = StrTableName;

            if (Rs.Rows.Count > 0)
            {
                StrValue = Rs.Rows[0]["FValue"].ToString();
                // "0" leads to Success; any other total is reported with FailStatus Failure and
                // LogFile set to the caption.
                if (StrValue != "0")
                {
                    vLogInfo.Description = "KIS帐套中存在由虚仓到实仓的调拨单，此部分数据将拆分迁移为其他入库与虚仓出库。";
                    vLogInfo.Type = LogType.Information;
                    vLogInfo.FailStatus = OnFailStauts.Failure;
                    vLogInfo.LogFile = StrTableName;
                }
                else
                {
                    vLogInfo.Description = "源帐套中不存在由虚仓到实仓的调拨单";
                    vLogInfo.Type = LogType.Success;
                }
            }

            Rs.Dispose();

            vLogInfoList.Add(vLogInfo);

            return vLogInfoList;

        }
        catch (Exception e)
        {
            // A query failure is recorded under the same caption as the try block, with Fatal and
            // Aborted.
            vLogInfo.TableName = "供应链系统是否存在由虚仓到实仓的调拨单分录";
            vLogInfo.Description = "供应链系统是否存在由虚仓到实仓的调拨单分录：" + e.Message;
            vLogInfo.Type = LogType.Fatal;
            vLogInfo.FailStatus = OnFailStauts.Aborted;

            vLogInfoList.Add(vLogInfo);

            return vLogInfoList;
        }

        #endregion

    }

    #endregion 

    #region  虚仓之间调拨单检测

    /// <summary>
    /// Counts FTranType 41 entries where both the source (FSCStockID) and the target (FDCStockID)
    /// warehouses have FTypeID 502. This completes the three-way split with CheckSXDB and
    /// CheckXSDB.
    /// </summary>
    public LogInfoCollection CheckXXDB(string StrConnectFrom, string StrConnectTo, string StrLogFilePath)
    {
        #region  检测

        N_KdConFrom = new KDConnectionInfo();
        N_KdConFrom.ConnectionString = StrConnectFrom;
        N_KdConTo = new KDConnectionInfo();
        N_KdConTo.ConnectionString = StrConnectTo;

        LogInfo vLogInfo = new LogInfo();
        LogInfoCollection vLogInfoList = new LogInfoCollection();

        N_StrLogFileName = "CheckXXDB.xls";
        string StrTableName, StrSql, StrValue;
        DataTable Rs;
        try
        {

            StrSql = "";
            StrValue = "";

            //虚仓之间调拨单
            StrSql = "SELECT COUNT(1) as FValue FROM ( ";
            // Both subqueries read t_Stock with the same condition, so an entry counts only when
            // each side independently resolves to an FTypeID 502 warehouse.
            StrSql += "Select t1.* From ICStockBill t1 Inner Join ICStockBillEntry t2 On t1.FInterID=t2.FInterID Where t1.FTranType=41 And t2.FDCStockID In (Select FItemID From t_Stock Where FTypeID=502) And t2.FSCStockID In (Select FItemID From t_Stock Where FTypeID=502) ) t";

            Rs = OperateData.GetDataTable(N_KdConFrom, StrSql);
            StrTableName = "供应链系统是否存在由虚仓到虚仓的调拨单分录";

            vLogInfo.TableName = StrTableName;

            if (Rs.Rows.Count > 0)
            {
                StrValue = Rs.Rows[0]["FValue"].ToString();
                // A nonzero count produces the Information/Failure entry; the message describes
                // these entries as transfers between warehouses of that type.
                if (StrValue != "0")
                {
                    vLogInfo.Description = "KIS帐套中存在虚仓之间的调拨单，此部分数据将迁移为虚仓调拨单。";
                    vLogInfo.Type = LogType.Information;
                    vLogInfo.FailStatus = OnFailStauts.Failure;
                    vLogInfo.LogFile = StrTableName;
                }
                else
                {
                    vLogInfo.Description = "源帐套中不存在虚仓之间的调拨单";
                    vLogInfo.Type = LogType.Success;
                }
            }

            Rs.Dispose();

            vLogInfoList.Add(vLogInfo);

            return vLogInfoList;

        }
        catch (Exception e)
        {
            // As elsewhere, the catch path reassigns TableName, because the failure can come
            // before the try block sets it.
            vLogInfo.TableName = "供应链系统是否存在由虚仓到虚仓的调拨单分录";
            vLogInfo.Description = "供应链系统是否存在由虚仓到虚仓的调拨单分录：" + e.Message;
            vLogInfo.Type = LogType.Fatal;
            vLogInfo.FailStatus = OnFailStauts.Aborted;

            vLogInfoList.Add(vLogInfo);

            return vLogInfoList;
        }

        #endregion

    }

    #endregion 

    #region  生产领料检测

    /// <summary>
    /// Counts FTranType 24 entries whose source warehouse (FSCStockID) has FTypeID 502. The result
    /// mapping is the same as the other checks.
    /// </summary>
    public LogInfoCollection CheckSCLL(string StrConnectFrom, string StrConnectTo, string StrLogFilePath)
    {
        #region  检测

        N_KdConFrom = new KDConnectionInfo();
        N_KdConFrom.ConnectionString = StrConnectFrom;
        N_KdConTo = new KDConnectionInfo();
        N_KdConTo.ConnectionString = StrConnectTo;

        LogInfo vLogInfo = new LogInfo();
        LogInfoCollection vLogInfoList = new LogInfoCollection();

        N_StrLogFileName = "CheckSCLL.xls";
        string StrTableName, StrSql, StrValue;
        DataTable Rs;
        try
        {

            StrSql = "";
            StrValue = "";

            //生产领料
            StrSql = "SELECT COUNT(1) as FValue FROM ( ";
            // This is the only single-warehouse check that tests FSCStockID, the issuing side,
            // instead of FDCStockID. An entry whose target warehouse has FTypeID 502 but whose
            // source does not is not counted here.
            StrSql += " Select t1.* From ICStockBill t1 Inner Join ICStockBillEntry t2 On t1.FInterID=t2.FInterID Where t1.FTranType=24 And t2.FSCStockID In (Select FItemID From t_Stock Where FTypeID=502) ) t";

            Rs = OperateData.GetDataTable(N_KdConFrom, StrSql);
            StrTableName = "供应链系统是否存在虚仓的生产领料分录";

            vLogInfo.TableName = StrTableName;

            if (Rs.Rows.Count > 0)
            {
                StrValue = Rs.Rows[0]["FValue"].ToString();
                // A nonzero count yields Information with Failure; zero yields Success.
                if (StrValue != "0")
                {
                    vLogInfo.Description = "KIS帐套中存在虚仓的生产领料记录，此部分数据将迁移为K3的受托加工领料单。";
                    vLogInfo.Type = LogType.Information;
                    vLogInfo.FailStatus = OnFailStauts.Failure;
                    vLogInfo.LogFile = StrTableName;
                }
                else
                {
                    vLogInfo.Description = "源帐套中不存在虚仓的生产领料记录";
                    vLogInfo.Type = LogType.Success;
                }
            }

            Rs.Dispose();

            vLogInfoList.Add(vLogInfo);

            return vLogInfoList;

        }
        catch (Exception e)
        {
            // On exception, the entry is rebuilt as Fatal/Aborted under this check's caption.
            vLogInfo.TableName = "供应链系统是否存在虚仓的生产领料分录";
            vLogInfo.Description = "供应链系统是否存在虚仓的生产领料分录：" + e.Message;
            vLogInfo.Type = LogType.Fatal;
            vLogInfo.FailStatus = OnFailStauts.Aborted;

            vLogInfoList.Add(vLogInfo);

            return vLogInfoList;
        }

        #endregion
    }

    #endregion 


    #region  盘亏损毁单检测

    /// <summary>
    /// Counts FTranType 43 entries whose FDCStockID has FTypeID 502, with the same per-entry
    /// counting and result mapping as CheckCGRK.
    /// </summary>
    public LogInfoCollection CheckPKSH(string StrConnectFrom, string StrConnectTo, string StrLogFilePath)
    {
        #region  检测

        N_KdConFrom = new KDConnectionInfo();
        N_KdConFrom.ConnectionString = StrConnectFrom;
        N_KdConTo = new KDConnectionInfo();
        N_KdConTo.ConnectionString = StrConnectTo;

        LogInfo vLogInfo = new LogInfo();
        LogInfoCollection vLogInfoList = new LogInfoCollection();

        N_StrLogFileName = "CheckPKSH.xls";
        string StrTableName, StrSql, StrValue;
        DataTable Rs;
        try
        {

            StrSql = "";
            StrValue = "";

            //盘亏损毁单
            StrSql = "SELECT COUNT(1) as FValue FROM ( ";
            // Only the FTranType value separates this query from CheckPYRK's, which uses 40.
            StrSql += " Select t1.* From ICStockBill t1 Inner Join ICStockBillEntry t2 On t1.FInterID=t2.FInterID Where t1.FTranType=43 And t2.FDCStockID In (Select FItemID From t_Stock Where FTypeID=502) ) t";

            Rs = OperateData.GetDataTable(N_KdConFrom, StrSql);
            StrTableName = "供应链系统是否存在虚仓的盘亏损毁单分录";

            vLogInfo.TableName = StrTableName;

            if (Rs.Rows.Count > 0)
            {
                StrValue = Rs.Rows[0]["FValue"].ToString();
                // A nonzero count is reported as Information with FailStatus Failure; zero is
                // reported as Success.
                if (StrValue != "0")
                {
                    vLogInfo.Description = "KIS帐套中存在虚仓的盘亏损毁单，此部分数据将迁移为虚仓出库单。";
                    vLogInfo.Type = LogType.Information;
                    vLogInfo.FailStatus = OnFailStauts.Failure;
                    vLogInfo.LogFile = StrTableName;
                }
                else
                {
                    vLogInfo.Description = "源帐套中不存在虚仓的盘亏损毁单";
                    vLogInfo.Type = LogType.Success;
                }
            }

            Rs.Dispose();

            vLogInfoList.Add(vLogInfo);

            return vLogInfoList;

        }
        catch (Exception e)
        {
            // The exception message is appended to this check's caption to form the Description.
            vLogInfo.TableName = "供应链系统是否存在虚仓的盘亏损毁单分录";
            vLogInfo.Description = "供应链系统是否存在虚仓的盘亏损毁单分录：" + e.Message;
            vLogInfo.Type = LogType.Fatal;
            vLogInfo.FailStatus = OnFailStauts.Aborted;

            vLogInfoList.Add(vLogInfo);

            return vLogInfoList;
        }

        #endregion
    }

    #endregion 

    #region  拆卸单检测

    /// <summary>
    /// Counts ICChange header rows with FTranType 1. There is no join and no warehouse filter, so
    /// it counts whole bills, not entries. Any such bill, whatever its warehouses, makes the count
    /// nonzero.
    /// </summary>
    public LogInfoCollection CheckCX(string StrConnectFrom, string StrConnectTo, string StrLogFilePath)
    {
        #region  检测

        N_KdConFrom = new KDConnectionInfo();
        N_KdConFrom.ConnectionString = StrConnectFrom;
        N_KdConTo = new KDConnectionInfo();
        N_KdConTo.ConnectionString = StrConnectTo;

        LogInfo vLogInfo = new LogInfo();
        LogInfoCollection vLogInfoList = new LogInfoCollection();

        N_StrLogFileName = "CheckCX.xls";
        string StrTableName, StrSql, StrValue;
        DataTable Rs;
        try
        {

            StrSql = "";
            StrValue = "";

            //拆卸单
            StrSql = "SELECT COUNT(1) as FValue FROM ( ";
            // ICChange is read alone, so a bill with several entries still adds only 1, unlike
            // every other check.
            StrSql += " Select * From ICChange  Where FTranType=1 ) t";

            Rs = OperateData.GetDataTable(N_KdConFrom, StrSql);
            StrTableName = "供应链系统是否存在拆卸单";

            vLogInfo.TableName = StrTableName;

            if (Rs.Rows.Count > 0)
            {
                StrValue = Rs.Rows[0]["FValue"].ToString();
                // Any nonzero count is reported as Information with Failure, with a message that
                // these bills themselves will not be migrated.
                if (StrValue != "0")
                {
                    vLogInfo.Description = "KIS帐套中存在拆卸单，此部分数据将不予迁移，系统仅迁移此拆卸单对应的其他出入库单据。";
                    vLogInfo.Type = LogType.Information;
                    vLogInfo.FailStatus = OnFailStauts.Failure;
                    vLogInfo.LogFile = StrTableName;
                }
                else
                {
                    vLogInfo.Description = "源帐套中不存在拆卸单";
                    vLogInfo.Type = LogType.Success;
                }
            }

            Rs.Dispose();

            vLogInfoList.Add(vLogInfo);

            return vLogInfoList;

        }
        catch (Exception e)
        {
            // TableName and Description use this check's caption, so the aborted entry matches the
            // normal result's TableName.
            vLogInfo.TableName = "供应链系统是否存在拆卸单";
            vLogInfo.Description = "供应链系统是否存在拆卸单：" + e.Message;
            vLogInfo.Type = LogType.Fatal;
            vLogInfo.FailStatus = OnFailStauts.Aborted;

            vLogInfoList.Add(vLogInfo);

            return vLogInfoList;
        }

        #endregion
    }

    #endregion 

    #region  组装单检测

    /// <summary>
    /// Counts ICChangeEntry rows joined to ICChange headers where the header FTranType is 0 and the
    /// entry's FDCStockID has FTypeID 502. Unlike CheckCX, it counts entries and applies the
    /// warehouse filter.
    /// </summary>
    public LogInfoCollection CheckZZ(string StrConnectFrom, string StrConnectTo, string StrLogFilePath)
    {
        #region  检测

        N_KdConFrom = new KDConnectionInfo();
        N_KdConFrom.ConnectionString = StrConnectFrom;
        N_KdConTo = new KDConnectionInfo();
        N_KdConTo.ConnectionString = StrConnectTo;

        LogInfo vLogInfo = new LogInfo();
        LogInfoCollection vLogInfoList = new LogInfoCollection();

        N_StrLogFileName = "CheckZZ.xls";
        string StrTableName, StrSql, StrValue;
        DataTable Rs;
        try
        {

            StrSql = "";
            StrValue = "";

            //组装单
            StrSql = "SELECT COUNT(1) as FValue FROM ( ";
            // ICChange and ICChangeEntry are joined on FID, whereas the ICStockBill checks join on
            // FInterID. A header with several qualifying entries adds one per entry.
            StrSql += " Select t1.* From ICChange t1 Inner Join ICChangeEntry t2 On t1.FID=t2.FID Where t1.FTranType=0 And t2.FDCStockID In (Select FItemID From t_Stock Where FTypeID=502) ) t";

            Rs = OperateData.GetDataTable(N_KdConFrom, StrSql);
            StrTableName = "供应链系统是否存在虚仓的组装单";

            vLogInfo.TableName = StrTableName;

            if (Rs.Rows.Count > 0)
            {
                StrValue = Rs.Rows[0]["FValue"].ToString();
                // "0" leads to Success. Any other count leads to Information with Failure, and
                // LogFile set to the caption.
                if (StrValue != "0")
                {
                    vLogInfo.Description = "KIS帐套中存在虚仓的组装单，此部分数据将不予迁移，系统仅迁移此组装单对应的其他出入库、虚仓出入库单据。";
                    vLogInfo.Type = LogType.Information;
                    vLogInfo.FailStatus = OnFailStauts.Failure;
                    vLogInfo.LogFile = StrTableName;
                }
                else
                {
                    vLogInfo.Description = "源帐套中不存在虚仓的组装单";
                    vLogInfo.Type = LogType.Success;
                }
            }

            // The table is disposed only after FValue has been read. The same LogInfo object is
            // then placed in the returned collection.
            Rs.Dispose();

            vLogInfoList.Add(vLogInfo);

            return vLogInfoList;

        }
        catch (Exception e)
        {
            // The final check handles errors like the others: caption plus exception message, Type
            // Fatal, FailStatus Aborted, and a one-entry collection returned.
            vLogInfo.TableName = "供应链系统是否存在虚仓的组装单";
            vLogInfo.Description = "供应链系统是否存在虚仓的组装单：" + e.Message;
            vLogInfo.Type = LogType.Fatal;
            vLogInfo.FailStatus = OnFailStauts.Aborted;

            vLogInfoList.Add(vLogInfo);

            return vLogInfoList;
        }

        #endregion
    }

    #endregion 

    #endregion 


}
