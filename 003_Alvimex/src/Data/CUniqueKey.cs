/*
 * Describes a named unique key as its list of column names. The single-column constructor wraps
 * the name in a one-element array of CUniqueKeyField, and the other stores the given sequence as
 * is.
 */
using Alvimex.Common;
using System.Collections.Generic;

namespace Alvimex.Data {
  public class CUniqueKey : IConstraint {
    public CUniqueKey(string Name, string FieldName) {
      this.Name = Name;
      this.Fields = new CUniqueKeyField[] { new CUniqueKeyField(FieldName) };
    }

    public CUniqueKey(string Name, IEnumerable<CUniqueKeyField> Fields) {
      this.Name = Name;
      this.Fields = Fields;
    }

    public string Name { get; private set; }
    public IEnumerable<CUniqueKeyField> Fields { get; private set; }
  }

  public class CUniqueKeyField {
    public CUniqueKeyField(string FieldName) {
      this.FieldName = FieldName;
    }

    public string FieldName { get; private set; }
  }
}
