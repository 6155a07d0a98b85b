/*
 * Parses text laid out like a .udl data link (key=value fields on each line) into a few named
 * connection settings plus a dictionary of every field. It then rebuilds OLE DB or SqlClient
 * connection strings from those settings. Each load from a file or a string first clears all
 * earlier values, so a load replaces the old values and never merges with them. The properties
 * only read what the last load produced.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Data.OleDb;

namespace BELRATIA.Data
{
	// Class holding values from analysing a string created by a .udl-file
	public class CDataLink
	{
		/// <summary>
		/// Splitting on a bare line feed leaves any carriage return at the end of each line; the
		/// trim in LoadFromString removes it.
		/// </summary>
		private static readonly string LineSeparator = "\n";
		private static readonly string[] LineSeparators = new string[] { LineSeparator };
		private static readonly string FieldSeparator = ";";
		private static readonly string[] FieldSeparators = new string[] { FieldSeparator };
		private static readonly string VariableSeparator = "=";
		private static readonly string[] VariableSeparators = new string[] { VariableSeparator };

		/// <summary>
		/// Holds every parsed field keyed by its lowercased name, including the ones also copied
		/// into the named fields below; a repeated key keeps its last value.
		/// </summary>
		Dictionary<string, string> _Fields;
		string _Provider = "";
		string _IntegratedSecurity = "";
		string _PersistSecurityInfo = "";
		string _DataSource = "";
		string _InitialCatalog = "";
		string _UserName = "";
		string _Password = "";

		public CDataLink()
		{
			_Fields = new Dictionary<string, string>();
		}

		public CDataLink( string FileName )
			: this()
		{
			LoadFromFile( FileName );
		}

		public void Clear()
		{
			_Provider = "";
			_IntegratedSecurity = "";
			_PersistSecurityInfo = "";
			_DataSource = "";
			_InitialCatalog = "";
			_UserName = "";
			_Password = "";
			_Fields.Clear();
		}

		public void LoadFromFile( string FileName )
		{
			LoadFromString(File.ReadAllText(FileName));
		}

		public void LoadFromString( string String )
		{
			// Clear
			Clear();

			// Fields
			foreach (string Line in String.Split(LineSeparators, StringSplitOptions.None))
			{
				string TrimmedLine = Line.Trim();

				// Blank lines, section headers starting with "[" and comment lines starting with
				// ";" are skipped.
				if (TrimmedLine != "" && !TrimmedLine.StartsWith("[") && !TrimmedLine.StartsWith(";"))
				{
					foreach (string Field in TrimmedLine.Split(FieldSeparators, StringSplitOptions.None))
					{
						// The limit of 2 splits on the first "=" only, so a value that itself
						// holds "=" stays whole, and a field with no "=" gets an empty value. For
						// example " User ID = u " gives key "user id" and value "u".
						string[] Variable = Field.Split( VariableSeparators, 2, StringSplitOptions.None);
						string Key = (Variable.Length > 0 ? Variable[0].Trim().ToLower() : "");
						string Value = (Variable.Length > 1 ? Variable[1].Trim() : "");

						if (Key != "")
						{
							switch (Key)
							{
								case "provider": _Provider = Value; break;
								case "integrated security": _IntegratedSecurity = Value; break;
								case "persist security info": _PersistSecurityInfo = Value; break;
								case "data source": _DataSource = Value; break;
								case "initial catalog": _InitialCatalog = Value; break;
								case "user id": _UserName = Value; break;
								case "password": _Password = Value; break;
							}

							_Fields[ Key ] = Value;
						}
					}
				}
			}
		}

		public string Provider
		{
			get
			{
				return _Provider;
			}
		}

		public string IntegratedSecurity
		{
			get
			{
				return _IntegratedSecurity;
			}
		}

		public string PersistSecurityInfo
		{
			get
			{
				return _PersistSecurityInfo;
			}
		}

		public string DataSource
		{
			get
			{
				return _DataSource;
			}
		}

		public string InitialCatalog
		{
			get
			{
				return _InitialCatalog;
			}
		}

		public string UserName
		{
			get
			{
				return _UserName;
			}
		}

		public string Password
		{
			get
			{
				return _Password;
			}
		}

		/// <summary>
		/// Only the provider, persist security info and data source go into this string; catalog,
		/// user and password are left out.
		/// </summary>
		public string ConnectionStringOleDb
		{
			get
			{
				// Persist Security Info is true only for the text "true", in any case.
				return new OleDbConnectionStringBuilder() { Provider = _Provider, PersistSecurityInfo = ( _PersistSecurityInfo.ToLower() == "true" ), DataSource = _DataSource }.ToString();
			}
		}

		public string ConnectionStringSqlClient
		{
			get
			{
				// Integrated Security is on only for "SSPI", "true" or "yes", in any case.
				return new SqlConnectionStringBuilder() { IntegratedSecurity = Array.IndexOf(new string[] { "sspi", "true", "yes" }, _IntegratedSecurity.ToLower()) >= 0, PersistSecurityInfo = (_PersistSecurityInfo.ToLower() == "true"), DataSource = _DataSource, InitialCatalog = _InitialCatalog, UserID = _UserName, Password = _Password }.ToString();
			}
		}
		
		/// <summary>
		/// Returns the live dictionary, not a copy, so a caller that changes it changes this
		/// object, and the next load clears it.
		/// </summary>
		public IDictionary<string, string> Fields
		{
			get
			{
				return _Fields;
			}
		}


	}
}
