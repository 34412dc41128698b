extern alias OCM;
using System;
using System.Collections;
using System.Data;
using System.Data.OleDb;
using System.IO;
using System.Reflection;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using Kingdee.BOS.SystemFramework;
using Kingdee.OCM.Solution;
using OCMDBManager;
using Xunit;

namespace Tests
{
    /// <summary>The rules in 003 that the jobs rest on.</summary>
    public class ModelTests
    {
        /// <summary>
        /// The column is nullable by default, with length 10, precision and scale 0 and no default
        /// value. DataType holds the OleDbType as an int.
        /// </summary>
        private static DBColumn Col(string name, OleDbType type, string defaultValue = null, bool allowNull = true, int length = 10, int precision = 0, int scale = 0)
        {
            return new DBColumn { Name = name, DataType = (int)type, DefaultValue = defaultValue, IsAllowNull = allowNull, DataLength = length, Precision = precision, Scale = scale };
        }

        /// <summary>
        /// Outer parentheses, an N or n prefix and the quotes are stripped, and the text is
        /// requoted. On SQL Server, "('a''b')" gives a''b, and each quote is doubled again to give
        /// 'a''''b'. Oracle adds N only to the wide types (VarWChar, WChar), not to VarChar.
        /// Unquoted text such as getdate is quoted as a string. Numeric types lose all parentheses
        /// and spaces, and an empty Decimal default stays empty.
        /// </summary>
        [Theory]
        [InlineData(OleDbType.VarWChar, "('a''b')", DatabaseType.SQLSERVER, "'a''''b'")]
        [InlineData(OleDbType.VarWChar, "(N'ab')", DatabaseType.SQLSERVER, "'ab'")]
        [InlineData(OleDbType.WChar, "'ab'", DatabaseType.ORACLE, "N'ab'")]
        [InlineData(OleDbType.LongVarWChar, "n'ab'", DatabaseType.SQLSERVER, "'ab'")]
        [InlineData(OleDbType.VarWChar, "a'b", DatabaseType.ORACLE, "N'a''b'")]
        [InlineData(OleDbType.VarChar, "('ab')", DatabaseType.ORACLE, "'ab'")]
        [InlineData(OleDbType.Char, "(n'ab')", DatabaseType.SQLSERVER, "'ab'")]
        [InlineData(OleDbType.Guid, "'ab'", DatabaseType.SQLSERVER, "'ab'")]
        [InlineData(OleDbType.LongVarChar, "N'ab'", DatabaseType.SQLSERVER, "'ab'")]
        [InlineData(OleDbType.VarChar, "getdate", DatabaseType.SQLSERVER, "'getdate'")]
        [InlineData(OleDbType.Integer, "((0))", DatabaseType.SQLSERVER, "0")]
        [InlineData(OleDbType.Boolean, " 1 ", DatabaseType.SQLSERVER, "1")]
        [InlineData(OleDbType.Decimal, "", DatabaseType.SQLSERVER, "")]
        public void ColumnDefaultsBecomeComparableLiterals(OleDbType type, string stored, DatabaseType db, string expected)
        {
            Assert.Equal(expected, OperateData.GetColDefaultValue(db, Col("F", type, stored)));
        }

        [Fact]
        public void DefaultOfAnUnknownTypeIsRejected()
        {
            // Decimal passes only when its default is empty; a value such as "(0)" is rejected
            // with ArgumentException.
            Assert.Throws<ArgumentException>(() => OperateData.GetColDefaultValue(DatabaseType.SQLSERVER, Col("F", OleDbType.Decimal, "(0)")));
            // The connection-info overload formats by the connection's kind: Oracle gets the N prefix.
            KDConnectionInfo oracle = new KDConnectionInfo { DataBaseType = DB.ORACLE };
            Assert.Equal("N'x'", OperateData.GetColDefaultValue(oracle, Col("F", OleDbType.VarWChar, "('x')")));
        }

