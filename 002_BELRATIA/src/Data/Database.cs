/*
 * Wraps an ADO.NET connection with a connection string built from named parts, an open/close pair
 * and a reference-counted session. Setting any part property marks the string for rebuilding. Open
 * builds the string, assigns it to the connection and opens it. BeginSession opens only when the
 * count is zero, and EndSession closes when the count returns to zero, so nested sessions share
 * one open connection. The OLE DB, SQL Server and ODBC subclasses create the matching connection
 * type and keep a typed reference to it.
 */
using System.Data;
using System.Data.OleDb;
using System.Data.SqlClient;
using System.Data.Odbc;

namespace BELRATIA.Data
{
  public class CDatabase
  {
    protected struct SField
    {
      public string Name;
      public string Value;

      public SField(string NewName, string NewValue)
	    {
        Name  = NewName;
        Value = NewValue;
	    }

      public override string ToString()
      {
        // A part with a null or empty value adds nothing. Otherwise it adds one "Name=Value;"
        // pair, e.g. "Database=Sales;".
        return Value != null && Value != "" ? Name + "=" + Value + ";" : "";
      }
    }
    /// <summary>
    /// A default SField has a null Value, so a part that was never set is left out of the built
    /// string.
    /// </summary>
    protected SField FileNameField;
    protected SField ProviderField;
    protected SField DataSourceField;
    protected SField DatabaseField;
    protected SField UserField;
    protected SField PasswordField;

    /// <summary>
    /// Set by every part setter and by assigning null to ConnectionString. It is cleared when
    /// BuildConnectionString stores its text, because that text is never null.
    /// </summary>
    protected bool RebuildConnectionString;
    private string InternalConnectionString = "";
    private bool InternalOpened;
    private IDbConnection OpenConnection;
    private IDbConnection InternalConnection;
    /// <summary>
    /// Number of BeginSession calls that have not yet been matched by EndSession.
    /// </summary>
    private int ReferenceCounter;

    public CDatabase(IDbConnection NewConnection)
    {
      Recreate(NewConnection);
    }

    /// <summary>
    /// Closes and disposes the previous connection before taking the new one. When the constructor
    /// calls this, there is no previous connection, so Close does nothing.
    /// </summary>
    public virtual void Recreate(IDbConnection NewConnection)
    {
      Close();
      if (InternalConnection != null) InternalConnection.Dispose();

      InternalConnection = NewConnection;
    }

    public virtual void Open()
    {
      // Does nothing if a connection is already open, so repeated calls do not reopen or rebuild.
      if (OpenConnection == null)
      {
        BuildConnectionString();

        // The string is assigned on every open because parts may have changed since the last one.
        InternalConnection.ConnectionString = ConnectionString;
        InternalConnection.Open();
        OpenConnection = InternalConnection;
        InternalOpened = true;
      }
    }

    public virtual void Close()
    {
      if (OpenConnection != null)
      {
        OpenConnection.Close();
        OpenConnection = null;
        InternalOpened = false;
      }
    }

    public virtual void BeginSession()
    {
      // Only the first of a set of nested sessions opens the connection, and later calls just
      // count.
      if (ReferenceCounter == 0) Open();

      ReferenceCounter += 1;
    }

    /// <summary>
    /// An EndSession without a matching BeginSession drives the count below zero, and later
    /// sessions then never start from 0 to open.
    /// </summary>
    public virtual void EndSession()
    {
      ReferenceCounter -= 1;

      if (ReferenceCounter == 0) Close();
    }

    public bool Opened
    {
      get { return InternalOpened; }
    }

    public virtual string FileName
    {
      get { return FileNameField.Value; }
      set { FileNameField = new SField("File Name", value); RebuildConnectionString = true; }
    }

    public virtual string Provider
    {
      get { return ProviderField.Value; }
      set { ProviderField = new SField("Provider", value); RebuildConnectionString = true; }
    }

    public virtual string DataSource
    {
      get { return DataSourceField.Value; }
      set { DataSourceField = new SField("Data Source", value); RebuildConnectionString = true; }
    }

    public virtual string Database
    {
      get { return DatabaseField.Value; }
      set { DatabaseField = new SField("Database", value); RebuildConnectionString = true; }
    }

    public virtual string User
    {
      get { return UserField.Value; }
      set { UserField = new SField("User ID", value); RebuildConnectionString = true; }
    }

    public virtual string Password
    {
      get { return PasswordField.Value; }
      set { PasswordField = new SField("Password", value); RebuildConnectionString = true; }
    }

    public IDbConnection Connection
    {
      get { return InternalConnection; }
    }

    public string ConnectionString
    {
      // Rebuilds first when flagged, so a read always reflects the latest part values.
      get { BuildConnectionString(); return InternalConnectionString; }
      // An explicit string turns rebuilding off, so it is kept until a part setter sets the flag
      // again. Null stores "" and turns rebuilding back on, so the parts are used again.
      set { InternalConnectionString = value != null ? value : ""; RebuildConnectionString = value == null; }
    }

    protected virtual void BuildConnectionString()
    {
      if (RebuildConnectionString)
      {
        string Text = "";

        // Parts are appended in a fixed order: File Name, Provider, Data Source, Database, User
        // ID, Password.
        Text += FileNameField   .ToString();
        Text += ProviderField   .ToString();
        Text += DataSourceField .ToString();
        Text += DatabaseField   .ToString();
        Text += UserField       .ToString();
        Text += PasswordField   .ToString();

        // Goes through the property setter, which stores the text and, since Text is never null,
        // clears the rebuild flag.
        ConnectionString = Text;
      }
    }
  }

  public class CDatabaseOleDB : CDatabase
  {
    private OleDbConnection InternalConnectionOleDB;

    public CDatabaseOleDB() : base(new OleDbConnection())
    {
    }

    public void Recreate()
    {
      Recreate(new OleDbConnection());
    }

    public override void Recreate(IDbConnection NewConnection)
    {
      base.Recreate(NewConnection);

      // Also runs from the base constructor, so the typed field is set as soon as the object
      // exists. A connection that is not an OleDbConnection makes this cast throw.
      InternalConnectionOleDB = (OleDbConnection)Connection;
    }

    public OleDbConnection ConnectionOleDB
    {
      get { return InternalConnectionOleDB; }
    }
  }

  public class CDatabaseSql : CDatabase
  {
    private SqlConnection InternalConnectionSql;

    public CDatabaseSql() : base(new SqlConnection())
    {
    }

    public void Recreate()
    {
      Recreate(new SqlConnection());
    }

    public override void Recreate(IDbConnection NewConnection)
    {
      base.Recreate(NewConnection);

      // As in the OLE DB class, a connection of another type makes this cast throw.
      InternalConnectionSql = (SqlConnection)Connection;
    }

    public SqlConnection ConnectionSql
    {
      get { return InternalConnectionSql; }
    }
  }

  public class CDatabaseOdbc : CDatabase
  {
    private OdbcConnection InternalConnectionOdbc;

    public CDatabaseOdbc() : base(new OdbcConnection())
    {
    }

    public void Recreate()
    {
      Recreate(new OdbcConnection());
    }

    public override void Recreate(IDbConnection NewConnection)
    {
      base.Recreate(NewConnection);

      // As in the OLE DB class, a connection of another type makes this cast throw.
      InternalConnectionOdbc = (OdbcConnection)Connection;
    }

    public OdbcConnection ConnectionOdbc
    {
      get { return InternalConnectionOdbc; }
    }
  }
}
