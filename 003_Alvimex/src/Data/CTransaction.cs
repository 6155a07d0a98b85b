/*
 * Wraps a database transaction so that disposing it either commits or rolls back: it commits only
 * if Complete was called beforehand, and otherwise rolls back. The constructors begin the
 * transaction with an optional isolation level. For a LINQ to SQL DataContext they also attach the
 * transaction to the context, and disposal detaches it again.
 */
using Alvimex.Common;
using System.Data;
using System.Data.Common;
using System.Data.Linq;

namespace Alvimex.Data {
  public class CTransaction : CDisposable {
    public CTransaction(IDbConnection Connection) {
      this.Transaction = BeginTransaction(Connection, null);
      this.Connection = Connection;
    }
    public CTransaction(IDbConnection Connection, IsolationLevel IsolationLevel) {
      this.Transaction = BeginTransaction(Connection, IsolationLevel);
      this.Connection = Connection;
    }

    public CTransaction(DataContext DataContext) {
      this.Transaction = BeginTransaction(DataContext.Connection, null);
      this.DataContext = DataContext;

      // Attaching the transaction makes the context's commands run inside it; the cast throws if
      // the provider's transaction is not a DbTransaction.
      this.DataContext.Transaction = (DbTransaction)this.Transaction;
    }
    public CTransaction(DataContext DataContext, IsolationLevel IsolationLevel) {
      this.Transaction = BeginTransaction(DataContext.Connection, IsolationLevel);
      this.DataContext = DataContext;

      this.DataContext.Transaction = (DbTransaction)this.Transaction;
    }

    /// <summary>
    /// Only Complete sets this, and only disposal reads it; its default of false makes disposal
    /// roll back.
    /// </summary>
    private bool Completed;

    public IDbConnection Connection { get; private set; }
    public IDbTransaction Transaction { get; private set; }
    public DataContext DataContext { get; private set; }

    public void Complete() {
      this.Completed = true;
    }

    protected override void DisposeManagedResources() {
      if (this.Transaction != null) {
        this.EndTransaction(this.Transaction);
        this.Transaction = null;
      }
      if (this.Connection != null) {
        this.Connection = null;
      }
      if (this.DataContext != null) {
        this.DataContext.Transaction = null;
        this.DataContext = null;
      }
    }

    private IDbTransaction BeginTransaction(IDbConnection Connection, IsolationLevel? IsolationLevel) {
      // A closed connection is opened here, but disposal never closes it again; it only drops the
      // reference.
      if (Connection.State == ConnectionState.Closed) {
        Connection.Open();
      }
      if (IsolationLevel == null) {
        return Connection.BeginTransaction();
      } else {
        return Connection.BeginTransaction((IsolationLevel)IsolationLevel);
      }
    }
    private void EndTransaction(IDbTransaction Transaction) {
      if (this.Completed) {
        Transaction.Commit();
      } else {
        Transaction.Rollback();
      }
    }
  }
}