        [Fact]
        public void CompareMarksEachDifferenceAndAddsNewColumns()
        {
            DBTable src = new DBTable { Name = "t_src" };
            DBTable std = new DBTable { Name = "t_std" };
            // Each pair of columns differs in just one property, listed in the same order as the
            // expected rules below. FSame differs only in how its default is written, "((0))"
            // against "0", and both normalize to 0.
            string[] names = { "FNull", "FType", "FLen", "FPrec", "FScale", "FDef", "FSame" };
            src.Columns.Add(Col("FNull", OleDbType.Integer, allowNull: true));
            std.Columns.Add(Col("FNull", OleDbType.Integer, allowNull: false));
            src.Columns.Add(Col("FType", OleDbType.Integer));
            std.Columns.Add(Col("FType", OleDbType.VarChar));
            src.Columns.Add(Col("FLen", OleDbType.VarChar, length: 20));
            std.Columns.Add(Col("FLen", OleDbType.VarChar, length: 80));
            src.Columns.Add(Col("FPrec", OleDbType.Decimal, precision: 18));
            std.Columns.Add(Col("FPrec", OleDbType.Decimal, precision: 28));
            src.Columns.Add(Col("FScale", OleDbType.Decimal, scale: 2));
            std.Columns.Add(Col("FScale", OleDbType.Decimal, scale: 4));
            src.Columns.Add(Col("FDef", OleDbType.Integer, "((0))"));
            std.Columns.Add(Col("FDef", OleDbType.Integer, "((1))"));
            src.Columns.Add(Col("FSame", OleDbType.Integer, "((0))"));
            std.Columns.Add(Col("FSame", OleDbType.Integer, "0"));
            std.Columns.Add(Col("FNew", OleDbType.Integer));

            BizObject bo = new BizObject();
            // The fields are given in lower case yet still match the upper-case column names.
            foreach (string n in names) bo.Fields.Add(new Field { Name = n.ToLower() });
            KDConnectionInfo conn = new KDConnectionInfo();
            // The same connection info serves as both sides; the object is passed by ref and
            // updated in place.
            OperateData.CompareSQLDBTable(conn, conn, src, std, ref bo);

            string[] rules = { "IsAllowNull", "DataType", "DataLength", "Precision", "Scale", "Default", "SourceDirect" };
            for (int i = 0; i < names.Length; i++)
            {
                Assert.Equal(rules[i], bo.Fields[i].MappingRule);
                Assert.Equal("Edit", bo.Fields[i].Type);
                // Each matched field's first source names the standard table, not the source one.
                Assert.Equal("t_std", bo.Fields[i].FieldSources[0].SourceTable);
            }
            // FNew exists only in the standard table, so it is appended as the eighth field with
            // Type "Add".
            Assert.Equal(8, bo.Fields.Count);
            Assert.Equal("FNew", bo.Fields[7].Name);
            Assert.Equal("Add", bo.Fields[7].Type);
        }

        [Fact]
        public void TableListsComeFromTheServersCatalog()
        {
            string server = TestDb.NewServer();
            // The tables are created as t_b before t_a, next to dtproperties and a view, to check
            // the order and the filtering.
            string conn = TestDb.Create(server, "db", "CREATE TABLE t_b (a); CREATE TABLE t_a (a); CREATE TABLE dtproperties (a); CREATE VIEW v AS SELECT 1;");
            ArrayList viaKD = OperateData.GetTableList(new KDConnectionInfo { ConnectionString = conn });
            // The list comes back sorted, and both dtproperties and the view are left out.
            Assert.Equal(new object[] { "t_a", "t_b" }, viaKD.ToArray());
            ArrayList viaOleDb = OperateData.GetTableList(new OCM::System.Data.OleDb.OleDbConnection(conn));
            Assert.Equal(new object[] { "dtproperties", "t_a", "t_b" }, viaOleDb.ToArray());
            Assert.Throws<InvalidOperationException>(() => OperateData.GetTableList(new KDConnectionInfo { ConnectionString = TestDb.ConnString(server, "nodb") }));
        }

