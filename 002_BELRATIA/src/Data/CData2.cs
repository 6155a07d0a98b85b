using System.Data;
using System.Reflection;
using BELRATIA.Common;

namespace BELRATIA.Data
{
  /// <summary>
  /// Maps public instance fields of T to columns named Table.FieldPrefix plus the field name; Id is
  /// handled apart from the others.
  /// </summary>
  public abstract class CData2<T> : CData<T> where T : CData2<T>, new()
  {
    public int Id = -1;

    public CData2(CTable<T> NewTable) : base(NewTable)
    {
    }

    public override void Read(IDataReader Reader)
    {
      string FieldPrefix = Table.FieldPrefix;
      FieldInfo[] Fields = typeof(T).GetFields(BindingFlags.Public | BindingFlags.Instance);

      // A missing or unconvertible Id becomes -1, the same value a new record starts with.
      Id = CConverter.Instance.ObjectToInt(Reader [$"{FieldPrefix}Id"], -1);

      foreach (var Field in Fields)
      {
        string FieldName = $"{FieldPrefix}{Field.Name}";

        // Column values are assigned as read, so each column type must match its field type or
        // SetValue throws; a NULL column gives null (a value type's default).
        if (Field.Name != "Id") Field.SetValue(this, Reader [FieldName] is System.DBNull ? null : Reader [FieldName]);
      }
    }

    public override void Write(Query.CQueryValue Query)
    {
      string FieldPrefix = Table.FieldPrefix;
      FieldInfo[] Fields = typeof(T).GetFields(BindingFlags.Public | BindingFlags.Instance);

      foreach (var Field in Fields)
      {
        string FieldName = $"{FieldPrefix}{Field.Name}";

        // Id is never written, so inserts and updates leave the key to the database.
        if (Field.Name != "Id") Query.AddValueAsObject(FieldName, Field.GetValue(this));
      }
    }
  }
}
