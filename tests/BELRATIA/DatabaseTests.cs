/*
 * Integration tests run the BELRATIA data layer against a SQL Server database supplied by the
 * shared CSqlServerFixture. They cover query builders, table-to-object mapping, schema versioning
 * from attributes and from XML, connection sessions, data-link parsing, the Data2 syntax and
 * connection layer, and database-backed settings. Each test gets its own connection from one of
 * the fixture's SqlClient, OLE DB or ODBC connection strings and uses its own table names. Results
 * are checked by reading SQL Server catalog views through the Scalar, HasTable and HasColumn
 * helpers.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using BELRATIA.Data;
using BELRATIA.Data.Query;
using BELRATIA.Data2.Conditions;
using BELRATIA.Data2.Connections;
using BELRATIA.Data2.Queries;
using BELRATIA.Data2.Syntaxes;
using BELRATIA.Settings;
using Tests;
using Xunit;
using CQuery = BELRATIA.Data.Query.CQuery;

namespace BelratiaTests
{
    /// <summary>
    /// The database jobs of BELRATIA against the SQL Server stand-in (SqlClient, the OLE DB stand-in
    /// over it, and FreeTDS's ODBC driver).
    /// </summary>
    public class DatabaseTests : IClassFixture<CSqlServerFixture>
    {
        #region Helpers

        /// <summary>
        /// xUnit injects the same fixture instance into every test of this class; it supplies the
        /// connection strings, port and catalog name.
        /// </summary>
        private readonly CSqlServerFixture Server;

        public DatabaseTests(CSqlServerFixture Server) { this.Server = Server; }

        /// <summary>
        /// The caller owns the returned open connection and disposes it with a using block.
        /// </summary>
        private SqlConnection Open()
        {
            var Connection = new SqlConnection(Server.ConnectionString);
            Connection.Open();
            return Connection;
        }

        private static object Scalar(IDbConnection Connection, string Sql, params object[] Values)
        {
            var Query = new CQuery(Connection, Sql);
            for (int I = 0; I < Values.Length; I++) Query.AddParameter("@p" + I, Values[I]);
            return Query.ExecuteScalar();
        }

        /// <summary>
        /// Joins sys.columns to sys.tables by object id, so only columns of user tables match; any
        /// count above zero means the column exists.
        /// </summary>
        private static bool HasColumn(IDbConnection Connection, string Table, string Column)
        {
            return Convert.ToInt32(Scalar(Connection, "SELECT COUNT(*) FROM sys.columns AS C INNER JOIN sys.tables AS T ON C.object_id = T.object_id WHERE T.name = @p0 AND C.name = @p1", Table, Column)) > 0;
        }

        private static bool HasTable(IDbConnection Connection, string Table)
        {
            return Convert.ToInt32(Scalar(Connection, "SELECT COUNT(*) FROM sys.tables WHERE name = @p0", Table)) > 0;
        }

        #endregion

        #region Query builders

        /// <summary>
        /// Order matters here: qParent gets its row before the child row that refers to it. The
        /// foreign key and index are removed, and qChild is dropped before qParent.
        /// </summary>
        [Fact]
        public void QueryBuildersCreateFillReadChangeAndDrop()
        {
            using (var C = Open())
            {
                new CQueryCreateTable(C, "qParent").AddColumn("tfId", "INT NOT NULL PRIMARY KEY").ExecuteNonQuery();
                new CQueryCreateTable(C, "qChild").AddColumn("tfId", "INT IDENTITY PRIMARY KEY").AddColumn("tfParent", "INT")
                    .AddColumn("tfName", "NVARCHAR(50)").AddColumn("tfAmount", "FLOAT").AddColumn("tfWhen", "DATETIME").ExecuteNonQuery();
                var Index = new CQueryCreateIndex(C, "qChild", "ixChildName");
                Index.AddColumn("tfName");
                Index.AddColumn("tfWhen", "DESC");
                Index.ExecuteNonQuery();
                // CASCADE is passed as the ON DELETE action. The key can only be added after both
                // tables exist.
                new CQueryCreateForeignKey(C, "qChild", "tfParent", "qParent", "tfId") { OnDelete = "CASCADE" }.ExecuteNonQuery();

                var Parent = new CQueryInsert(C, "qParent");
                Parent.AddValue("tfId", 1);
                Parent.ExecuteNonQuery();
                var Insert = new CQueryInsert(C, "qChild");
                // The parent id is 1, so this value satisfies the foreign key added above.
                Insert.AddValueAsId("tfParent", 1);
                Insert.AddValue("tfName", "Åsa");
                Insert.AddValue("tfAmount", 2.5);
                // The time has whole minutes and zero seconds, so it survives DATETIME storage
                // exactly and the equality check below holds.
                Insert.AddValue("tfWhen", new DateTime(2024, 2, 29, 13, 45, 0));
                // ExecuteNonQuery returns the number of affected rows, so 1 means exactly one row
                // was inserted.
                Assert.Equal(1, Insert.ExecuteNonQuery());

                var Update = new CQueryUpdate(C, "qChild");
                Update.AddValue("tfAmount", 4.25);
                Update.AddCondition("tfParent=1");
                Assert.Equal(1, Update.ExecuteNonQuery());

                var Select = new CQuerySelect(C).AddTable("qChild").AddTable("qParent", "INNER JOIN", "qChild.tfParent=qParent.tfId")
                    .AddColumn("tfName").AddColumn("tfAmount").AddColumn("tfWhen").AddCondition("qParent.tfId=1");
                using (var Reader = Select.ExecuteReader())
                {
                    Assert.True(Reader.Read());
                    Assert.Equal("Åsa", Reader["tfName"]);
                    // 4.25 is exactly representable as a double, so comparing the FLOAT value with
                    // Equal is exact.
                    Assert.Equal(4.25, Reader["tfAmount"]);
                    Assert.Equal(new DateTime(2024, 2, 29, 13, 45, 0), Reader["tfWhen"]);
                    Assert.False(Reader.Read());
                }

                var Delete = new CQueryDelete(C, "qChild");
                Delete.AddCondition("tfParent=1");
                Assert.Equal(1, Delete.ExecuteNonQuery());
                // The index is addressed as table.index rather than by the index name alone.
                new CQueryDestroyIndex(C, "qChild.ixChildName").ExecuteNonQuery();
                // The foreign key is identified by its table and column, not by a constraint name;
                // the count below confirms that qChild has none left.
                new CQueryDestroyForeignKey(C, "qChild", "tfParent").ExecuteNonQuery();
                Assert.Equal(0, Convert.ToInt32(Scalar(C, "SELECT COUNT(*) FROM sys.foreign_keys WHERE parent_object_id = OBJECT_ID(@p0)", "qChild")));
                new CQueryDestroyTable(C, "qChild").ExecuteNonQuery();
                new CQueryDestroyTable(C, "qParent").ExecuteNonQuery();
                Assert.False(HasTable(C, "qChild") || HasTable(C, "qParent"));
            }
        }

        /// <summary>
        /// With NamedParameters off, the values are bound in the order the columns are added. The
        /// loop's first pass is rolled back and the second is committed, so only the committed row
        /// should remain.
        /// </summary>
        [Fact]
        public void PositionalParametersFollowTheColumnsInsideATransaction()
        {
            using (IDbConnection C = new COleDb().CreateConnection(Server.OleDbConnectionString))
            {
                new CQueryCreateTable(C, "qTrans").AddColumn("tfName", "NVARCHAR(20)").AddColumn("tfAmount", "FLOAT").AddColumn("tfWhen", "DATETIME").ExecuteNonQuery();
                foreach (bool Commit in new[] { false, true })
                    using (IDbTransaction Transaction = C.BeginTransaction())
                    {
                        // Building the insert on the transaction makes it run on that
                        // transaction's connection and inside it.
                        var Insert = new CQueryInsert(Transaction, "qTrans") { NamedParameters = false };
                        Insert.AddValue("tfName", Commit ? "kvar" : "borta");
                        Insert.AddValue("tfAmount", 1.5);
                        Insert.AddValue("tfWhen", new DateTime(2024, 1, 2));
                        Insert.ExecuteNonQuery();
                        if (Commit) Transaction.Commit(); else Transaction.Rollback();
                    }
                // No columns are added, and the test still reads all three columns by name from
                // this reader.
                using (var Reader = new CQuerySelect(C).AddTable("qTrans").ExecuteReader())
                {
                    Assert.True(Reader.Read());
                    Assert.Equal("kvar", Reader["tfName"]);
                    Assert.Equal(1.5, Reader["tfAmount"]);
                    Assert.Equal(new DateTime(2024, 1, 2), Reader["tfWhen"]);
                    Assert.False(Reader.Read());
                }
            }
        }

        [Fact]
        public void ValuesKeepTheirNullIdAndFlagRulesAndLimitIsRebuilt()
        {
            using (var C = Open())
            {
                new CQueryCreateTable(C, "qRules").AddColumn("tfA", "INT").AddColumn("tfB", "INT").AddColumn("tfC", "NVARCHAR(10)")
                    .AddColumn("tfD", "NVARCHAR(10)").AddColumn("tfE", "BIT").AddColumn("tfF", "MONEY").ExecuteNonQuery();
                var Insert = new CQueryInsert(C, "qRules");
                // The assertion below expects the id value -1 to be stored as NULL and 0 to be
                // stored as 0.
                Insert.AddValueAsId("tfA", -1);
                Insert.AddValueAsId("tfB", 0);
                // The third argument decides what an empty string becomes: with true the assertion
                // expects NULL, and with false it expects "".
                Insert.AddValue("tfC", "", true);
                Insert.AddValue("tfD", "", false);
                // AddValueAsObject passes the value as it is: a bool lands in the BIT column and a
                // decimal in the MONEY column.
                Insert.AddValueAsObject("tfE", true);
                Insert.AddValueAsObject("tfF", 12.5m);
                Insert.ExecuteNonQuery();

                var Select = new CQuerySelect(C).AddTable("qRules");
                // The same builder is run twice, so the query text must be rebuilt for each limit:
                // 0 is expected to return no rows and -1 every row.
                Select.Limit = 0;
                using (var Reader = Select.ExecuteReader()) Assert.False(Reader.Read());
                Select.Limit = -1;
                using (var Reader = Select.ExecuteReader())
                {
                    Assert.True(Reader.Read());
                    Assert.Equal(new object[] { DBNull.Value, 0, DBNull.Value, "", true, 12.5m },
                        new[] { "tfA", "tfB", "tfC", "tfD", "tfE", "tfF" }.Select(Name => Reader[Name]).ToArray());
                }
            }
        }

        #endregion

        #region Tables

        /// <summary>
        /// Table mapping for CItem that only defines the columns to create. The test expects the
        /// fields Name and Amount to round-trip through tfName and tfAmount, and Id through tfId.
        /// </summary>
        private class CItems : CTable2<CItem>
        {
            /// <summary>
            /// There is a single shared instance, which CItem passes to its base constructor, so
            /// every CItem refers to the same table object.
            /// </summary>
            public static readonly CItems Instance = new CItems();

            private CItems() : base("tItems") { }

            public override void CreateColumns(CQueryCreateTable Query)
            {
                Query.AddColumn("tfId", "INT IDENTITY PRIMARY KEY").AddColumn("tfName", "NVARCHAR(50)").AddColumn("tfAmount", "FLOAT");
            }
        }

        private class CItem : CData2<CItem>
        {
            public string Name;
            public double Amount;

            public CItem() : base(CItems.Instance) { }
        }

        [Fact]
        public void TableMapsObjectsToRows()
        {
            using (var C = Open())
            {
                var Table = CItems.Instance;
                Assert.True(Table.Create(C));
                var Item = new CItem { Name = "Ett", Amount = 1.5 };
                Assert.True(Item.Insert(C));
                // Setting Id from the last added identity makes the following InsertOrUpdate
                // change that row. An item without an Id, like the next one, is inserted instead.
                Item.Id = Table.GetLastAddedId(C);
                Item.Name = "Två";
                Assert.True(Item.InsertOrUpdate(C));
                Assert.True(new CItem { Name = "Tre", Amount = 3 }.InsertOrUpdate(C));

                CItem Read = Table.Select(C, "tfId=" + Item.Id);
                // "Två" together with the original amount 1.5 shows that the existing row was
                // updated rather than a new one added.
                Assert.Equal(new object[] { Item.Id, "Två", 1.5 }, new object[] { Read.Id, Read.Name, Read.Amount });
                // A limit of -1 returns all rows; descending by name puts "Två" before "Tre".
                Assert.Equal(new[] { "Två", "Tre" }, Table.SelectList(C, "", "tfName DESC", -1).Select(X => X.Name));
                Assert.Single(Table.SelectList(C, "", "tfName", 1));
                Assert.True(Read.Delete(C));
                // The second Delete finds no row for that id, and the test expects it to return
                // false.
                Assert.False(Read.Delete(C));
                Assert.Null(Table.Select(C, "tfId=" + Item.Id));
                // The row is inserted with raw SQL so that both mapped columns are NULL.
                Scalar(C, "INSERT INTO tItems (tfName, tfAmount) VALUES (NULL, NULL)");
                CItem Empty = Table.Select(C, "tfName IS NULL");
                // The NULLs are expected to map to a null string and 0.0.
                Assert.Equal(new object[] { null, 0.0 }, new object[] { Empty.Name, Empty.Amount });
                Assert.True(Table.Destroy(C));
            }
        }

        [Fact]
        public void LastAddedIdIsMinusOneWhenTheConnectionAddedNothing()
        {
            // Pooling=false gives a fresh server session on which nothing has been inserted yet.
            using (var C = new SqlConnection(Server.ConnectionString + ";Pooling=false"))
            {
                C.Open();
                Assert.Equal(-1, CItems.Instance.GetLastAddedId(C));
            }
        }

        /// <summary>
        /// Derived table with the column prefix "nf" that supplies its own row condition, select
        /// list and column definitions. For example, BuildCondition for Key 1 yields "nfKey=1".
        /// </summary>
        private class CNotes : CTable<CNote>
        {
            public static readonly CNotes Instance = new CNotes();

            private CNotes() : base("tNotes", "nf") { }

            public override string BuildCondition(CNote Data) { return "nfKey=" + Data.Key; }

            public override void SelectColumns(CQuerySelect Query) { Query.AddColumn("nfKey").AddColumn("nfText"); }

            public override void CreateColumns(CQueryCreateTable Query) { Query.AddColumn("nfKey", "INT PRIMARY KEY").AddColumn("nfText", "NVARCHAR(50)"); }
        }

        /// <summary>
        /// Maps itself by hand: Read requires a non-null int in nfKey and a non-null string in
        /// nfText because of the direct casts, and Write sends both columns, key included.
        /// </summary>
        private class CNote : CData<CNote>
        {
            public int Key;
            public string Text;

            public CNote() : base(CNotes.Instance) { }

            public override void Read(IDataReader Reader) { Key = (int)Reader["nfKey"]; Text = (string)Reader["nfText"]; }

            public override void Write(CQueryValue Query) { Query.AddValue("nfKey", Key); Query.AddValue("nfText", Text); }
        }

        [Fact]
        public void DerivedTableAndDataMapTheirOwnColumns()
        {
            using (var C = Open())
            {
                var Table = CNotes.Instance;
                Assert.True(Table.Create(C));
                var Note = new CNote { Key = 1, Text = "Ett" };
                // No condition is passed here, so the row is found through the table's
                // BuildCondition on Key 1.
                Assert.True(Note.InsertOrUpdate(C));
                Note.Text = "Två";
                Assert.True(Note.Update(C));
                // With an explicit condition, the first call inserts key 2 and the second updates
                // it to "Fyra", as the list check below expects.
                Assert.True(new CNote { Key = 2, Text = "Tre" }.InsertOrUpdate(C, "nfKey=2"));
                Assert.True(new CNote { Key = 2, Text = "Fyra" }.InsertOrUpdate(C, "nfKey=2"));

                // Only Key is set; Select is expected to fill Text from the row that
                // BuildCondition identifies.
                var Read = new CNote { Key = 1 };
                Assert.True(Read.Select(C));
                Assert.Equal("Två", Read.Text);
                Assert.Equal(new[] { "Två", "Fyra" }, Table.SelectList(C).OrderBy(X => X.Key).Select(X => X.Text));
                // The explicit condition deletes key 2 even though this object holds key 1.
                Assert.True(Read.Delete(C, "nfKey=2"));
                // Called without a condition, Select returns the one remaining row.
                Assert.Equal(1, Table.Select(C).Key);
                Assert.False(new CNote { Key = 2 }.Select(C));
                Assert.True(Table.Destroy(C));
            }
        }

        #endregion

        #region Schema versions

        /// <summary>
        /// Schema steps are private methods tagged with a from-version and a to-version that chain
        /// 0.0.0 to 1.0.0 to 1.1.0 to 2.0.0; Check runs the steps. The reached version is kept in
        /// Prefix + "Version", which has tfMajor, tfMinor and tfRevision columns. Setting Fail
        /// makes the last step throw after it adds its column.
        /// </summary>
        private class CSchema : CVersion
        {
            private readonly string Table;
            public bool Fail;

            /// <summary>
            /// The prefix gives each test its own version table and data table.
            /// </summary>
            public CSchema(string Prefix) : base(Prefix + "Version", EDatabaseType.SqlServer) { Table = Prefix + "Data"; }

            [CFromVersion(0, 0, 0), CToVersion(1, 0, 0)]
            private void Create() { AddTable(Table, new[] { "tfId", AutoIncrement + " PRIMARY KEY", "tfName", String(10) }); }

            [CFromVersion(1, 0, 0), CToVersion(1, 1, 0)]
            private void Widen() { AddColumn(Table, "tfAmount", Money); SetColumn(Table, "tfName", String(40)); }

            [CFromVersion(1, 1, 0), CToVersion(2, 0, 0)]
            private void Flag()
            {
                AddColumn(Table, "tfFlag", Bool);
                // The exception comes after AddColumn, so the test can check that the column was
                // rolled back.
                if (Fail) throw new InvalidOperationException("Steget misslyckades");
            }
        }

        /// <summary>
        /// Declares a step whose target version equals its start; the test expects Check to reject
        /// it with a message containing "ascending".
        /// </summary>
        private class CBackwards : CVersion
        {
            public CBackwards() : base("vBackVersion", EDatabaseType.SqlServer) { }

            [CFromVersion(0, 0, 0), CToVersion(0, 0, 0)]
            private void Nothing() { }
        }

        /// <summary>
        /// Adds no steps of its own and is used only for CheckFromXml.
        /// </summary>
        private class CXmlSchema : CVersion2 { }

        /// <summary>
        /// Reads the first version row as "major.minor.revision", for example "2.0.0".
        /// </summary>
        private static string StoredVersion(IDbConnection Connection, string Table)
        {
            using (var Reader = new CQuerySelect(Connection).AddTable(Table).AddColumn("tfMajor").AddColumn("tfMinor").AddColumn("tfRevision").ExecuteReader())
            {
                Assert.True(Reader.Read());
                return Reader[0] + "." + Reader[1] + "." + Reader[2];
            }
        }

        [Fact]
        public void VersionStepsRunOnceInOrder()
        {
            using (var C = Open())
            {
                new CSchema("vOk").Check(C);
                // The second Check finds the stored version at 2.0.0 and is expected to run no
                // steps. The count below confirms the version table still has one row.
                new CSchema("vOk").Check(C);
                Assert.Equal("2.0.0", StoredVersion(C, "vOkVersion"));
                Assert.Equal(1, Convert.ToInt32(Scalar(C, "SELECT COUNT(*) FROM vOkVersion")));
                Assert.True(HasColumn(C, "vOkData", "tfAmount") && HasColumn(C, "vOkData", "tfFlag"));
            }
        }

        [Fact]
        public void FailingVersionStepRollsBackItsChangesAndStopsThere()
        {
            using (var C = Open())
            {
                // The step's exception is expected wrapped in TargetInvocationException, the
                // wrapper that MethodInfo.Invoke throws.
                Assert.Throws<TargetInvocationException>(() => new CSchema("vFail") { Fail = true }.Check(C));
                // The version stays at 1.1.0 because the steps before the failing one remain,
                // while the failing step's new column is undone.
                Assert.Equal("1.1.0", StoredVersion(C, "vFailVersion"));
                Assert.False(HasColumn(C, "vFailData", "tfFlag"));

                // Assert.Throws matches the exact type, so this must be a plain Exception and not
                // a subclass.
                var Exception = Assert.Throws<Exception>(() => new CBackwards().Check(C));
                Assert.Contains("ascending", Exception.Message);
            }
        }

        [Fact]
        public void XmlSchemaCreatesRenamesAndRemovesTables()
        {
            using (var C = Open())
            {
                // The document creates, renames and removes tables. Removing xNone, which never
                // existed, is expected not to throw; the check afterwards expects only xNew to
                // remain.
                new CXmlSchema().CheckFromXml(C, "<database><table name='xOld'/><Table name='xGone'/><rename_table name='xOld' new_name='xNew'/><remove_table name='xGone'/><remove_table name='xNone'/></database>");
                Assert.Equal(new[] { false, true, false }, new[] { "xOld", "xNew", "xGone" }.Select(Name => HasTable(C, Name)));
            }
        }

        [Fact]
        public void XmlSchemaAppliesKeysColumnsRenamesAndReferencesOnceAndAltersOnlyWhatChanged()
        {
            using (var C = Open())
            {
                // Run again, an ALTER COLUMN on the key or the referencing column would be refused (5074).
                string Xml = "<database><table name='xParent'><column name='tfId' type='INT' primary_key='true' not_null='true'/><rename_column name='XXX' new_name='tfCode'/></table>"
                    + "<table name='xChild'><column name='tfName' type='NVARCHAR(40)' not_null='true'/><column name='tfParent' type='INT' not_null='true'/><remove_column name='XXX'/></table>"
                    + "<reference from_table='xChild' from_column='tfParent' to_table='xParent' to_column='tfId' on_delete='CASCADE'/></database>";
                // Three identical runs check that keys, renames and references are applied once
                // and that later runs leave unchanged columns alone.
                for (int Run = 0; Run < 3; Run++)
                    new CXmlSchema().CheckFromXml(C, Xml);
                Assert.Equal(new[] { true, true, false, true, true, false }, new[] { "xParent.tfId", "xParent.tfCode", "xParent.XXX", "xChild.tfName", "xChild.tfParent", "xChild.XXX" }
                    .Select(Name => HasColumn(C, Name.Split('.')[0], Name.Split('.')[1])));
                // Exactly one primary key must exist on xParent after all three runs.
                Assert.Equal(1, Convert.ToInt32(Scalar(C, "SELECT COUNT(*) FROM sys.key_constraints WHERE parent_object_id = OBJECT_ID(@p0) AND type = 'PK'", "xParent")));
                // Exactly one foreign-key column must link xChild.tfParent to xParent.tfId, so
                // repeated runs add no duplicate reference.
                Assert.Equal(1, Convert.ToInt32(Scalar(C, "SELECT COUNT(*) FROM sys.foreign_key_columns AS K INNER JOIN sys.columns AS P ON P.object_id = K.parent_object_id AND P.column_id = K.parent_column_id"
                    + " INNER JOIN sys.columns AS R ON R.object_id = K.referenced_object_id AND R.column_id = K.referenced_column_id"
                    + " WHERE K.parent_object_id = OBJECT_ID(@p0) AND P.name = @p1 AND K.referenced_object_id = OBJECT_ID(@p2) AND R.name = @p3", "xChild", "tfParent", "xParent", "tfId")));
                // Only the length of tfName changes. The query below expects 80 characters and NOT
                // NULL still in place.
                new CXmlSchema().CheckFromXml(C, Xml.Replace("NVARCHAR(40)", "NVARCHAR(80)"));
                Assert.Equal(80, Convert.ToInt32(Scalar(C, "SELECT CHARACTER_MAXIMUM_LENGTH FROM INFORMATION_SCHEMA.COLUMNS WHERE TABLE_NAME = @p0 AND COLUMN_NAME = @p1 AND IS_NULLABLE = 'NO'", "xChild", "tfName")));
            }
        }

        [Fact]
        public void XmlSchemaRollsBackEverythingWhenARenameMeetsATable()
        {
            using (var C = Open())
            {
                new CXmlSchema().CheckFromXml(C, "<database><table name='xA'/><table name='xB'/></database>");
                // Renaming xA onto the existing xB must fail, and the whole document is undone, so
                // xC, created earlier in the same document, must be absent.
                Assert.Throws<Exception>(() => new CXmlSchema().CheckFromXml(C, "<database><table name='xC'/><rename_table name='xA' new_name='xB'/></database>"));
                Assert.False(HasTable(C, "xC"));
                // A root element other than database is rejected.
                Assert.Throws<Exception>(() => new CXmlSchema().CheckFromXml(C, "<schema/>"));
            }
        }

        #endregion

        #region Sessions

        /// <summary>
        /// Sessions are counted: of two BeginSession calls and one EndSession, the connection must
        /// still be open, and only the second EndSession closes it. The same check runs through
        /// SqlClient, OLE DB and ODBC.
        /// </summary>
        [Theory]
        [InlineData("Sql")]
        [InlineData("OleDb")]
        [InlineData("Odbc")]
        public void SessionsOpenOnceAndCloseAtTheLastEnd(string Kind)
        {
            BELRATIA.Data.CDatabase Database;
            if (Kind == "Odbc")
                Database = new CDatabaseOdbc { ConnectionString = Server.OdbcConnectionString };
            else
            {
                Database = Kind == "Sql" ? (BELRATIA.Data.CDatabase)new CDatabaseSql() : new CDatabaseOleDB { Provider = "SQLOLEDB" };
                // The "host,port" form is SQL Server's syntax for a TCP port.
                Database.DataSource = "127.0.0.1," + Server.Port;
                Database.Database = Server.Catalog;
                Database.User = "sa";
                Database.Password = "x";
            }
            Database.BeginSession();
            Database.BeginSession();
            Database.EndSession();
            Assert.True(Database.Opened);
            Assert.Equal(2, Convert.ToInt32(Scalar(Database.Connection, "SELECT 1 + 1")));
            Database.EndSession();
            Assert.False(Database.Opened);
            Assert.Equal(ConnectionState.Closed, Database.Connection.State);
        }

        [Fact]
        public void SessionOpensWhenBegunAgainAfterAFailedOpen()
        {
            // Port 1 with a two-second timeout makes the open fail quickly. The test expects a
            // failed BeginSession to leave the session closed, so that the next BeginSession opens
            // again.
            var Database = new CDatabaseSql { ConnectionString = "Data Source=127.0.0.1,1;User ID=sa;Password=x;Connect Timeout=2" };
            Assert.ThrowsAny<Exception>(() => Database.BeginSession());
            Assert.False(Database.Opened);

            Database.ConnectionString = Server.ConnectionString;
            Database.BeginSession();
            Assert.True(Database.Opened);
            Assert.Equal(2, Convert.ToInt32(Scalar(Database.Connection, "SELECT 1 + 1")));
            Database.EndSession();
            Assert.Equal(ConnectionState.Closed, Database.Connection.State);
        }

        [Fact]
        public void DataLinkFileGivesStringsThatOpenTheDatabase()
        {
            string Udl = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".udl");
            // A data-link file is written as UTF-16 text: a section line, a comment line, then the
            // OLE DB init string.
            File.WriteAllText(Udl, "[oledb]\r\n; Everything after this line is an OLE DB initstring\r\nProvider=SQLOLEDB.1;Integrated Security=False;Persist Security Info=True;User ID=sa;Password=x;Initial Catalog="
                + Server.Catalog + ";Data Source=127.0.0.1," + Server.Port + "\r\n", Encoding.Unicode);
            try
            {
                var Link = new CDataLink(Udl);
                Assert.Equal("SQLOLEDB.1", Link.Provider);
                // SqlConnection rejects the Provider keyword, so both derived strings must lack it
                // for Open to succeed.
                foreach (string ConnectionString in new[] { Link.ConnectionStringSqlClient, new CLinqDatabase { FileName = Udl }.ConnectionString })
                    using (var C = new SqlConnection(ConnectionString))
                    {
                        C.Open();
                        Assert.Equal(2, Convert.ToInt32(Scalar(C, "SELECT 1 + 1")));
                    }
                using (IDbConnection C = new COleDb().CreateConnection(Link.ConnectionStringOleDb))
                    Assert.Equal(2, Convert.ToInt32(Scalar(C, "SELECT 1 + 1")));
            }
            finally
            {
                // The temporary file is removed even when an assertion fails.
                File.Delete(Udl);
            }
        }

        /// <summary>
        /// Keys and values are trimmed and the section and comment lines are dropped.
        /// StripProviderTag removes Provider, while StripUnknownTags removes Extended Properties,
        /// which is expected to count as unknown.
        /// </summary>
        [Theory]
        [InlineData(true, false, "Data Source=s;Extended Properties=e")]
        [InlineData(false, true, "Provider=P;Data Source=s")]
        public void LinqStringStripsProviderAndUnknownTagsAsAsked(bool StripProvider, bool StripUnknown, string Expected)
        {
            var Linq = new CLinqDatabase { StripProviderTag = StripProvider, StripUnknownTags = StripUnknown };
            Linq.ConnectionString = "[oledb]\r\n; kommentar\r\nProvider=P; Data Source = s ;Extended Properties=e\r\n";
            Assert.Equal(Expected, Linq.ConnectionString);
        }

        #endregion

        #region Data2

        /// <summary>
        /// Lets a test pair any syntax with any connection type and set the connection string
        /// directly.
        /// </summary>
        private class CTestDatabase : BELRATIA.Data2.CDatabase
        {
            public CTestDatabase(CSyntax Syntax, CConnection Connection, string ConnectionString) : base(Syntax, Connection)
            {
                this.ConnectionString = ConnectionString;
            }
        }

        [Theory]
        [InlineData("SqlClient")]
        [InlineData("OleDb")]
        [InlineData("Odbc")]
        public void Data2QueriesRunWithEachSyntaxAndConnection(string Kind)
        {
            var Database = Kind == "SqlClient" ? new CTestDatabase(new CSqlServer(), new CSqlClient(), Server.ConnectionString)
                : Kind == "OleDb" ? new CTestDatabase(new CAccess(), new COleDb(), Server.OleDbConnectionString)
                : new CTestDatabase(new CSqlServer(), new COdbc(), Server.OdbcConnectionString);
            CSyntax S = Database.Syntax;
            // SqlClient uses the named marker "@p" and the other connections use positional "?";
            // the parameter is added as "@p" in every case.
            string Table = "d" + Kind, Marker = Kind == "SqlClient" ? "@p" : "?";

            // The inner using disposes the transaction's connection after the commit.
            using (IDbTransaction Transaction = Database.CreateTransaction())
            using (IDbConnection Connection = Transaction.Connection)
            {
                new CQueryString(S, Transaction, "CREATE TABLE " + Table + " (tfId " + S.AutoIncrement + " PRIMARY KEY, tfFlag " + S.Bool + ", tfMoney " + S.Money + ", tfWhen " + S.DateTime + ")").ExecuteNonQuery();
                // Each row is a flag, an amount and a date to parse.
                foreach (var Row in new[] { Tuple.Create(1, 10, "2020-03-14"), Tuple.Create(0, 20, "2020-03-15 08:00"), Tuple.Create(1, 30, "2020-04-01"), Tuple.Create(0, -5, "2021-01-01") })
                {
                    var Insert = new CQueryString(S, Transaction, "INSERT INTO " + Table + " (tfFlag, tfMoney, tfWhen) VALUES (" + Row.Item1 + ", " + Row.Item2 + ", " + Marker + ")");
                    Insert.AddParameter("@p", DateTime.Parse(Row.Item3));
                    Insert.ExecuteNonQuery();
                }
                Transaction.Commit();
            }

            // Traced over the four rows: the row dated 2020-03-14 fails the date check. The 20 row
            // has flag 0 and adds 1, the 30 row has flag 1 and adds 30, and the -5 row passes
            // through the OR and adds 1, for a total of 32.
            var Query = new CQueryString(Database, "SELECT SUM(" + S.IIF("tfFlag = 1", "tfMoney", "1") + ") FROM " + Table
                + " WHERE " + new CAnd(S.DateGreaterThanOrEqual("tfWhen", new DateTime(2020, 3, 15)), new COr("tfMoney > 15", "tfMoney < 0")));
            // Disposes the query's connection once the scalar has run.
            using (Query.Connection)
                Assert.Equal(32m, Convert.ToDecimal(Query.ExecuteScalar()));

            // The query is built on the database's connection, which is given its connection
            // string and opened by hand; only the amounts 20 and 30 exceed 15, giving 2.
            var Count = new CQueryString(S, Database.Connection, "SELECT COUNT(*) FROM " + Table + " WHERE tfMoney > " + Marker);
            Count.AddParameter("@p", 15);
            Count.Connection.ConnectionString = Database.ConnectionString;
            using (Count.Connection)
            {
                Count.Connection.Open();
                Assert.Equal(2, Convert.ToInt32(Count.ExecuteScalar()));
            }
        }

        [Fact]
        public void Data2ConditionsGroupOnlyWhatHasSeveralParts()
        {
            // Empty and null parts are dropped, and parentheses appear only around a group with
            // more than one part.
            Assert.Equal("((a=1 AND b=2) OR c=3)", (string)new COr(new string[] { new CAnd("a=1", "b=2"), "", null, "c=3" }));
            Assert.Equal("x=1", (string)new CAnd(new[] { null, "x=1", "" }));
            Assert.Equal("", (string)new COr());
            // Casting a null condition to string yields null rather than an empty string.
            Assert.Null((string)(CAnd)null);
        }

        #endregion

        #region Settings

        /// <summary>
        /// Two tagged fields are stored as name and value rows in tSettings; Name is stored under
        /// the key "Namn".
        /// </summary>
        private class CStoredSettings : CDatabaseSettings
        {
            [CSetting] public int Count = 7;
            [CSetting("Namn")] public string Name = "x";

            public CStoredSettings() : base("tSettings", "tfName", "tfValue") { }
        }

        [Fact]
        public void DatabaseSettingsSaveOnceLoadBackAndKeepWhatIsMissing()
        {
            using (var C = Open())
            {
                new CQueryCreateTable(C, "tSettings").AddColumn("tfName", "NVARCHAR(50)").AddColumn("tfValue", "NVARCHAR(MAX)").ExecuteNonQuery();
                var Settings = new CStoredSettings();
                Settings.Save(C);
                Settings.Count = 9;
                // The second Save must update the existing rows, which the count of 2 confirms.
                Settings.Save(C);
                Assert.Equal(2, Convert.ToInt32(Scalar(C, "SELECT COUNT(*) FROM tSettings")));
                // With the "Namn" row deleted, Load keeps the field's current value "kvar" while
                // Count is read back as 9.
                Scalar(C, "DELETE FROM tSettings WHERE tfName = @p0", "Namn");

                var Loaded = new CStoredSettings { Count = 0, Name = "kvar" };
                Loaded.Load(C);
                Assert.Equal(9, Loaded.Count);
                Assert.Equal("kvar", Loaded.Name);
                // Load without a connection is expected to throw.
                Assert.Throws<Exception>(() => Loaded.Load());
            }
        }

        #endregion
    }
}