        [Fact]
        public void EntityAccessInsertsOneRowAndRejectsBadColumns()
        {
            // The table is created in upper case but opened as "t_item"; SQLite matches table and
            // column names without regard to case.
            string conn = TestDb.Create(TestDb.NewServer(), "db", "CREATE TABLE T_ITEM (FNAME TEXT, FQTY INTEGER, FDATE TEXT, FDATA BLOB);");
            KDConnectionInfo info = new KDConnectionInfo { ConnectionString = conn };
            EntityAccess ea = new EntityAccess(info, "t_item");
            ea.AddColumn("fname", KDDataType.kdText, "bolt");
            ea.AddColumn("fqty", KDDataType.kdInt32, 12, 4);
            // DateTime.MinValue is stored as NULL, as the assert on the third column shows.
            ea.AddColumn("fdate", KDDataType.kdDateTime, DateTime.MinValue);
            // Adding fname a second time, through the DBColumn overload, leaves the row's value as
            // "bolt".
            ea.AddColumn(new DBColumn { Name = "fname", DataType = (int)OleDbType.VarWChar }, "ignored");
            ea.AddColumn("fdata", KDDataType.kdBlob, new byte[] { 1, 2 });
            ea.Insert();
            DataTable dt = OperateData.GetDataTable(info, "SELECT FNAME, FQTY, FDATE, length(FDATA) FROM T_ITEM");
            Assert.Equal(1, dt.Rows.Count);
            Assert.Equal("bolt", dt.Rows[0][0]);
            // SQLite returns integers as long, hence 12L. The blob's length is its 2 bytes.
            Assert.Equal(12L, dt.Rows[0][1]);
            Assert.Equal(DBNull.Value, dt.Rows[0][2]);
            Assert.Equal(2L, dt.Rows[0][3]);

            // All four are rejected with KDException: an empty name, a blob given a non-byte
            // value, kdInt32 without the extra argument used above, and the NChar type.
            Assert.Throws<KDException>(() => ea.AddColumn("", KDDataType.kdText, "x"));
            Assert.Throws<KDException>(() => ea.AddColumn("b", KDDataType.kdBlob, "not bytes"));
            Assert.Throws<KDException>(() => ea.AddColumn("n", KDDataType.kdInt32, 1));
            Assert.Throws<KDException>(() => ea.AddColumn("c", KDDataType.NChar, "x"));
        }

        /// <summary>
        /// The object as BinaryFormatter loads it from a saved file that holds only the given keys.
        /// </summary>
        private static T Saved<T>(params object[] keysAndValues)
        {
            // Invokes the non-public (SerializationInfo, StreamingContext) constructor, as
            // BinaryFormatter does for an ISerializable type. CreateInstance throws
            // MissingMethodException if no such instance constructor exists.
            SerializationInfo info = new SerializationInfo(typeof(T), new FormatterConverter());
            // The arguments alternate key and value; an odd count throws IndexOutOfRangeException
            // on the last key.
            for (int i = 0; i < keysAndValues.Length; i += 2) info.AddValue((string)keysAndValues[i], keysAndValues[i + 1]);
            return (T)Activator.CreateInstance(typeof(T), BindingFlags.Instance | BindingFlags.NonPublic, null, new object[] { info, new StreamingContext() }, null);
        }

        [Fact]
        public void PlanSavedWithoutLaterKeysLoadsAsANewPlanAndSavesAgain()
        {
            // An older plan: nothing after Mode was written.
            Solution s = Saved<Solution>("Name", "old", "Creator", "me", "CreateDate", "2020", "Mode", UpGradeMode.SQL);
            // Keys missing from an older save take these defaults: Version "1.0", ComIndex -1 and
            // preference KISTOAIS.
            Assert.Equal(new object[] { "1.0", -1, Solution.DBPREF.KISTOAIS }, new object[] { s.Version, s.ComIndex, s.DataBasePref });
            DBInfo db = Saved<DBInfo>("Name", "SourceDB");
            // A missing connection string loads as empty rather than null.
            Assert.Equal("", db.Connectionstring);
            s.Database.Add(db);
            ModuleNode module = Saved<ModuleNode>("Name", "m", "Index", 40000, "nodeType", NodeType.System);
            Assert.Equal(40000, module.Index);
            Kingdee.OCM.Solution.Action action = Saved<Kingdee.OCM.Solution.Action>("Type", "SQL");
            // A missing Status loads as true, and a missing FailStauts as STOP. A Field's missing
            // Status loads as 1.
            Assert.True(action.Status);
            Assert.Equal(OnFailStauts.STOP, action.FailStauts);
            module.Nodes.Add(action);
            BizObject bo = Saved<BizObject>("Name", "o", "Index", 1);
            Field field = Saved<Field>("Name", "FID");
            Assert.Equal(1, field.Status);
            bo.Fields.Add(field);
            module.Nodes.Add(bo);
            s.Nodes.Add(module);
            // The test passes if serializing raises no exception, that is, if every defaulted
            // member can be written out again.
            new BinaryFormatter().Serialize(new MemoryStream(), s);
        }

