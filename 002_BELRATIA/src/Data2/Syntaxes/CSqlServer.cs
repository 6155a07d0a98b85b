/*
 * Supplies SQL Server column type names for the shared syntax base, and writes the conditional
 * expression as a searched CASE. Every type property returns a value and none throws.
 */
using System;

namespace BELRATIA.Data2.Syntaxes
{
	public class CSqlServer : CSyntax
	{
		public CSqlServer()
			: base()
		{
		}

		/// <summary>
		/// For example IIF("a&gt;0", "1", "0") yields "CASE WHEN a&gt;0 THEN 1 ELSE 0 END".
		/// </summary>
		public override string IIF(string Condition, string TrueValue, string FalseValue)
		{
			return "CASE WHEN " + Condition + " THEN " + TrueValue + " ELSE " + FalseValue + " END";
		}

		public override string AutoIncrement
		{
			get
			{
				// Includes the INT type itself, so it serves as the whole column type.
				return "INT IDENTITY";
			}
		}

		public override string Bool
		{
			get
			{
				return "BIT";
			}
		}

		public override string Int8
		{
			get
			{
				return "TINYINT";
			}
		}

		public override string Int16
		{
			get
			{
				return "SMALLINT";
			}
		}

		public override string Int32
		{
			get
			{
				return "INT";
			}
		}

		public override string Int64
		{
			get
			{
				return "BIGINT";
			}
		}

		public override string Single
		{
			get
			{
				return "REAL";
			}
		}

		public override string Double
		{
			get
			{
				// FLOAT without a size is the double-precision type, while Single maps to REAL.
				return "FLOAT";
			}
		}

		public override string Money
		{
			get
			{
				return "MONEY";
			}
		}

		public override string Date
		{
			get
			{
				return "DATE";
			}
		}

		public override string Time
		{
			get
			{
				return "TIME";
			}
		}

		public override string DateTime
		{
			get
			{
				return "DATETIME";
			}
		}

		public override string Binary
		{
			get
			{
				return "VARBINARY(MAX)";
			}
		}
	}
}
