/*
 * Runs the migration plug-in checks and the table transfer as the program does: each plug-in
 * assembly is loaded by name, and a method found by reflection is invoked on SQLite databases made
 * for each test. Every call comes back as a LogInfoCollection, and most tests take its single
 * entry through Only and assert its type, fail status and description. Each test gets its own
 * server folder, so databases and log folders do not clash between tests.
 */
using System;
using System.IO;
using System.Reflection;
using System.Xml;
using Kingdee.OCM.Solution;
using Xunit;

namespace Tests
{
    /// <summary>
    /// The plug-in checks and the table transfer, called as the program calls them (by reflection on
    /// the plug-in assembly), on stand-in databases that each test makes.
    /// </summary>
    public class PluginTests
    {
        /// <summary>
        /// One receivable row that has a customer and no other bills, so the customer check has
        /// nothing to flag; the same script also feeds the finish and later-bill test.
        /// </summary>
        private const string Bills = @"
CREATE TABLE t_RP_RBill (FBillNO TEXT, FCustomerID INTEGER, FDate TEXT);
CREATE TABLE t_RP_PBill (FBillNO TEXT, FSupplyID INTEGER, FDate TEXT);
CREATE TABLE t_RP_ROtherBill (FBillNO TEXT, FCustomerID INTEGER, FDate TEXT);
CREATE TABLE t_RP_POtherBill (FBillNO TEXT, FSupplyID INTEGER, FDate TEXT);
INSERT INTO t_RP_RBill VALUES ('SK001', 1, '2026-11-05');";

        /// <summary>
        /// GetType with true throws for an unknown type, and GetMethod with a name alone needs a
        /// public method that is not overloaded. Static methods get no target; otherwise an
        /// instance is made with the nonpublic-constructor flag, so a class without a public
        /// constructor still works.
        /// </summary>
        private static LogInfoCollection Call(string assembly, string type, string method, params object[] args)
        {
            Type t = Assembly.Load(assembly).GetType(type, true);
            MethodInfo m = t.GetMethod(method);
            return (LogInfoCollection)m.Invoke(m.IsStatic ? null : Activator.CreateInstance(t, true), args);
        }

        private static LogInfo Only(LogInfoCollection logs)
        {
            Assert.Equal(1, logs.Count);
            return logs[0];
        }

        [Fact]
        public void VersionChecksTellSupportedFromOtherAndMissing()
        {
            // The four databases differ only in the base ServicePack row: a supported pack,
            // another version, no row at all, and a value shorter than six characters.
            string server = TestDb.NewServer();
            string profile = "CREATE TABLE t_SystemProfile (FCategory TEXT, FKey TEXT, FValue TEXT);";
            string supported = TestDb.Create(server, "ok", profile + "INSERT INTO t_SystemProfile VALUES ('base','ServicePack','1.0.08.00');");
            string other = TestDb.Create(server, "other", profile + "INSERT INTO t_SystemProfile VALUES ('base','ServicePack','2.1.00.00');");
            string missing = TestDb.Create(server, "missing", profile);
            string shortValue = TestDb.Create(server, "short", profile + "INSERT INTO t_SystemProfile VALUES ('base','ServicePack','1.0');");

            // CheckKICVesion60 takes just the connection string; a supported pack yields a PROMPT
            // marked SKIP, the other version STOP, and a table without the row an ERROR with STOP.
            LogInfo log = Only(Call("KICV60Extention", "KICV60Extention.BaseDataInfo", "CheckKICVesion60", supported));
            Assert.Equal(LogType.PROMPT, log.Type);
            Assert.Equal(OnFailStauts.SKIP, log.FailStatus);
            Assert.Contains("6.0", log.Description);
            Assert.Equal(OnFailStauts.STOP, Only(Call("KICV60Extention", "KICV60Extention.BaseDataInfo", "CheckKICVesion60", other)).FailStatus);
            log = Only(Call("KICV60Extention", "KICV60Extention.BaseDataInfo", "CheckKICVesion60", missing));
            Assert.Equal(LogType.ERROR, log.Type);
            Assert.Equal(OnFailStauts.STOP, log.FailStatus);

            // CheckKisVesion compares the first six characters only; a shorter value lands in its catch.
            Assert.Equal(OnFailStauts.SKIP, Only(Call("KICV60Extention", "KICV60Extention.BaseDataInfo", "CheckKisVesion", TestDb.Create(server, "sp1", profile + "INSERT INTO t_SystemProfile VALUES ('base','ServicePack','1.0.08.01');"), "", "")).FailStatus);
            // CheckKisVesion takes two more arguments, empty here; the other version and the
            // rowless table both stop it.
            Assert.Equal(OnFailStauts.STOP, Only(Call("KICV60Extention", "KICV60Extention.BaseDataInfo", "CheckKisVesion", other, "", "")).FailStatus);
            Assert.Equal(OnFailStauts.STOP, Only(Call("KICV60Extention", "KICV60Extention.BaseDataInfo", "CheckKisVesion", missing, "", "")).FailStatus);
            Assert.StartsWith("账套版本检查：", Only(Call("KICV60Extention", "KICV60Extention.BaseDataInfo", "CheckKisVesion", shortValue, "", "")).Description);
        }

