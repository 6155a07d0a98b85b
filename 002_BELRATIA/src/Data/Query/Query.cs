/*
 * Wraps an IDbCommand created from a connection, a transaction or an existing command, and runs it
 * through ExecuteNonQuery, ExecuteReader or ExecuteScalar. Each of these first calls the virtual
 * PrepareQuery. The subclasses store the parts of a DDL or DELETE statement and, in PrepareQuery,
 * overwrite CommandText with text built from those parts, so the statement reflects every change
 * made before it runs. Names and clauses are concatenated into the SQL text; only AddParameter
 * passes values as command parameters.
 */
using System;

using System.Data;

namespace BELRATIA.Data.Query
{
  public class CQuery
  {
    private IDbCommand InternalCommand;
    private IDbConnection InternalConnection;
    private IDbTransaction InternalTransaction;

    public CQuery(IDbConnection NewConnection)
    {
      InternalConnection = NewConnection;
      InternalCommand = InternalConnection.CreateCommand();
    }

    public CQuery(IDbConnection NewConnection, string QueryString)
    {
      InternalConnection = NewConnection;
      InternalCommand = InternalConnection.CreateCommand();
      InternalCommand.CommandText = QueryString;
    }

    /// <summary>
    /// Takes the connection from the transaction and binds the command to it, so the statement runs
    /// inside that transaction.
    /// </summary>
    public CQuery(IDbTransaction NewTransaction)
    {
      InternalTransaction = NewTransaction;
      InternalConnection = NewTransaction.Connection;
      InternalCommand = InternalConnection.CreateCommand();
      InternalCommand.Transaction = NewTransaction;
    }

    public CQuery(IDbTransaction NewTransaction, string QueryString)
    {
      InternalTransaction = NewTransaction;
      InternalConnection = NewTransaction.Connection;
      InternalCommand = InternalConnection.CreateCommand();
      InternalCommand.Transaction = NewTransaction;
      InternalCommand.CommandText = QueryString;
    }

    /// <summary>
    /// Uses the given command as it is. The Transaction property stays null here, whatever
    /// transaction the command carries.
    /// </summary>
    public CQuery(IDbCommand NewCommand)
    {
      InternalCommand = NewCommand;
      InternalConnection = InternalCommand.Connection;
    }

    /// <summary>
    /// Parameters build up on the command and stay there for every later execution of this object.
    /// </summary>
    public void AddParameter(string Name, object Value)
    {
      IDbDataParameter Parameter = Command.CreateParameter();

      Parameter.ParameterName = Name;
      Parameter.Value = Value;
      Command.Parameters.Add(Parameter);
    }

    public int ExecuteNonQuery()
    {
      // Runs before each execution so that a subclass regenerates CommandText from its current
      // state. The base version does nothing, which keeps the text given to the constructor.
      PrepareQuery();

      return Command.ExecuteNonQuery();
    }

    public IDataReader ExecuteReader()
    {
      PrepareQuery();

      return Command.ExecuteReader();
    }

    public object ExecuteScalar()
    {
      PrepareQuery();

      return Command.ExecuteScalar();
    }

    public virtual void PrepareQuery()
    {
    }

    /// <summary>
    /// Brackets a name unless it already starts with "[": "Orders" becomes "[Orders]", and
    /// "[Orders]" stays as it is.
    /// </summary>
    protected string SafeName(string Name)
    {
      return Name.StartsWith("[") ? Name : "[" + Name + "]";
    }

    public IDbCommand Command
    {
      get { return InternalCommand; }
    }

    public IDbConnection Connection
    {
      get { return InternalConnection; }
    }

    public IDbTransaction Transaction
    {
      get { return InternalTransaction; }
    }
  }

  public class CQueryCreateForeignKey : CQuery
  {
    private string SourceTableName = "";
    private string SourceColumnName = "";
    private string TargetTableName = "";
    private string TargetColumnName = "";
    /// <summary>
    /// OnUpdate and OnDelete are appended exactly as given, and an empty value leaves that clause
    /// out.
    /// </summary>
    private string InternalOnUpdate = "";
    private string InternalOnDelete = "";

