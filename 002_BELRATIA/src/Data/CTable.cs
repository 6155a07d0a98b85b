using System;
using System.Collections.Generic;
using System.Data;
using BELRATIA.Common;
using BELRATIA.Data.Query;

namespace BELRATIA.Data
{
	// Structure for holding a database field with a notification if it has been modified
	public struct SObjectField<T>
	{
		/// <summary>
		/// Tracks whether Value has been assigned since construction. The constructor leaves
		/// Modified false.
		/// </summary>
		T _Value;
		bool _Modified;

		public SObjectField(T Value)
		{
			_Value = Value;
			_Modified = false;
		}

		public T Value
		{
			get
			{
				return _Value;
			}
			// Assigning sets Modified even when the new value equals the old one.
			set
			{
				_Value = value;
				_Modified = true;
			}
		}
		
		public bool Modified
		{
			get
			{
				return _Modified;
			}
			set
			{
				_Modified = value;
			}
		}
	}

	public class COperator
	{
		public COperator()
			: base()
		{
		}
	}

	// This is the base for a table
	public abstract class CTable<T>
		where T : CData<T>, new()
	{
		private string InternalName = "";
		private string InternalFieldPrefix = "tf";

		public CTable(string NewName)
		{
			// The field prefix stays "tf" unless the two-argument constructor is used.
			InternalName = NewName;
		}

		public CTable(string NewName, string NewFieldPrefix)
		{
			InternalName = NewName;
			InternalFieldPrefix = NewFieldPrefix;
		}

		// Select one row from this table matching the specified custom condition, otherwise the row cannot be found, null is returned
		public T Select(IDbConnection Connection)
		{
			// No condition
			return Select(Connection, "");
		}

		// Select one row from this table matching the specified custom condition, otherwise the row cannot be found, null is returned
		public T Select(IDbConnection Connection, object Condition)
		{
			// The row object is built fresh by its parameterless constructor.
			var Data = new T();

			// The row is selected with the given condition only; the empty condition from the
			// one-argument overload means no filter.
			if (!Data.Select(Connection, Condition))
				return null;
			else
				return Data;
		}

		// Select one or many rows from this table matching the specified custom condition, otherwise null is returned
		public IEnumerable<T> SelectList(IDbConnection Connection)
		{
			// No condition, infinite order, and infinite limit
			return SelectList(Connection, "", "", -1);
		}

		public IEnumerable<T> SelectList(IDbConnection Connection, object Condition, string Order, int Limit)
		{
			// Closed in finally so the reader is released even when Read throws.
			IDataReader Reader = null;
			
			try
			{
				// The whole result is read into memory before the reader closes. An empty result
				// gives an empty list, not null.
				var Result = new LinkedList<T>();

				var Query = new CQuerySelect(Connection);
				Query.AddTable(InternalName);
				Query.AddCondition(Condition);
				Query.AddOrder(Order);
				// -1 is passed here to mean no limit.
				Query.Limit = Limit;
				SelectColumns(Query);

				Reader = Query.ExecuteReader();

				while (Reader.Read())
				{
					var Data = new T();
					Data.Read(Reader);
					Result.AddLast(Data);
				}

				return Result;
			}
			finally
			{
				if (Reader != null)
					Reader.Close();
			}
		}

		public bool Create(IDbConnection Connection)
		{
			var Query = new CQueryCreateTable(Connection, InternalName);
			CreateColumns(Query);
			Query.ExecuteNonQuery();
			// Always true; failures come out as exceptions from ExecuteNonQuery.
			return true;
		}

		public bool Destroy(IDbConnection Connection)
		{
			var Query = new CQueryDestroyTable(Connection, InternalName);
			Query.ExecuteNonQuery();
			return true;
		}

		// Returns the row Id of the last inserted row
		public int GetLastAddedId(IDbConnection Connection)
		{
			var Query = new CQuerySelect(Connection);
			// @@IDENTITY is the last identity value made on this connection, in any table. Without
			// one, the result is -1.
			Query.AddColumn("@@IDENTITY");
			return CConverter.Instance.ObjectToInt(Query.ExecuteScalar(), -1);
		}

		// Returns a condition for selecting, updating or deleting a row from this datatable, matching the specified table data
		public abstract string BuildCondition(T Data);

		// Adds the columns required for selecting a row from this data table
		public abstract void SelectColumns(CQuerySelect Query);

		// Adds the columns required for creating this data table
		public abstract void CreateColumns(CQueryCreateTable Query);

		public string Name
		{
			get
			{
				return InternalName;
			}
		}

		public string FieldPrefix
		{
			get
			{
				return InternalFieldPrefix;
			}
		}
	}

	/// <summary>
	/// Tables whose key column is the prefix plus "Id", read from the row's Id.
	/// </summary>
	public abstract class CTable2<T> : CTable<T>
		where T : CData2<T>, new()
	{
		public CTable2(string NewName)
			: base(NewName)
		{
		}

		public CTable2(string NewName, string NewFieldPrefix)
			: base(NewName, NewFieldPrefix)
		{
		}

		public override string BuildCondition(T Data)
		{
			// The Id is put straight into the SQL text. Example: prefix "tf" and Id 7 give
			// "tfId=7".
			return FieldPrefix + "Id=" + Data.Id;
		}

		public override void SelectColumns(CQuerySelect Query)
		{
			String Prefix = FieldPrefix;

			// Every public instance field of T becomes a column named prefix plus the field's
			// name, so each field name must match a column.
			foreach (var Field in typeof(T).GetFields(System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Instance))
			{
				String FieldName = Prefix + Field.Name;
				Query.AddColumn(FieldName);
			}
		}

		public override void CreateColumns(CQueryCreateTable Query)
		{
		}
	}
}
