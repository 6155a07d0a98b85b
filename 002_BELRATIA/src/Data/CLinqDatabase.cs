/*
 * Turns .udl-style text into a connection string by filtering its tag=value fields, taken either
 * from a file or passed in directly. It can drop the Provider tag and any unrecognised tags.
 * Setting FileName reads the file at once, and setting ConnectionString clears FileName. Either
 * setter rebuilds the stored string with the strip flags as they stand at that moment, so the
 * flags must be set first.
 */
using System;
using System.Data.Linq;
using System.Data.Linq.Mapping;
using System.Data.SqlClient;
using System.Data.OleDb;
using System.IO;
using System.Text;

namespace BELRATIA.Data
{
	public class CLinqDatabase
	{
		// Strip out any unknon tag
		private bool _StripUnknownTags = false;

		// Strip out the 'Provider' tag
		private bool _StripProviderTag = true;

		// File name
		private string _FileName = "";

		// Connection string
		private string _ConnectionString = "";

		// Constructor
		public CLinqDatabase()
			: base()
		{
		}

		private string BuildConnectionStringFromDataLink()
		{
			return BuildConnectionStringFromString(File.ReadAllText(FileName));
		}

		private string BuildConnectionStringFromString(string String)
		{
			StringBuilder Result = new StringBuilder();

			// Empty lines are not filtered out; they simply yield no fields because empty entries
			// are removed.
			foreach (string Line in String.Split('\n'))
			{
				string TrimmedLine = Line.Trim();

				if (!TrimmedLine.StartsWith("[") && !TrimmedLine.StartsWith(";"))
				{
					string[] Fields = TrimmedLine.Split(new char[] { ';' }, StringSplitOptions.RemoveEmptyEntries);

					foreach (string Field in Fields)
					{
						string[] Variable = Field.Split(new char[] { '=' }, 2, StringSplitOptions.RemoveEmptyEntries);
						string Tag = (Variable.Length > 0 ? Variable[0].Trim() : "");
						string Value = (Variable.Length > 1 ? Variable[1].Trim() : "");

						// Only the lookup is lowercased; the tag is written out in its original
						// case. With the default flags, "Provider=P;Data Source=s;Extra=1" becomes
						// "Data Source=s;Extra=1".
						switch (Tag.ToLower())
						{
							case "": { continue; }

							// Provider
							case "provider":
								{
									// A continue skips to the next field and leaves this tag out;
									// a break leaves the switch and reaches the append below.
									if (StripProviderTag)
										continue;
									else
										break;
								}

							// Known tags
							case "data source":
							case "initial catalog":
							case "user id":
							case "password":
							case "persist security info":
								{
									break;
								}

							// Unknown tags
							default:
								{
									if (StripUnknownTags)
										continue;
									else
										break;
								}
						}

						// Write field
						if (Result.Length > 0)
							Result.Append(";");

						// Any spacing around "=" is lost because tag and value were both trimmed.
						Result.Append(Tag + "=" + Value);
					}
				}
			}

			return Result.ToString();
		}

		// Strip out the 'Provider' tag
		public bool StripProviderTag
		{
			get
			{
				return _StripProviderTag;
			}
			set
			{
				_StripProviderTag = value;
			}
		}

		// Strip out any unknon tag
		public bool StripUnknownTags
		{
			get
			{
				return _StripUnknownTags;
			}
			set
			{
				_StripUnknownTags = value;
			}
		}

		public string FileName
		{
			get
			{
				return _FileName;
			}
			set
			{
				_FileName = value;
				_ConnectionString = BuildConnectionStringFromDataLink();
			}
		}

		public string ConnectionString
		{
			get
			{
				return _ConnectionString;
			}
			set
			{
				_FileName = "";
				_ConnectionString = BuildConnectionStringFromString(value);
			}
		}
	}
}
