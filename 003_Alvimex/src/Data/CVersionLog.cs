using System;

namespace Alvimex.Data {
  /// <summary>
  /// One step of a CVersion check: its name and, when it failed, the exception.
  /// </summary>
  public class CVersionLog {
    public CVersionLog(string Name) {
      this.Name = Name;
    }
    public CVersionLog(string Name, Exception Exception) {
      this.Name = Name;
      this.Exception = Exception;
    }

    public string Name { get; private set; }
    public Exception Exception { get; private set; }
  }
}
