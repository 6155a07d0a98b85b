/*
 * Describes a named foreign key constraint: the table it points to, the column pairs that link the
 * two tables, and the rules applied on update and on delete. Both constructors fill the same
 * read-only properties. The single-column constructor wraps its two names in a one-element array
 * of CForeignKeyField.
 */
using Alvimex.Common;
using System.Collections.Generic;

namespace Alvimex.Data {
  public class CForeignKey : IConstraint {
    public CForeignKey(string Name, string ToTableName, string FieldName, string ToFieldName, ERule UpdateRule, ERule DeleteRule) {
      this.Name = Name;
      this.ToTableName = ToTableName;
      this.Fields = new CForeignKeyField[] { new CForeignKeyField(FieldName, ToFieldName) };
      this.UpdateRule = UpdateRule;
      this.DeleteRule = DeleteRule;
    }

    public CForeignKey(string Name, string ToTableName, IEnumerable<CForeignKeyField> Fields, ERule UpdateRule, ERule DeleteRule) {
      this.Name = Name;
      this.ToTableName = ToTableName;
      // The sequence reference is stored as given, so later changes to a mutable collection passed
      // in show through Fields.
      this.Fields = Fields;
      this.UpdateRule = UpdateRule;
      this.DeleteRule = DeleteRule;
    }

    public string Name { get; private set; }
    public string ToTableName { get; private set; }
    public IEnumerable<CForeignKeyField> Fields { get; private set; }

    public ERule UpdateRule { get; private set; }
    public ERule DeleteRule { get; private set; }
  }

  public class CForeignKeyField {
    public CForeignKeyField(string FieldName, string ToFieldName) {
      this.FieldName = FieldName;
      this.ToFieldName = ToFieldName;
    }

    public string FieldName { get; private set; }
    public string ToFieldName { get; private set; }
  }
}
