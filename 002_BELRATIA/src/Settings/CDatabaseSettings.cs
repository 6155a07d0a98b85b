using System;
using System.Linq;
using System.Data;

namespace BELRATIA.Settings
{
	/// <summary>
	/// An implementation of a settings object that uses a SQL database connection to save settings.
	/// </summary>
	public class CDatabaseSettings
		: CSettings
	{
		//The connection to perform the work on.
		private IDbConnection Connection;
		//The table that contains the name/value pairs of settings.
		private string TableName = "Settings";
		//The column containing the setting names.
		private string NameFieldName = "Name";
		//The column containing the setting values.
		private string ValueFieldName = "Value";

		/// <summary>
		/// Creates a CDatabaseSettings class with a table named "Settings" with column names of "Name" and "Value".
		/// </summary>
		public CDatabaseSettings()
		{ }
		/// <summary>
		/// Creates a CDatabaseSettings class with a table named as specified and with column names of "Name" and "Value".
		/// </summary>
		/// <param name="TableName">The name of the table.</param>
		public CDatabaseSettings(string TableName)
		{
			this.TableName = TableName;
		}
		/// <summary>
		/// Creates a CDatabaseSettings class with the specified table and column names.
		/// </summary>
		/// <param name="TableName">The name of the table.</param>
		/// <param name="NameFieldName">The name of the column containing the setting names.</param>
		/// <param name="ValueFieldName">The name of the column containing the setting values.</param>
		public CDatabaseSettings(string TableName, string NameFieldName, string ValueFieldName)
		{
			this.TableName = TableName;
			this.NameFieldName = NameFieldName;
			this.ValueFieldName = ValueFieldName;
		}
		/// <summary>
		/// Loads all settings from the database.
		/// </summary>
		/// <param name="Connection">The database connection to take the settings from.</param>
		public void Load(IDbConnection Connection)
		{
			// The connection is held only for the duration of this call and cleared afterwards, so
			// the parameterless Load fails in PreLoad unless called from here.
			try
			{
				this.Connection = Connection;

				Load();
			}
			finally
			{
				this.Connection = null;
			}
		}
		/// <summary>
		/// Saves all settings to the database.
		/// </summary>
		/// <param name="Connection">The database connection to be written to.</param>
		public void Save(IDbConnection Connection)
		{
			try
			{
				this.Connection = Connection;

				Save();
			}
			finally
			{
				this.Connection = null;
			}
		}
		/// <summary>
		/// Clean-up performed after loading or saving has completed.
		/// </summary>
		protected override void Cleanup()
		{ }
		/// <summary>
		/// Prepares for loading the settings from the database.
		/// </summary>
		protected override void PreLoad()
		{
			// Guards LoadSetting and SaveSetting, which dereference Connection without checking
			// it.
			if (this.Connection == null)
			{
				throw new Exception("No connection was specified!");
			}
		}
		/// <summary>
		/// Finishes up after loading the settings from the database.
		/// </summary>
		protected override void PostLoad()
		{ }
		/// <summary>
		/// Prepares for saving the settings to the database.
		/// </summary>
		protected override void PreSave()
		{
			if (this.Connection == null)
			{
				throw new Exception("No connection was specified!");
			}
		}
		/// <summary>
		/// Finishes up after saving the settings to the database.
		/// </summary>
		protected override void PostSave()
		{ }
		/// <summary>
		/// Loads the specified setting or returns the DefaultValue if the setting is not in the database.
		/// </summary>
		/// <param name="Name">The name of the setting to retrieve.</param>
		/// <param name="DefaultValue">The default value of the setting if no value is found in the database.</param>
		/// <returns>The string value of the setting named Name, or DefaultValue if the setting is not in the database.</returns>
		protected override string LoadSetting(string Name, string DefaultValue)
		{
			using (IDbCommand Command = this.Connection.CreateCommand())
			{
				// The table and column names are pasted into the SQL text rather than passed as
				// parameters, so they must be valid identifiers for the target database; TOP 1
				// also ties this query to dialects that accept it.
				Command.CommandText = "SELECT TOP 1 [" + ValueFieldName + "] FROM " + TableName + " WHERE [" + NameFieldName + "] = @Name;";
				AddParameter(Command, "@Name", Name);

				object Result = Command.ExecuteScalar();
				// Only a missing row falls back to the default; a row whose value is database NULL
				// returns DBNull, whose ToString is the empty string.
				return Result != null ? Result.ToString() : DefaultValue;
			}
		}
		/// <summary>
		/// Saves the specified value of the specified setting to the database.
		/// </summary>
		/// <param name="Name">The name of the setting to save.</param>
		/// <param name="Value">The value of the setting to save.</param>
		protected override void SaveSetting(string Name, string Value)
		{
			using (IDbCommand Command = this.Connection.CreateCommand())
			{
				Command.CommandText = "";
				// The count decides between UPDATE and INSERT; nothing prevents another writer
				// inserting the same name between the two statements, which can leave duplicate
				// rows.
				Command.CommandText = "SELECT COUNT(*) FROM " + TableName + " WHERE [" + NameFieldName + "] = @Name;";
				AddParameter(Command, "@Name", Name);

				object CountResult = Command.ExecuteScalar();
				// The direct cast assumes the provider returns COUNT(*) as a 32-bit integer; a
				// provider returning Int64 or another type makes this throw.
				int Count = (int)CountResult;

				if (Count > 0)
				{
					using (IDbCommand UpdateCommand = this.Connection.CreateCommand())
					{
						UpdateCommand.CommandText = "UPDATE " + TableName + " SET [" + ValueFieldName + "] = @Value WHERE [" + NameFieldName + "] = @Name;";
						AddParameter(UpdateCommand, "@Value", Value);
						AddParameter(UpdateCommand, "@Name", Name);

						UpdateCommand.ExecuteNonQuery();
					}
				}
				else
				{
					using (IDbCommand InsertCommand = this.Connection.CreateCommand())
					{
						InsertCommand.CommandText = "INSERT INTO " + TableName + " ([" + NameFieldName + "], [" + ValueFieldName + "]) VALUES (@Name, @Value);";
						AddParameter(InsertCommand, "@Name", Name);
						AddParameter(InsertCommand, "@Value", Value);

						InsertCommand.ExecuteNonQuery();
					}
				}
			}
		}
		/// <summary>
		/// Adds a named parameter with the specified value to the command.
		/// </summary>
		/// <param name="Command">The command to add the parameter to.</param>
		/// <param name="ParameterName">The name of the parameter.</param>
		/// <param name="Value">The value of the parameter.</param>
		private static void AddParameter(IDbCommand Command, string ParameterName, string Value)
		{
			IDbDataParameter Parameter = Command.CreateParameter();
			Parameter.ParameterName = ParameterName;
			// A null value is stored as database NULL rather than as a null reference the provider
			// cannot send.
			Parameter.Value = (object)Value ?? DBNull.Value;
			Command.Parameters.Add(Parameter);
		}
	}
}
