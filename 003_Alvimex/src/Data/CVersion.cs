/*
 * Base for version checks against a CDatabase. A subclass implements Check and runs each step
 * through one of the Perform helpers. Each helper opens a connection, transaction or DataContext,
 * runs the step, and reports success or failure to the log. Exceptions from a step are caught and
 * logged rather than rethrown, so the helper returns false and the subclass can carry on with
 * later steps.
 */
using Alvimex.Data;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Linq;

namespace Alvimex.Data {
  public abstract class CVersion {
    protected CVersion(CDatabase Database) {
      this.Database = Database;
    }

    public IEnumerable<CVersionLog> Check(ICollection<CVersionLog> Logs) {
      try {
        // The shared field holds the caller's collection only for this call and is cleared in
        // finally even if Check throws; calling the parameterless Check directly records nothing,
        // because OnSuccess and OnFailure skip a null Logs.
        this.Logs = Logs;
        this.Check();
        return Logs;
      } finally {
        this.Logs = null;
      }
    }

    public abstract void Check();

    protected virtual void OnSuccess(string Name) {
      if (Logs != null) {
        Logs.Add(new CVersionLog(Name));
      }
    }
    protected virtual void OnFailure(string Name, Exception Exception) {
      if (Logs != null) {
        Logs.Add(new CVersionLog(Name, Exception));
      }
    }

    protected bool PerformConnection(string Name, Action<IDbConnection> Action) {
      try {
        using (IDbConnection Connection = this.Database.CreateConnection()) {
          Action(Connection);
        }
        this.OnSuccess(Name);
        return true;
      } catch (Exception E) {
        this.OnFailure(Name, E);
        return false;
      }
    }
    protected bool PerformTransaction(string Name, Action<IDbTransaction> Action) {
      try {
        using (IDbConnection Connection = this.Database.CreateConnection()) {
          using (CTransaction Transaction = new CTransaction(Connection)) {
            Action(Transaction.Transaction);
            // Complete follows the action, so an exception in the action leaves the transaction
            // uncompleted; disposal then rolls it back before the catch logs the failure.
            Transaction.Complete();
          }
        }
        this.OnSuccess(Name);
        return true;
      } catch (Exception E) {
        this.OnFailure(Name, E);
        return false;
      }
    }
    protected bool PerformDataContext<T>(string Name, Action<T> Action) where T : DataContext {
      try {
        using (T DataContext = this.Database.CreateDataContext<T>()) {
          Action(DataContext);
          DataContext.SubmitChanges();
        }
        this.OnSuccess(Name);
        return true;
      } catch (Exception E) {
        this.OnFailure(Name, E);
        return false;
      }
    }
    protected bool PerformDataContextTransaction<T>(string Name, Action<T> Action) where T : DataContext {
      try {
        using (T DataContext = this.Database.CreateDataContext<T>()) {
          using (CTransaction Transaction = new CTransaction(DataContext)) {
            Action(DataContext);
            // SubmitChanges runs before Complete, so the changes are written inside the
            // transaction and a failed submit rolls everything back.
            DataContext.SubmitChanges();
            Transaction.Complete();
          }
        }
        this.OnSuccess(Name);
        return true;
      } catch (Exception E) {
        this.OnFailure(Name, E);
        return false;
      }
    }

    private CDatabase Database;
    private ICollection<CVersionLog> Logs;
  }
}
