/*
 * Tests CDatabase, CTransaction, CVersion and CQueryHelper with xUnit against a live database
 * server that a class fixture provides, each test building its own tables through CQueryHelper.
 * Small subclasses expose protected members: CTestDatabase counts connection-string builds and can
 * read a data link file with key filters, and CTestVersion runs a list of step actions through
 * CVersion's Perform helpers so that logging and rollback can be checked. Database and Table make
 * a fresh database object for each call, and every test uses its own table names because the
 * server is shared.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Linq;
using System.Data.Linq.Mapping;
using System.Data.SqlClient;
using System.IO;
using System.Linq;
using System.Text;
using Alvimex.Data;
using Alvimex.Data.Providers;
using Tests;
using Xunit;

namespace AlvimexTests
{
	/// <summary>
	/// CDatabase, CTransaction, CVersion and CQueryHelper against the SQL Server stand-in.
	/// </summary>
	public class CDatabaseTests : IClassFixture<CSqlServerFixture>
	{
		/// <summary>
		/// The connection string is the given text until DataLink is set; after that it is read
		/// from the data link file, narrowed by Included and Excluded.
		/// </summary>
		class CTestDatabase : CDatabase
		{
			public string Text, DataLink;
			public IEnumerable<string> Included, Excluded;
			public int Builds;
			public CTestDatabase(CProvider Provider, string Text) : base(Provider) { this.Text = Text; }
			protected override string BuildConnectionString()
			{
				// Counting builds lets a test show that ConnectionString is built once and then
				// reused.
				Builds++;
				return DataLink == null ? Text : BuildConnectionStringFromDataLink(DataLink, Included, Excluded);
			}
		}

		/// <summary>
		/// Check runs the queued Steps in order, passing each one this version, and the three
		/// wrappers give the steps access to the protected Perform helpers.
		/// </summary>
		class CTestVersion : CVersion
		{
			public CTestVersion(CDatabase Database) : base(Database) { }
			public List<Action<CTestVersion>> Steps = new List<Action<CTestVersion>>();
			public override void Check() { foreach (var Step in Steps) Step(this); }
			public bool Connection(string Name, Action<IDbConnection> Action) { return PerformConnection(Name, Action); }
			public bool Transaction(string Name, Action<IDbTransaction> Action) { return PerformTransaction(Name, Action); }
			public bool Context(string Name, Action<CContext> Action) { return PerformDataContextTransaction(Name, Action); }
		}

		/// <summary>
		/// LINQ to SQL mapping for the LinqRows table made in the data-context test; because Id is
		/// the primary key, a second row with Id 1 fails on submit.
		/// </summary>
		[Table(Name = "LinqRows")]
		public class CLinqRow
		{
			[Column(IsPrimaryKey = true)] public int Id;
			[Column] public string Name;
		}

		/// <summary>
		/// Data-context steps receive one of these, opened over a new SqlConnection built from the
		/// connection string.
		/// </summary>
		public class CContext : DataContext
		{
			public CContext(string ConnectionString) : base(new SqlConnection(ConnectionString)) { }
		}

		readonly CSqlServerFixture Server;
		readonly CQueryHelper Query = new CQueryHelper();

		public CDatabaseTests(CSqlServerFixture Server) { this.Server = Server; }

		/// <summary>
		/// Any provider name other than OleDb or Odbc, the default included, gets SqlClient with
		/// the fixture's plain connection string.
		/// </summary>
		CTestDatabase Database(string Provider = "SqlClient")
		{
			switch (Provider)
			{
				case "OleDb": return new CTestDatabase(new COleDb(), Server.OleDbConnectionString);
				case "Odbc": return new CTestDatabase(new COdbc(), Server.OdbcConnectionString);
				default: return new CTestDatabase(new CSqlClient(), Server.ConnectionString);
			}
		}

		/// <summary>
		/// Creates table Name with a 64-bit auto-increment primary key Id, a nullable 50-character
		/// Name and a nullable Qty that defaults to 0, then returns the connection it used; the
		/// caller must dispose it.
		/// </summary>
		IDbConnection Table(string Name, string Provider = "SqlClient")
		{
			var Connection = Database(Provider).CreateConnection();
			Query.CreateTable(Connection, Name, new[] { new CField("Id", Query.AutoIncrement64, false, EFieldConstraint.PrimaryKey), new CField("Name", Query.String(50), true), new CField("Qty", Query.Int32, true, "0") });
			return Connection;
		}

		/// <summary>
		/// Row methods take names and SQL value text in alternating order, so string values carry
		/// their own quotes, as in "'kept'".
		/// </summary>
		static string[] Pairs(params string[] Items) { return Items; }

		[Theory]
		[InlineData("SqlClient")]
		[InlineData("OleDb")]
		[InlineData("Odbc")]
		public void Database_EachProviderOpensAndTransactionCommitsOnlyWhenCompleted(string Provider)
		{
			// The provider is part of the table name so the three runs of this theory never share
			// a table.
			var Name = "Tx" + Provider;
			using (var Connection = Table(Name, Provider))
			{
				// The connection from CreateConnection is already open, unlike the one in the data
				// link test.
				Assert.Equal(ConnectionState.Open, Connection.State);
				using (var Transaction = new CTransaction(Connection))
				{
					Query.InsertRow(Transaction.Transaction, Name, Pairs("Name", "'kept'"));
					Transaction.Complete();
				}
				// This transaction is disposed without Complete, so its insert must roll back;
				// passing an isolation level also exercises the second constructor.
				using (var Transaction = new CTransaction(Connection, IsolationLevel.ReadCommitted))
					Query.InsertRow(Transaction.Transaction, Name, Pairs("Name", "'dropped'"));

				Assert.True(Query.RowExists(Connection, Name, new[] { "Name = 'kept'" }));
				Assert.False(Query.RowExists(Connection, Name, new[] { "Name = 'dropped'" }));
			}
		}

		[Fact]
		public void Database_FromDataLinkFileAndTransactionOpensAClosedConnection()
		{
			// Splits the fixture's connection string so its user, password, catalog and server can
			// be written into the data link file.
			var Builder = new SqlConnectionStringBuilder(Server.ConnectionString);
			var FileName = Path.Combine(Path.GetTempPath(), "alvimex-" + Guid.NewGuid().ToString("N") + ".udl");
			// A data link file as Windows writes it: UTF-16 with a byte order mark.
			File.WriteAllText(FileName, string.Format("[oledb]\r\n; Everything after this line is an OLE DB initstring\r\nProvider=SQLOLEDB.1;Persist Security Info=True;User ID={0};Password={1};Initial Catalog={2};Data Source={3}\r\n", Builder.UserID, Builder.Password, Builder.InitialCatalog, Builder.DataSource), Encoding.Unicode);
			try
			{
				var Database = new CTestDatabase(new CSqlClient(), null) { DataLink = FileName };
				// The OLE DB Provider keyword from the file must not reach the SqlClient string.
				Assert.DoesNotContain("Provider", Database.ConnectionString);
				Assert.Equal(Database.ConnectionString, Database.ConnectionString);
				// Two reads but only one build: the string is cached after it is first built.
				Assert.Equal(1, Database.Builds);

				// Only the Link table is needed, so the connection that created it is disposed at
				// once.
				Table("Link").Dispose();
				using (var Connection = Database.Provider.CreateConnection(Database.ConnectionString))
				{
					// The provider hands back an unopened connection; the assertion after the
					// transaction shows that CTransaction opened it.
					Assert.Equal(ConnectionState.Closed, Connection.State);
					using (var Transaction = new CTransaction(Connection))
					{
						Query.InsertRow(Transaction.Transaction, "Link", Pairs("Name", "'a'"));
						Transaction.Complete();
					}
					Assert.Equal(ConnectionState.Open, Connection.State);
					Assert.True(Query.RowExists(Connection, "Link", new[] { "Name = 'a'" }));
				}
			}
			finally { File.Delete(FileName); }
		}

		/// <summary>
		/// Columns are Included, Excluded and the expected string: Included keeps only the keys it
		/// lists and must be lower case, because "Data Source" matches nothing and yields "". A
		/// non-null Excluded, even an empty one, keeps Provider, which the null filters in the test
		/// above removed.
		/// </summary>
		[Theory]
		[InlineData(null, new string[0], "Provider=SQLOLEDB.1;Data Source=s;Password=p")]
		[InlineData(new[] { "data source" }, null, "Data Source=s")]
		[InlineData(new[] { "Data Source" }, null, "")]
		[InlineData(null, new[] { "password" }, "Provider=SQLOLEDB.1;Data Source=s")]
		public void Database_DataLinkFiltersUseLowerCaseNamesAndKeepTheProvider(string[] Included, string[] Excluded, string Expected)
		{
			var FileName = Path.GetTempFileName();
			// Written in the default UTF-8 encoding, unlike the UTF-16 file above, so both
			// encodings are read.
			File.WriteAllText(FileName, "[oledb]\r\nProvider=SQLOLEDB.1;Data Source=s;Password=p\r\n");
			try { Assert.Equal(Expected, new CTestDatabase(new CSqlClient(), null) { DataLink = FileName, Included = Included, Excluded = Excluded }.ConnectionString); }
			finally { File.Delete(FileName); }
		}

		[Fact]
		public void Database_DataLinkLineWithAnUnclosedQuoteIsSkippedAtOnce()
		{
			var FileName = Path.GetTempFileName();
			// The Data Source value opens a double quote that is never closed.
			File.WriteAllText(FileName, "[oledb]\r\nProvider=SQLOLEDB.1;Data Source=\"C:\\Program Files\\Microsoft SQL Server\\Data\\Lager\r\n");
			try
			{
				var Database = new CTestDatabase(new CSqlClient(), null) { DataLink = FileName };
				// Building on a pool task lets a build that never returns fail the 10-second wait
				// instead of hanging the test run.
				var Build = System.Threading.Tasks.Task.Run(() => Database.ConnectionString);
				Assert.True(Build.Wait(TimeSpan.FromSeconds(10)));
				// The unreadable line is dropped, which leaves an empty connection string.
				Assert.Equal("", Build.Result);
			}
			finally { File.Delete(FileName); }
		}

		[Fact]
		public void Version_LogsEveryStepAndGoesOnAfterAFailure()
		{
			Table("Steps").Dispose();
			var Version = new CTestVersion(Database());
			var Failure = new InvalidOperationException();
			// The three steps are an insert on a plain connection, a transaction that inserts and
			// then throws, and a transaction that inserts and returns normally.
			Version.Steps.Add(V => V.Connection("Connect", C => Query.InsertRow(C, "Steps", Pairs("Name", "'c'"))));
			Version.Steps.Add(V => V.Transaction("Fail", T => { Query.InsertRow(T, "Steps", Pairs("Name", "'f'")); throw Failure; }));
			Version.Steps.Add(V => V.Transaction("Commit", T => Query.InsertRow(T, "Steps", Pairs("Name", "'t'"))));
			var Logs = new List<CVersionLog>();

			// Check(Logs) fills and returns the same list, one entry per step in order, with the
			// step's exception or null; a failed step does not stop the steps after it.
			Assert.Same(Logs, Version.Check(Logs));
			Assert.Equal(new[] { "Connect", "Fail", "Commit" }, Logs.Select(L => L.Name));
			Assert.Equal(new Exception[] { null, Failure, null }, Logs.Select(L => L.Exception));
			// Row 'f' is missing because the failing transaction rolled back, and 't' exists
			// because a transaction that returns normally commits without any explicit Complete.
			using (var Connection = Database().CreateConnection())
				Assert.Equal(new[] { true, false, true }, new[] { "c", "f", "t" }.Select(N => Query.RowExists(Connection, "Steps", new[] { "Name = '" + N + "'" })));

			// Called directly, Check records nothing.
			Version.Check();
			Assert.Equal(3, Logs.Count);
		}

		[Fact]
		public void Version_DataContextTransactionRollsBackAFailedSubmit()
		{
			// A plain int key, so each inserted object sets its own Id.
			using (var Connection = Database().CreateConnection())
				Query.CreateTable(Connection, "LinqRows", new[] { new CField("Id", Query.Int32, false, EFieldConstraint.PrimaryKey), new CField("Name", Query.String(50), true) });
			var Version = new CTestVersion(Database());
			var Logs = new List<CVersionLog>();
			// InsertOnSubmit only queues the row, so finding row 1 afterwards shows that pending
			// changes are submitted when the action returns.
			Version.Steps.Add(V => V.Context("Ok", C => C.GetTable<CLinqRow>().InsertOnSubmit(new CLinqRow { Id = 1, Name = "a" })));
			// Row 2 is submitted inside the action; the last submit then fails on row 1's key.
			Version.Steps.Add(V => V.Context("Fail", C =>
			{
				C.GetTable<CLinqRow>().InsertOnSubmit(new CLinqRow { Id = 2, Name = "b" });
				C.SubmitChanges();
				C.GetTable<CLinqRow>().InsertOnSubmit(new CLinqRow { Id = 1, Name = "c" });
			}));
			Version.Check(Logs);

			Assert.Null(Logs[0].Exception);
			Assert.NotNull(Logs[1].Exception);
			// Row 2 was already submitted inside the failing action and still must be gone, so the
			// whole context transaction is rolled back, not just the last submit.
			using (var Connection = Database().CreateConnection())
				Assert.Equal(new long?[] { 1, null }, new[] { 1, 2 }.Select(Id => Query.GetRowId(Connection, "LinqRows", null, new[] { "Id = " + Id })));
		}

		[Fact]
		public void QueryHelper_InsertsUpdatesAndFindsRows()
		{
			using (var Connection = Table("Rows"))
			{
				// InsertRow returns the new identity value, 1 for the first row.
				Assert.Equal(1L, Query.InsertRow(Connection, "Rows", Pairs("Name", "'a'", "Qty", "1")));
				// An odd trailing name is dropped.
				Assert.Equal(2L, Query.InsertRow(Connection, "Rows", Pairs("Name", "'b'", "Qty")));
				// UpdateRow reports whether any row matched the conditions.
				Assert.True(Query.UpdateRow(Connection, "Rows", new[] { "Name = 'b'" }, Pairs("Qty", "5")));
				Assert.False(Query.UpdateRow(Connection, "Rows", new[] { "Name = 'x'" }, Pairs("Qty", "5")));
				// Table names may come bracketed, and conditions are joined with AND: row 'b' has
				// Qty 5, yet Name 'a' together with Qty 5 matches nothing.
				Assert.True(Query.RowExists(Connection, "[Rows]", new[] { "Name = 'b'", "Qty = 5" }));
				Assert.False(Query.RowExists(Connection, "Rows", new[] { "Name = 'a'", "Qty = 5" }));
				// GetRowId returns the value of the given column from the matching row, and null
				// when no row matches.
				Assert.Equal(2L, Query.GetRowId(Connection, "Rows", "Id", new[] { "Qty = 5" }));
				Assert.Null(Query.GetRowId(Connection, "Rows", null, new[] { "Name = 'x'" }));
			}
		}

		[Fact]
		public void QueryHelper_AssertRowUpdatesTheFoundRowOrInserts()
		{
			using (var Connection = Table("Upsert"))
			{
				var Found = new[] { "Name = 'a'" };
				// Not found: shared and insert-only pairs.
				Assert.Equal(1L, Query.AssertRow(Connection, "Upsert", null, Found, Pairs("Name", "'a'"), Pairs("Qty", "1"), Pairs("Qty", "2")));
				Assert.True(Query.RowExists(Connection, "Upsert", new[] { "Qty = 1" }));
				// Found: shared and update-only pairs, on the found id.
				Assert.Equal(1L, Query.AssertRow(Connection, "Upsert", "Id", Found, Pairs("Name", "'a'"), Pairs("Qty", "1"), Pairs("Qty", "2")));
				Assert.True(Query.RowExists(Connection, "Upsert", new[] { "Qty = 2" }));
				// Found with nothing to update: the id alone.
				Assert.Equal(1L, Query.AssertRow(Connection, "Upsert", null, Found, null, null, null));
				// No conditions: always inserted; nothing to insert: null.
				Assert.Equal(2L, Query.AssertRow(Connection, "Upsert", null, null, Pairs("Name", "'a'"), null, null));
				// Name 'x' is not found and there are no shared or insert-only pairs, so nothing
				// is inserted, the update-only pair is never applied, and the result is null.
				Assert.Null(Query.AssertRow(Connection, "Upsert", null, new[] { "Name = 'x'" }, null, null, Pairs("Qty", "3")));
				Assert.False(Query.RowExists(Connection, "Upsert", new[] { "Qty = 3" }));
			}
		}

		[Fact]
		public void QueryHelper_AssertsTablesFieldsIndexesAndKeys()
		{
			using (var Connection = Database().CreateConnection())
			{
				var Fields = new[] { new CField("Id", Query.Int32, false), new CField("Code", Query.String(10), false) };
				// AssertTable returns true when it creates the table; the primary and unique keys
				// are added by name.
				Assert.True(Query.AssertTable(Connection, "Parent", Fields, new IConstraint[] { new CPrimaryKey("PK_Parent", "Id"), new CUniqueKey("UQ_Parent", "Code") }));
				Assert.True(Query.AssertTable(Connection, "[Child]", new[] { new CField("Id", Query.AutoIncrement32, false, EFieldConstraint.PrimaryKey) }));
				// An existing table only gets the missing fields; constraints are applied either way.
				var Constraints = new IConstraint[] { new CForeignKey("FK_Child_Parent", "Parent", "ParentId", "Id", ERule.NoAction, ERule.Cascade), new CIndex("IX_Child", new[] { new CIndexField("ParentId", EDirection.Ascending), new CIndexField("Note", EDirection.Descending) }, false) };
				// Returns false because Child already exists; the new Note column gets the default
				// '-', quoted by SafeValue.
				Assert.False(Query.AssertTable(Connection, "Child", new[] { new CField("ParentId", Query.Int32, true), new CField("Note", Query.String(), true, Query.SafeValue("-")) }, Constraints));

				Assert.True(Query.TableExists(Connection, "[Child]"));
				Assert.True(Query.FieldExists(Connection, "Child", "[Note]"));
				Assert.False(Query.FieldExists(Connection, "Parent", "Note"));
				Assert.True(Query.PrimaryKeyExists(Connection, "Parent", "PK_Parent"));
				Assert.True(Query.UniqueKeyExists(Connection, "Parent", "UQ_Parent"));
				Assert.True(Query.ForeignKeyExists(Connection, "Child", "FK_Child_Parent"));
				Assert.True(Query.IndexExists(Connection, "Child", "IX_Child"));
				// The index behind a key counts as an index of its own table only.
				Assert.True(Query.IndexExists(Connection, "Parent", "UQ_Parent"));
				Assert.False(Query.IndexExists(Connection, "Child", "UQ_Parent"));
				// AssertField returns false for a field that already exists, here even though a
				// different type is given.
				Assert.False(Query.AssertField(Connection, "Child", new CField("Note", Query.Int32, true)));
				Assert.False(Query.AssertIndex(Connection, "Child", new CIndex("IX_Child", "Id", EDirection.Ascending, true)));
				// NULL satisfies the nullable foreign key, and Note takes its default, which the
				// next line checks.
				Assert.Equal(1L, Query.InsertRow(Connection, "Child", Pairs("ParentId", "NULL")));
				Assert.True(Query.RowExists(Connection, "Child", new[] { "Note = '-'" }));

				// Each removal runs twice, returning true when it drops the object and false when
				// it is already gone. The removals follow the dependencies: Child's index and
				// foreign key go first, then Parent's keys, before Code is widened and ParentId
				// and Child are dropped.
				Assert.Equal(new[] { true, false }, new[] { 0, 1 }.Select(I => Query.AssertNoIndex(Connection, "Child", "IX_Child")));
				Assert.Equal(new[] { true, false }, new[] { 0, 1 }.Select(I => Query.AssertNoForeignKey(Connection, "Child", "FK_Child_Parent")));
				Assert.Equal(new[] { true, false }, new[] { 0, 1 }.Select(I => Query.AssertNoUniqueKey(Connection, "Parent", "UQ_Parent")));
				Assert.Equal(new[] { true, false }, new[] { 0, 1 }.Select(I => Query.AssertNoPrimaryKey(Connection, "Parent", "PK_Parent")));
				Query.UpdateField(Connection, "Parent", new CField("Code", Query.String(20), true));
				Assert.Equal(new[] { true, false }, new[] { 0, 1 }.Select(I => Query.AssertNoField(Connection, "Child", "ParentId")));
				Assert.Equal(new[] { true, false }, new[] { 0, 1 }.Select(I => Query.AssertNoTable(Connection, "Child")));
			}
		}
	}
}
