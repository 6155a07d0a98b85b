using System.Data;
using System.Data.SqlClient;
using BELRATIA.Data.Query;
using BELRATIA.Common;

namespace BELRATIA.Data
{
	// This is the base for all your structures which hold the data rows
	public abstract class CData<T>
		where T : CData<T>, new()
	{
		private CTable<T> InternalTable;

		public CData(CTable<T> NewTable)
		{
			InternalTable = NewTable;
		}

		// Reads a row from the "Reader" into the specified object
		public abstract void Read(IDataReader Reader);

		// Write the object into the specified insert/update query object
		public abstract void Write(CQueryValue Query);

		// Selects the row from the database matching the data in this object; This method returns if a row was found
		public virtual bool Select(IDbConnection Connection)
		{
			// Kept outside the try so the finally block can close whatever reader was opened, even
			// when Read throws.
			IDataReader Reader = null;

			try
			{
				var Query = new CQuerySelect(Connection);
				Query.AddTable(InternalTable.Name);
				// Only the first matching row is read, even when the condition matches several.
				Query.Limit = 1;
				Query.AddCondition(InternalTable.BuildCondition((T)this));
				InternalTable.SelectColumns(Query);
				// Runs after the table's columns are added, so an override can still change or
				// extend the finished query.
				PrepareSelect(Query);
				Reader = Query.ExecuteReader();

				if (Reader.Read())
				{
					Read(Reader);
					return true;
				}

				return false;
			}
			finally
			{
				if (Reader != null)
					Reader.Close();
			}
		}

		// Selects the row from the database matching the custom condition; This method returns if a row was found
		public virtual bool Select(IDbConnection Connection, object CustomCondition)
		{
			IDataReader Reader = null;

			try
			{
				var Query = new CQuerySelect(Connection);
				Query.AddTable(InternalTable.Name);
				Query.Limit = 1;
				Query.AddCondition(CustomCondition);
				InternalTable.SelectColumns(Query);
				PrepareSelect(Query);
				Reader = Query.ExecuteReader();

				if (Reader.Read())
				{
					Read(Reader);
					return true;
				}

				return false;
			}
			finally
			{
				if (Reader != null)
					Reader.Close();
			}
		}

		// Inserts the row into the database; This method returns if the insert was successful
		public virtual bool Insert(IDbConnection Connection)
		{
			// Write fills the column values first; PrepareInsert then sees the complete query.
			var Query = new CQueryInsert(Connection, InternalTable.Name);
			Write(Query);
			PrepareInsert(Query);
			int rows = Query.ExecuteNonQuery();
			return (rows > 0);
		}

		// Updates the row on the database matching the data in this object; This method returns if the update was successful
		public virtual bool Update(IDbConnection Connection)
		{
			var Query = new CQueryUpdate(Connection, InternalTable.Name);
			Write(Query);
			// Without this condition the update would touch every row of the table.
			Query.AddCondition(InternalTable.BuildCondition((T)this));
			PrepareUpdate(Query);
			int rows = Query.ExecuteNonQuery();
			return (rows > 0);
		}

		// Updates the row on the database matching the custom condition; This method returns if the update was successful
		public virtual bool Update(IDbConnection Connection, object CustomCondition)
		{
			var Query = new CQueryUpdate(Connection, InternalTable.Name);
			Write(Query);
			Query.AddCondition(CustomCondition);
			PrepareUpdate(Query);
			int rows = Query.ExecuteNonQuery();
			return (rows > 0);
		}

		// Inserts or updates the row on the database matching the data in this object; This method returns if the operation was successful
		public virtual bool InsertOrUpdate(IDbConnection Connection)
		{
			var Query = new CQuerySelect(Connection);
			Query.AddTable(InternalTable.Name);
			Query.AddColumn("COUNT(*)");
			Query.AddCondition(InternalTable.BuildCondition((T)this));
			// Counting before writing is two separate statements, so another writer can change the
			// row between them. A null or unconvertible count becomes 0 and leads to an insert.
			int Count = CConverter.Instance.ObjectToInt(Query.ExecuteScalar(), 0);

			if (Count > 0)
				return Update(Connection);
			else
				return Insert(Connection);
		}

		// Inserts or updates the row on the database matching the custom condition; This method returns if the operation was successful
		public virtual bool InsertOrUpdate(IDbConnection Connection, object CustomCondition)
		{
			var Query = new CQuerySelect(Connection);
			Query.AddTable(InternalTable.Name);
			Query.AddColumn("COUNT(*)");
			Query.AddCondition(CustomCondition);
			int Count = CConverter.Instance.ObjectToInt(Query.ExecuteScalar(), 0);

			// The custom condition is passed on to the update, but an insert ignores it.
			if (Count > 0)
				return Update(Connection, CustomCondition);
			else
				return Insert(Connection);
		}

		// Deletes the row from the database matching the data in this object; This method returns if a row was deleted
		public virtual bool Delete(IDbConnection Connection)
		{
			var Query = new CQueryDelete(Connection, InternalTable.Name);
			// Matches on BuildCondition; if that condition is empty or too broad, more than one
			// row may be deleted.
			Query.AddCondition(InternalTable.BuildCondition((T)this));
			PrepareDelete(Query);
			int rows = Query.ExecuteNonQuery();
			return (rows > 0);
		}

		// Deletes the row from the database matching the custom condition; This method returns if a row was deleted
		public virtual bool Delete(IDbConnection Connection, object CustomCondition)
		{
			var Query = new CQueryDelete(Connection, InternalTable.Name);
			Query.AddCondition(CustomCondition);
			PrepareDelete(Query);
			int rows = Query.ExecuteNonQuery();
			return (rows > 0);
		}

		// Event handler that built in select methods call for every query before executing it
		public virtual void PrepareSelect(CQuerySelect Query)
		{
		}

		// Event handler that built in insert methods call for every query before executing it
		public virtual void PrepareInsert(CQueryInsert Query)
		{
		}

		// Event handler that built in update methods call for every query before executing it
		public virtual void PrepareUpdate(CQueryUpdate Query)
		{
		}

		// Event handler that built in delete methods call for every query before executing it
		public virtual void PrepareDelete(CQueryDelete Query)
		{
		}

		public CTable<T> Table
		{
			get
			{
				return InternalTable;
			}
		}
	}
}
