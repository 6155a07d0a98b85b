/*
 * Base for SQL text that differs by database. It builds date comparisons from YEAR, MONTH and DAY
 * parts, and builds the NVARCHAR and NCHAR string types itself. Subclasses supply the remaining
 * column type names and the IIF expression. Because only these parts are compared, the time of day
 * never affects a date comparison.
 */
using System;

namespace BELRATIA.Data2.Syntaxes
{
	public abstract class CSyntax
	{
		protected CSyntax()
		{
		}

		/// <summary>
		/// Matches the calendar day only, so all three parts must be equal.
		/// </summary>
		public virtual string DateEqual(string Field, DateTime Date)
		{
			var Result = new Conditions.CAnd ();
			Result.AddCondition ("YEAR(" + Field + ") = " + Date.Year);
			Result.AddCondition ("MONTH(" + Field + ") = " + Date.Month);
			Result.AddCondition ("DAY(" + Field + ") = " + Date.Day);
			return Result;
		}

		public virtual string DateGreaterThan(string Field, DateTime Date)
		{
			return DateCondition (Field, Date, ">", ">");
		}

		public virtual string DateGreaterThanOrEqual(string Field, DateTime Date)
		{
			return DateCondition (Field, Date, ">", ">=");
		}

		public virtual string DateLessThan(string Field, DateTime Date)
		{
			return DateCondition (Field, Date, "<", "<");
		}

		public virtual string DateLessThanOrEqual(string Field, DateTime Date)
		{
			return DateCondition (Field, Date, "<", "<=");
		}

		/// <summary>
		/// Compares year first, then month within the same year, then day within the same month.
		/// For a date with parts y, m and d, DateLessThanOrEqual yields (YEAR &lt; y) OR (YEAR = y
		/// AND MONTH &lt; m) OR (YEAR = y AND MONTH = m AND DAY &lt;= d). Operator2 touches only
		/// the day, which is why the strict and inclusive variants pass the same Operator1.
		/// </summary>
		private string DateCondition(string Field, DateTime Date, string Operator1, string Operator2)
		{
			var Result = new Conditions.COr ();

			var Condition1 = new Conditions.CAnd ();
			Condition1.AddCondition ("YEAR(" + Field + ") " + Operator1 + " " + Date.Year);
			Result.AddCondition (Condition1);

			var Condition2 = new Conditions.CAnd ();
			Condition2.AddCondition ("YEAR(" + Field + ") = " + Date.Year);
			Condition2.AddCondition ("MONTH(" + Field + ") " + Operator1 + " " + Date.Month);
			Result.AddCondition (Condition2);

			var Condition3 = new Conditions.CAnd ();
			Condition3.AddCondition ("YEAR(" + Field + ") = " + Date.Year);
			Condition3.AddCondition ("MONTH(" + Field + ") = " + Date.Month);
			Condition3.AddCondition ("DAY(" + Field + ") " + Operator2 + " " + Date.Day);
			Result.AddCondition (Condition3);

			return Result;
		}

		public virtual string String()
		{
			return "NVARCHAR(MAX)";
		}

		public virtual string String(int Size)
		{
			return "NVARCHAR(" + Size + ")";
		}

		/// <summary>
		/// For example String(10, true) gives "NCHAR(10)" and String(10, false) gives
		/// "NVARCHAR(10)"; Size is not range-checked.
		/// </summary>
		public virtual string String(int Size, bool FixedSize)
		{
			return (FixedSize ? "NCHAR" : "NVARCHAR") + "(" + Size + ")";
		}

		// Abstract property
		public abstract string AutoIncrement { get; }

		// Abstract property
		public abstract string Bool { get; }

		// Abstract property
		public abstract string Int8 { get; }

		// Abstract property
		public abstract string Int16 { get; }

		// Abstract property
		public abstract string Int32 { get; }

		// Abstract property
		public abstract string Int64 { get; }

		// Abstract property
		public abstract string Single { get; }

		// Abstract property
		public abstract string Double { get; }

		// Abstract property
		public abstract string Money { get; }

		// Abstract property
		public abstract string Date { get; }

		// Abstract property
		public abstract string Time { get; }

		// Abstract property
		public abstract string DateTime { get; }

		// Abstract property
		public abstract string Binary { get; }

		// Abstract method
		public abstract string IIF(string Condition, string TrueValue, string FalseValue);
	}
}
