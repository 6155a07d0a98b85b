using System;
using System.Data;

namespace Alvimex.ExtensionMethods {
  public static class CDbConnection {
    /// <summary>
    /// The first column of the first row; no row or a NULL value gives null.
    /// </summary>
    public static object ExecuteScalar(this IDbConnection Connection, string CommandText) {
      using (var Command = Connection.CreateCommand()) {
        Command.CommandText = CommandText;
        var Value = Command.ExecuteScalar();
        return Value is DBNull ? null : Value;
      }
    }
    /// <summary>
    /// The caller disposes the reader.
    /// </summary>
    public static IDataReader ExecuteReader(this IDbConnection Connection, string CommandText) {
      var Command = Connection.CreateCommand();
      Command.CommandText = CommandText;
      return Command.ExecuteReader();
    }
    /// <summary>
    /// The last identity value made in this session, or null when there is none.
    /// </summary>
    public static long? GetLastAutoIncrement64(this IDbConnection Connection) {
      return GetLastAutoIncrement64(Connection, null);
    }
    public static long? GetLastAutoIncrement64(this IDbTransaction Transaction) {
      return GetLastAutoIncrement64(Transaction.Connection, Transaction);
    }
    private static long? GetLastAutoIncrement64(IDbConnection Connection, IDbTransaction Transaction) {
      using (var Command = Connection.CreateCommand()) {
        Command.Transaction = Transaction;
        Command.CommandText = "SELECT @@IDENTITY";
        return Command.ExecuteScalar().ToSafeInt64();
      }
    }
  }
}