    public CQueryCreateForeignKey(IDbConnection NewConnection, string NewSourceTableName, string NewSourceColumnName, string NewTargetTableName, string NewTargetColumnName) : base(NewConnection)
    {
      SourceTableName = NewSourceTableName;
      SourceColumnName = NewSourceColumnName;
      TargetTableName = NewTargetTableName;
      TargetColumnName = NewTargetColumnName;
    }

    public CQueryCreateForeignKey(IDbTransaction NewTransaction, string NewSourceTableName, string NewSourceColumnName, string NewTargetTableName, string NewTargetColumnName) : base(NewTransaction)
    {
      SourceTableName = NewSourceTableName;
      SourceColumnName = NewSourceColumnName;
      TargetTableName = NewTargetTableName;
      TargetColumnName = NewTargetColumnName;
    }

    public string OnUpdate
    {
      get { return InternalOnUpdate; }
      set { InternalOnUpdate = value; }
    }

    public string OnDelete
    {
      get { return InternalOnDelete; }
      set { InternalOnDelete = value; }
    }

    /// <summary>
    /// Each empty part is left out, so missing values give incomplete SQL instead of an exception.
    /// Only the target table and the constraint name go through SafeName; the other names go in as
    /// given. The constraint is named "FK_" + table + "_" + column, the name CQueryDestroyForeignKey
    /// drops.
    /// </summary>
    public override void PrepareQuery()
    {
      string Text = "ALTER TABLE";

      if (SourceTableName != "") Text += " " + SourceTableName;
      // Example: table "A", column "BId", target "B"/"Id" give "ALTER TABLE A ADD CONSTRAINT
      // [FK_A_BId] FOREIGN KEY (BId) REFERENCES [B] (Id);".
      if (SourceColumnName != "") Text += " ADD CONSTRAINT " + SafeName("FK_" + SourceTableName + "_" + SourceColumnName) + " FOREIGN KEY (" + SourceColumnName + ")";
      if (TargetTableName != "") Text += " REFERENCES " + SafeName(TargetTableName);
      if (TargetColumnName != "") Text += " (" + TargetColumnName + ")";
      if (InternalOnUpdate != "") Text += " ON UPDATE " + InternalOnUpdate;
      if (InternalOnDelete != "") Text += " ON DELETE " + InternalOnDelete;
      Text += ";";

      Command.CommandText = Text;
    }
  }

  public class CQueryCreateIndex : CQuery
  {
    private string TableName = "";
    private string IndexName = "";
    private string ColumnString = "";

    public CQueryCreateIndex(IDbConnection NewConnection, string NewTableName, string NewIndexName) : base(NewConnection)
    {
      TableName = NewTableName;
      IndexName = NewIndexName;
    }

    public CQueryCreateIndex(IDbTransaction NewTransaction, string NewTableName, string NewIndexName) : base(NewTransaction)
    {
      TableName = NewTableName;
      IndexName = NewIndexName;
    }

    public void AddColumn(string Name)
    {
      // Columns are joined with commas in the order added, e.g. AddColumn("Name") then
      // AddColumn("Date", "DESC") gives "Name,Date DESC".
      if (ColumnString != "") ColumnString += ",";

      ColumnString += Name;
    }

    public void AddColumn(string Name, string Sorting)
    {
      if (ColumnString != "") ColumnString += ",";

      ColumnString += Name + " " + Sorting;
    }

    public override void PrepareQuery()
    {
      string Text = "CREATE INDEX";

      // Example: index "IX_A" on table "A" with column "Name" gives "CREATE INDEX IX_A ON A
      // (Name);". Neither name goes through SafeName.
      if (IndexName != "") Text += " " + IndexName;
      if (TableName != "") Text += " ON " + TableName;
      if (ColumnString != "") Text += " (" + ColumnString + ")";

      Text += ";";

      Command.CommandText = Text;
    }
  }

  public class CQueryCreateTable : CQuery
  {
    private string TableName = "";
    private string ColumnString = "";

    public CQueryCreateTable(IDbConnection NewConnection, string NewTableName) : base(NewConnection)
    {
      TableName = NewTableName;
    }

    public CQueryCreateTable(IDbTransaction NewTransaction, string NewTableName) : base(NewTransaction)
    {
      TableName = NewTableName;
    }