        [Fact]
        public void SolutionSurvivesBinaryFormatter()
        {
            Solution s = new Solution { Name = "demo", Creator = "me", CreateDate = "2026-12-13", Version = "2.0", ComIndex = 3, DataBasePref = Solution.DBPREF.T3TOAIS };
            s.Database.Add(new DBInfo { Name = "SourceDB", Connectionstring = "data source=.;initial catalog=a;", DBType = DatabaseType.ORACLE });
            s.Variables.Add(new Variable { Name = "v", Value = "1" });
            ModuleNode module = new ModuleNode { Name = "检查", Index = 1, actionType = ActionType.Check };
            module.Nodes.Add(new Kingdee.OCM.Solution.Action { Name = "a", Type = "DLL", File = "x.dll", Method = "T.M", ConnString = "SourceDB", Status = false, FailStauts = OnFailStauts.SKIP });
            BizObject bo = new BizObject { Name = "o", TargetTable = "t", TableRelation = "WHERE 1=1", DelData = 1, DelFilter = "WHERE x=1" };
            bo.SourceTables.Add(new Table { Name = "t_a" });
            Field f = new Field { Name = "FID", Sql = "1", Status = 0 };
            f.FieldSources.Add(new FieldSource { SourceTable = "t_a", SourceField = "FID" });
            bo.Fields.Add(f);
            module.Nodes.Add(bo);
            s.Nodes.Add(module);

            MemoryStream ms = new MemoryStream();
            // The stream is rewound before Deserialize, which otherwise would start reading at its
            // end.
            new BinaryFormatter().Serialize(ms, s);
            ms.Position = 0;
            Solution r = (Solution)new BinaryFormatter().Deserialize(ms);

            Assert.Equal(new[] { "demo", "me", "2026-12-13", "2.0" }, new[] { r.Name, r.Creator, r.CreateDate, r.Version });
            Assert.Equal(3, r.ComIndex);
            Assert.Equal(Solution.DBPREF.T3TOAIS, r.DataBasePref);
            Assert.Equal(DatabaseType.ORACLE, r.Database[0].DBType);
            Assert.Equal("1", r.Variables[0].Value);
            ModuleNode m = (ModuleNode)r.Nodes[0];
            Assert.Equal(ActionType.Check, m.actionType);
            Kingdee.OCM.Solution.Action a = (Kingdee.OCM.Solution.Action)m.Nodes[0];
            Assert.Equal(new[] { "DLL", "x.dll", "T.M", "SourceDB" }, new[] { a.Type, a.File, a.Method, a.ConnString });
            Assert.False(a.Status);
            Assert.Equal(OnFailStauts.SKIP, a.FailStauts);
            // Child order is kept: the action stays at index 0 and the object at index 1.
            BizObject b = (BizObject)m.Nodes[1];
            Assert.Equal(new[] { "t", "WHERE 1=1", "WHERE x=1" }, new[] { b.TargetTable, b.TableRelation, b.DelFilter });
            Assert.Equal(1, b.DelData);
            Assert.Equal("t_a", b.SourceTables[0].Name);
            // A saved Status of 0 is kept, not replaced by the default of 1 that a missing key
            // gets.
            Assert.Equal(0, b.Fields[0].Status);
            Assert.Equal("FID", b.Fields[0].FieldSources[0].SourceField);
        }
    }
}
