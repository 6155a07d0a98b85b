/*
 * Shared helpers for the program, reached through one lazily created Instance: money formatting
 * and parsing, cropping, digit checks, shell printing of a PDF, filtering of connection strings,
 * joining ids into comma lists, and reading and writing rows of the regSettings table. Every
 * database helper comes as a pair, one taking an IDbConnection and one an IDbTransaction, and the
 * two build the same query. A CompanyId of -1 leaves the company condition out of these queries.
 * Settings are keyed by name, section, optional company and the user value '(default)'; writing
 * updates first and inserts only when no row matched.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;

using BELRATIA;
using BELRATIA.Common;
using BELRATIA.Data;
using BELRATIA.Data.Query;
using BELRATIA.Exceptions;

namespace GarveVik.Common
{
	internal sealed class CCommon
	{
		# region =============================================================

		/// <summary>
		/// Private so that the instance built by CSingleton is the only one.
		/// </summary>
		private CCommon()
		{
		}

		# endregion

		# region == Enums ==

		/// <summary>
		/// The tfStatus of a regKontoNr row: which special account of the company it is (the values
		/// of CConstants.SpecialAccountIn and SpecialAccountOut).
		/// </summary>
		public enum EAccountStatus
		{
			DefaultDebetAccount = CConstants.SpecialAccountOut,
			AccountSet = CConstants.SpecialAccountIn,
		}

		/// <summary>
		/// Faktura.tfFakturastatus, numbered as the rows of the Fakturastatus table.
		/// </summary>
		public enum EInvoiceStatus
		{
			Printed = 1,
			Paid = 2,
			Unpaid = 3,
		}

		# endregion

		# region == Money ==

		/// <summary>
		/// Build a human readable money string
		/// </summary>
		public string BuildMoney(decimal Money)
		{
			// The sign is handled here so the minus always goes in front, and the "C" pattern of
			// CConstants.NumberFormat is only ever applied to a positive amount; its own negative
			// form is never used.
			bool isNegative = (Money < 0.0m);
			string NegString = isNegative ? "-" : "";

			if(isNegative)
				Money = -Money;

			// Commas become spaces and the generic currency sign ¤ is dropped; the rest of the
			// text depends on CConstants.NumberFormat.
			return NegString + Money.ToString("C", CConstants.NumberFormat).Replace(",", " ").Replace("¤", "");
		}

		/// <summary>
		/// Get decimal money from a formated string
		/// </summary>
		public decimal? GetMoney(string MoneyString)
		{
			// Removing spaces undoes the grouping that BuildMoney inserts, so its output can be
			// read back; the nullable result comes straight from StringToDecimal.
			return CConverter.Instance.StringToDecimal(MoneyString.Replace(" ", ""));
		}

		/// <summary>
		/// Get decimal money from a formated string
		/// </summary>
		public decimal GetMoney(string MoneyString, decimal DefaultMoney)
		{
			// Same as the other overload, with DefaultMoney handed to the converter as its
			// fallback.
			return CConverter.Instance.StringToDecimal(MoneyString.Replace(" ", ""), DefaultMoney);
		}

		# endregion

		# region == Strings ==

		/// <summary>
		/// Crops a string to a certain length
		/// </summary>
		public string Crop(string String, int MaxLength)
		{
			// Strings at or under MaxLength come back unchanged; longer ones keep their first
			// MaxLength characters, so "abcdef" with 4 gives "abcd".
			if(String.Length <= MaxLength)
				return String;

			return String.Substring(0, MaxLength);
		}

		# endregion

		# region == Numeric ==

		/// <summary>
		/// Determines if the given string contains numbers only
		/// </summary>
		public bool IsNumeric(string String)
		{
			// The anchored pattern needs at least one ASCII digit and nothing else, so "", "-1"
			// and "1.5" all give false.
			return Regex.Match(String, @"^[0-9]+$").Success;
		}

		# endregion

		# region == Files ==

		/// <summary>
		/// Prints a pdf file on the default printer through the pdf application
		/// </summary>
		public void PrintPdf(byte[] Pdf)
		{
			// The same path is used on every call, so each print overwrites the previous temporary
			// file.
			string TempFile = CSystem.Instance.BuildProgramReference(CConstants.PathTemporaryPdf);
			File.WriteAllBytes(TempFile, Pdf);

			// Start the application using the "print" action
			ProcessStartInfo Startinfo = new ProcessStartInfo();
			// Shell execute is required for a Verb: "Print" is looked up in the file association
			// of .pdf, and the started process is not waited for.
			Startinfo.UseShellExecute = true;
			Startinfo.Verb = "Print";
			Startinfo.CreateNoWindow = true;
			Startinfo.WindowStyle = ProcessWindowStyle.Hidden;
			Startinfo.FileName = TempFile;

			Process.Start(Startinfo);
		}

		# endregion

		# region == Connection ==

		/// <summary>
		/// Build a valid SQL data provider connection string
		/// </summary>
		public string BuildDataContextConnectionString(string ConnectionString)
		{
			// The provider key is left out by default.
			return BuildDataContextConnectionString(ConnectionString, false);
		}

		/// <summary>
		/// Build a valid SQL data provider connection string
		/// </summary>
		public string BuildDataContextConnectionString(string ConnectionString, bool IncludeProvider)
		{
			// Splitting on the string array with a count of 2 cuts only at the first '=', so a
			// value that itself holds '=' stays whole.
			string[] Sep = { "=" };
			StringBuilder Builder = new StringBuilder();

			// The input may span several lines; each line is trimmed, and lines starting with '['
			// or ';' are skipped.
			foreach(string Line in Regex.Split(ConnectionString, "\n").Select(Line => Line.Trim()))
			{
				if(Line.StartsWith("[") || Line.StartsWith(";"))
					continue;

				foreach(string Block in Regex.Split(Line, ";"))
				{
					string[] Parts = Block.Split(Sep, 2, StringSplitOptions.None);
					string Key = (Parts.Length > 0) ? (Parts[0].Trim()) : "";
					string Value = (Parts.Length > 1) ? (Parts[1].Trim()) : "";

					// Keys are compared in lower case but written back as given, and any other
					// key, including an empty block, is dropped; "Data
					// Source=srv;Provider=X;Timeout=5" gives "Data Source=srv;" and, with
					// IncludeProvider, "Data Source=srv;Provider=X;".
					switch(Key.ToLower())
					{
					case "data source":
					case "initial catalog":
					case "user id":
					case "password":
					case "integrated security":
					case "persist security info":
						Builder.Append(Key + "=" + Value + ";");
						break;
					case "provider":
						if(IncludeProvider)
							Builder.Append(Key + "=" + Value + ";");
						break;

					}
				}
			}

			return Builder.ToString();
		}

		# endregion

		# region == Other ==

		/// <summary>
		/// Joins the ids with commas and no spaces in the set's enumeration order, so {3, 7} gives
		/// "3,7" and an empty set gives "".
		/// </summary>
		public string BuildNrs(HashSet<int> Nrs)
		{
			string NrsString = "";

			foreach(int Nr in Nrs)
			{
				if(NrsString != "")
					NrsString += ",";

				NrsString += Nr;
			}

			return NrsString;
		}

		/// <summary>
		/// Same as the int overload, for long ids.
		/// </summary>
		public string BuildNrs(HashSet<long> Nrs)
		{
			string NrsString = "";

			foreach(long Nr in Nrs)
			{
				if(NrsString != "")
					NrsString += ",";

				NrsString += Nr;
			}

			return NrsString;
		}

		# endregion

		# region == Databased Tasks ==

		/// <summary>
		/// Get the id of the last added entity
		/// </summary>
		public int GetLastAddedId(IDbConnection Connection)
		{
			// @@IDENTITY is the last identity value SQL Server generated in the session, so this
			// must run on the connection that did the insert; a result that can't be converted
			// gives -1.
			CQuerySelect Query = new CQuerySelect(Connection);
			Query.AddColumn("@@IDENTITY");

			return CConverter.Instance.ObjectToInt(Query.ExecuteScalar(), -1);
		}

		/// <summary>
		/// Get the id of the last added entity
		/// </summary>
		public int GetLastAddedId(IDbTransaction Transaction)
		{
			// Runs inside the given transaction, on the same session as an insert made through it.
			CQuerySelect Query = new CQuerySelect(Transaction);
			Query.AddColumn("@@IDENTITY");

			return CConverter.Instance.ObjectToInt(Query.ExecuteScalar(), -1);
		}

		/// <summary>
		/// Returns the highest FieldName plus one, within one company unless CompanyId is -1.
		/// COALESCE turns an empty table into InitialNr - 1: with InitialNr 1000 and no rows the
		/// result is 999 + 1 = 1000, and with a maximum of 1042 it is 1043.
		/// </summary>
		public int GetNextNr(IDbConnection Connection, string TableName, string FieldName, int CompanyId, int InitialNr)
		{
			CQuerySelect Query = new CQuerySelect(Connection);
			Query.AddTable(TableName);
			Query.AddColumn("COALESCE(MAX(" + FieldName + "), " + (InitialNr - 1) + ")");
			if(CompanyId != -1)
				Query.AddCondition("tfFtgId = " + CompanyId);

			object LastNr = Query.ExecuteScalar();

			if(LastNr == null)
				return InitialNr;

			return (int)LastNr + 1;
		}

		/// <summary>
		/// Transaction twin of the method above, with the same query and result.
		/// </summary>
		public int GetNextNr(IDbTransaction Transaction, string TableName, string FieldName, int CompanyId, int InitialNr)
		{
			CQuerySelect Query = new CQuerySelect(Transaction);
			Query.AddTable(TableName);
			Query.AddColumn("COALESCE(MAX(" + FieldName + "), " + (InitialNr - 1) + ")");
			if(CompanyId != -1)
				Query.AddCondition("tfFtgId = " + CompanyId);

			object LastNr = Query.ExecuteScalar();

			if(LastNr == null)
				return InitialNr;

			return (int)LastNr + 1;
		}

		# endregion

		# region == Settings ==

		/// <summary>
		/// Quotes in Name are doubled for the SQL literal; with no matching row DefaultValue is
		/// returned, and Limit 1 takes a single row when several match.
		/// </summary>
		public string GetSetting(IDbConnection Connection, string Name, int CompanyId, int Section, string DefaultValue)
		{
			CQuerySelect Query = new CQuerySelect(Connection);
			Query.AddTable("regSettings");
			Query.AddColumn("tfValue");
			Query.AddCondition("tfKey = '" + Name.Replace("'", "''") + "'");
			Query.AddCondition("tfSection = " + Section);
			if(CompanyId != -1)
				Query.AddCondition("tfFtg = " + CompanyId);
			Query.AddCondition("tfUser = '(default)'");
			Query.Limit = 1;

			object Value = Query.ExecuteScalar();
			if(Value == null)
				return DefaultValue;

			return (string)Value;
		}

		/// <summary>
		/// Transaction twin of the method above.
		/// </summary>
		public string GetSetting(IDbTransaction Transaction, string Name, int CompanyId, int Section, string DefaultValue)
		{
			CQuerySelect Query = new CQuerySelect(Transaction);
			Query.AddTable("regSettings");
			Query.AddColumn("tfValue");
			Query.AddCondition("tfKey = '" + Name.Replace("'", "''") + "'");
			Query.AddCondition("tfSection = " + Section);
			if(CompanyId != -1)
				Query.AddCondition("tfFtg = " + CompanyId);
			Query.AddCondition("tfUser = '(default)'");
			Query.Limit = 1;

			object Value = Query.ExecuteScalar();
			if(Value == null)
				return DefaultValue;

			return (string)Value;
		}

		/// <summary>
		/// Update first and insert only when no row matched. The insert always writes tfFtg =
		/// CompanyId, even -1, while the update with -1 matches rows of every company.
		/// </summary>
		public void SetSetting(IDbConnection Connection, string Name, int CompanyId, int Section, string Value)
		{
			CQueryUpdate Query = new CQueryUpdate(Connection, "regSettings");
			Query.AddValue("tfValue", Value);
			Query.AddCondition("tfKey = '" + Name.Replace("'", "''") + "'");
			Query.AddCondition("tfSection = " + Section);
			Query.AddCondition("tfUser = '(default)'");
			if(CompanyId != -1)
				Query.AddCondition("tfFtg = " + CompanyId);

			int RowCount = Query.ExecuteNonQuery();
			if(RowCount > 0)
				return;

			CQueryInsert Insert = new CQueryInsert(Connection, "regSettings");
			Insert.AddValue("tfValue", Value);
			Insert.AddValue("tfKey", Name);
			Insert.AddValue("tfSection", Section);
			Insert.AddValue("tfUser", "(default)");
			Insert.AddValue("tfFtg", CompanyId);

			Insert.ExecuteNonQuery();
		}

		/// <summary>
		/// Transaction twin of the method above, so both statements run inside the caller's
		/// transaction.
		/// </summary>
		public void SetSetting(IDbTransaction Transaction, string Name, int CompanyId, int Section, string Value)
		{
			CQueryUpdate Query = new CQueryUpdate(Transaction, "regSettings");
			Query.AddValue("tfValue", Value);
			Query.AddCondition("tfKey = '" + Name.Replace("'", "''") + "'");
			Query.AddCondition("tfSection = " + Section);
			Query.AddCondition("tfUser = '(default)'");
			if(CompanyId != -1)
				Query.AddCondition("tfFtg = " + CompanyId);

			int RowCount = Query.ExecuteNonQuery();
			if(RowCount > 0)
				return;

			CQueryInsert Insert = new CQueryInsert(Transaction, "regSettings");
			Insert.AddValue("tfValue", Value);
			Insert.AddValue("tfKey", Name);
			Insert.AddValue("tfSection", Section);
			Insert.AddValue("tfUser", "(default)");
			Insert.AddValue("tfFtg", CompanyId);

			Insert.ExecuteNonQuery();
		}

		# endregion

		# region == Singleton ==

		/// <summary>
		/// The holder's static constructor runs on first access to Instance, so the object is built
		/// lazily and only once by the runtime.
		/// </summary>
		public static CCommon Instance { get { return CSingleton.Instance; } }
		private static class CSingleton
		{
			public static CCommon Instance;
			static CSingleton()
			{
				Instance = new CCommon();
			}
		}

		# endregion
	}
}