        [Fact]
        public void CurrencyCheckLogsOptionsThenTheStandInsError()
        {
            // Left() is T-SQL that SQLite does not know: the check reports it through its own error path.
            string src = TestDb.Example(TestDb.NewServer(), "src");
            // The success entry comes first, so the error that stops the run is the second of the
            // two entries.
            LogInfoCollection logs = Call("KICV60Extention", "KICV60Extention.BaseData", "CheckSystenOptionInfo", src, "", "");
            Assert.Equal(2, logs.Count);
            Assert.Equal("检查成功", logs[0].Description);
            Assert.Equal(LogType.ERROR, logs[1].Type);
            Assert.Equal(OnFailStauts.STOP, logs[1].FailStatus);
            Assert.StartsWith("检查失败", logs[1].Description);
        }

        [Fact]
        public void BillWithoutCustomerIsWarnedAndListedInTheExcelLog()
        {
            string server = TestDb.NewServer();
            string logDir = Path.Combine(server, "Log");
            // The clean database has to be checked first: both calls share logDir, and the folder
            // can only be absent before a warning has written its file there.
            LogInfo clean = Only(Call("KISDataCheck", "RPData", "CheckRPNoItem", TestDb.Create(server, "clean", Bills), "", logDir));
            Assert.Equal(LogType.RIGHT, clean.Type);
            Assert.False(Directory.Exists(logDir));

            // The example data holds one bill without a customer, so the count is one and the run
            // continues.
            LogInfo found = Only(Call("KISDataCheck", "RPData", "CheckRPNoItem", TestDb.Example(server, "src"), "", logDir));
            Assert.Equal(LogType.WARN, found.Type);
            Assert.Equal(OnFailStauts.Continue, found.FailStatus);
            Assert.Contains("1条", found.Description);

            XmlDocument doc = new XmlDocument();
            // LogFile has no extension; the .xls file is spreadsheet XML, so it loads as plain XML
            // and its rows are found through the spreadsheet namespace.
            doc.Load(Path.Combine(logDir, found.LogFile + ".xls"));
            XmlNamespaceManager ns = new XmlNamespaceManager(doc.NameTable);
            ns.AddNamespace("ss", "urn:schemas-microsoft-com:office:spreadsheet");
            XmlNodeList rows = doc.SelectNodes("//ss:Worksheet/ss:Table/ss:Row", ns);
            // A header row plus one row per flagged bill; the bill number sits in the second cell
            // of the data row.
            Assert.Equal(2, rows.Count);
            Assert.Equal("单据类型", rows[0].SelectSingleNode("ss:Cell/ss:Data", ns).InnerText);
            Assert.Equal("SK002", rows[1].SelectNodes("ss:Cell/ss:Data", ns)[1].InnerText);
        }

        [Fact]
        public void FinishAndLaterBillChecksTakeTheirStandInPaths()
        {
            string src = TestDb.Create(TestDb.NewServer(), "src", Bills);
            Assert.Equal(LogType.RIGHT, Only(Call("KISDataCheck", "RPData", "CheckRPFinish", src, "", "")).Type);
            // DECLARE is T-SQL: the later-bill check stops the run with the stand-in's message.
            LogInfo later = Only(Call("KISDataCheck", "RPData", "CheckRPBill", src, "", ""));
            Assert.Equal(OnFailStauts.STOP, later.FailStatus);
            Assert.StartsWith("应收应付后期单据检查：", later.Description);
        }

        [Fact]
        public void WageCheckNeverStopsTheRun()
        {
            LogInfo log = Only(Call("KISDataCheck", "PAData", "CheckJSJJPA", TestDb.Example(TestDb.NewServer(), "src"), "", ""));
            // The T-SQL guard fails on the stand-in, which the check reports as no wage data.
            Assert.Equal(OnFailStauts.Continue, log.FailStatus);
            Assert.Equal(LogType.RIGHT, log.Type);
            Assert.Contains("无计时计件工资数据", log.Description);
        }

        [Fact]
        public void VirtualStockReceiptIsReportedWithoutStopping()
        {
            string server = TestDb.NewServer();
            LogInfo found = Only(Call("KISDataCheck", "SCMData", "CheckCGRK", TestDb.Example(server, "src"), "", ""));
            // A virtual-stock receipt is logged as Information, not as a warning, and its
            // TableName doubles as the log file name.
            Assert.Equal(LogType.Information, found.Type);
            Assert.NotEqual(OnFailStauts.STOP, found.FailStatus);
            Assert.Equal(found.TableName, found.LogFile);

            // With only an unrelated table the query of the check fails, and that failure stops
            // the run.
            LogInfo failed = Only(Call("KISDataCheck", "SCMData", "CheckCGRK", TestDb.Create(server, "empty", "CREATE TABLE x (a);"), "", ""));
            Assert.Equal(OnFailStauts.STOP, failed.FailStatus);
        }

        [Fact]
        public void TableTransferReportsTheStandInsLimit()
        {
            string server = TestDb.NewServer();
            string src = TestDb.Example(server, "src");
            string dst = TestDb.Create(server, "dst", "CREATE TABLE x (a);");
            // TranKisDB takes source, target and a log folder, and it reports the failed transfer
            // as one ERROR entry.
            LogInfo log = Only(Call("KICV60Extention", "KICV60Extention.KISV10DB", "TranKisDB", src, dst, Path.Combine(server, "Log")));
            Assert.Equal(LogType.ERROR, log.Type);
            Assert.StartsWith("传输出现异常错误:", log.Description);
        }
    }
}