    /// <summary>
    /// Returns this so calls can be chained, e.g. AddColumn("Id", "INT").AddColumn("Name", "TEXT")
    /// on table "T" gives "CREATE TABLE T (Id INT,Name TEXT);".
    /// </summary>
    public CQueryCreateTable AddColumn(string Name, string Type)
    {
      if (ColumnString != "") ColumnString += ",";

      ColumnString += Name + " " + Type;

      return this;
    }

    public override void PrepareQuery()
    {
      string Text = "CREATE TABLE";

      if (TableName != "") Text += " " + TableName;
      if (ColumnString != "") Text += " (" + ColumnString + ")";

      Text += ";";

      Command.CommandText = Text;
    }
  }

  public class CQueryDelete : CQuery
  {
    private string TableName = "";
    private string ConditionString = "";

    public CQueryDelete(IDbConnection NewConnection, string NewTableName) : base(NewConnection)
    {
      TableName = NewTableName;
    }

    public CQueryDelete(IDbTransaction NewTransaction, string NewTableName) : base(NewTransaction)
    {
      TableName = NewTableName;
    }

    /// <summary>
    /// Every added condition is joined with AND and one whose text is empty adds nothing; a null
    /// argument throws. With no conditions the statement has no WHERE and deletes every row.
    /// </summary>
    public void AddCondition(object Condition)
    {
      if (ConditionString != "" && Condition.ToString() != "") ConditionString += " AND ";

      ConditionString += Condition.ToString();
    }

    public override void PrepareQuery()
    {
      string Text = "DELETE";

      if (TableName != "") Text += " FROM " + TableName;
      // Example: table "A" with conditions "x=1" and "y=2" gives "DELETE FROM A WHERE x=1 AND
      // y=2;".
      if (ConditionString != "") Text += " WHERE " + ConditionString;

      Text += ";";

      Command.CommandText = Text;
    }
  }

  public class CQueryDestroyForeignKey : CQuery
  {
    private string TableName = "";
    private string ColumnName = "";

    public CQueryDestroyForeignKey(IDbConnection NewConnection, string NewTableName, string NewColumnName) : base(NewConnection)
    {
      TableName = NewTableName;
      ColumnName = NewColumnName;
    }

    public CQueryDestroyForeignKey(IDbTransaction NewTransaction, string NewTableName, string NewColumnName) : base(NewTransaction)
    {
      TableName = NewTableName;
      ColumnName = NewColumnName;
    }

    public override void PrepareQuery()
    {
      string Text = "ALTER TABLE";

      if (TableName != "") Text += " " + TableName;
      // Drops the constraint CQueryCreateForeignKey named from the table and column, e.g.
      // "ALTER TABLE A DROP CONSTRAINT [FK_A_BId];".
      if (ColumnName != "") Text += " DROP CONSTRAINT " + SafeName("FK_" + TableName + "_" + ColumnName);

      Text += ";";

      Command.CommandText = Text;
    }
  }

  public class CQueryDestroyIndex : CQuery
  {
    private string IndexName = "";

    public CQueryDestroyIndex(IDbConnection NewConnection, string NewIndexName) : base(NewConnection)
    {
      IndexName = NewIndexName;
    }

    public CQueryDestroyIndex(IDbTransaction NewTransaction, string NewIndexName) : base(NewTransaction)
    {
      IndexName = NewIndexName;
    }

    public override void PrepareQuery()
    {
      string Text = "DROP INDEX";

      // Only the index name is written, with no table, e.g. "DROP INDEX IX_A;".
      if (IndexName != "") Text += " " + IndexName;

      Text += ";";

      Command.CommandText = Text;
    }
  }

  public class CQueryDestroyTable : CQuery
  {
    private string TableName = "";

    public CQueryDestroyTable(IDbConnection NewConnection, string NewTableName) : base(NewConnection)
    {
      TableName = NewTableName;
    }

    public CQueryDestroyTable(IDbTransaction NewTransaction, string NewTableName) : base(NewTransaction)
    {
      TableName = NewTableName;
    }

    public override void PrepareQuery()
    {
      string Text = "DROP TABLE";

      // Example: table "A" gives "DROP TABLE A;". The name is not bracketed.
      if (TableName != "") Text += " " + TableName;

      Text += ";";


      Command.CommandText = Text;
    }
  }
}
