-- A small source data set for the SQL Server stand-in (SQLite): the tables that the plug-in checks read.
-- Make it with: mkdir -p server && sqlite3 server/KIS_DEMO.db < example/source.sql
CREATE TABLE t_SystemProfile (FCategory TEXT, FKey TEXT, FValue TEXT);
INSERT INTO t_SystemProfile VALUES ('base', 'ServicePack', '1.0.08.00');
INSERT INTO t_SystemProfile VALUES ('IC', 'StartYear', '2026');
INSERT INTO t_SystemProfile VALUES ('IC', 'StartPeriod', '1');
INSERT INTO t_SystemProfile VALUES ('IC', 'CurrentYear', '2026');
INSERT INTO t_SystemProfile VALUES ('IC', 'CurrentPeriod', '12');
INSERT INTO t_SystemProfile VALUES ('IC', 'ICClosed', '1');

CREATE TABLE t_PeriodDate (FYear INTEGER, FPeriod INTEGER, FStartDate TEXT, FEndDate TEXT);
INSERT INTO t_PeriodDate VALUES (2026, 12, '2026-12-01', '2026-12-31');

CREATE TABLE t_Currency (FCurrencyID INTEGER PRIMARY KEY, FNumber TEXT, FName TEXT, FExchangeRate REAL, FScale INTEGER);
INSERT INTO t_Currency VALUES (1, 'RMB', '人民币', 1, 2);
INSERT INTO t_Currency VALUES (2, 'USD01', '美元', 7.1, 2);

CREATE TABLE t_RP_RBill (FBillNO TEXT, FCustomerID INTEGER, FDate TEXT);
INSERT INTO t_RP_RBill VALUES ('SK001', 1, '2026-11-05');
INSERT INTO t_RP_RBill VALUES ('SK002', 0, '2026-11-20');
CREATE TABLE t_RP_PBill (FBillNO TEXT, FSupplyID INTEGER, FDate TEXT);
INSERT INTO t_RP_PBill VALUES ('FK001', 3, '2026-11-08');
CREATE TABLE t_RP_ROtherBill (FBillNO TEXT, FCustomerID INTEGER, FDate TEXT);
CREATE TABLE t_RP_POtherBill (FBillNO TEXT, FSupplyID INTEGER, FDate TEXT);

CREATE TABLE ICPiecewage (FID INTEGER, FEmpID INTEGER, FQty REAL);
INSERT INTO ICPiecewage VALUES (1, 7, 120);
CREATE TABLE ICHourlywage (FID INTEGER, FEmpID INTEGER, FHours REAL);

CREATE TABLE t_Stock (FItemID INTEGER, FNumber TEXT, FName TEXT, FTypeID INTEGER);
INSERT INTO t_Stock VALUES (1, '01', '成品仓', 500);
INSERT INTO t_Stock VALUES (2, '02', '代管仓', 502);
CREATE TABLE ICStockBill (FInterID INTEGER, FBillNo TEXT, FTranType INTEGER, FDate TEXT);
INSERT INTO ICStockBill VALUES (1, 'WIN001', 1, '2026-11-10');
CREATE TABLE ICStockBillEntry (FInterID INTEGER, FEntryID INTEGER, FItemID INTEGER, FDCStockID INTEGER, FSCStockID INTEGER, FQty REAL, FAmount REAL);
INSERT INTO ICStockBillEntry VALUES (1, 1, 10, 2, 0, 5, 50);

CREATE TABLE ICChange (FID INTEGER, FTranType INTEGER);
INSERT INTO ICChange VALUES (1, 1);
INSERT INTO ICChange VALUES (2, 0);
CREATE TABLE ICChangeEntry (FID INTEGER, FDCStockID INTEGER);
INSERT INTO ICChangeEntry VALUES (2, 2);
