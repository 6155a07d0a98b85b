/*
 * Supplies Access column type names and conditional-expression text for the shared syntax base.
 * Reading Int64, Date or Time throws NotSupportedException, so table definitions meant for Access
 * must avoid those types.
 */
using System;

namespace BELRATIA.Data2.Syntaxes
{
	public class CAccess : CSyntax
	{
		public CAccess()
			: base()
		{
		}

		/// <summary>
		/// The arguments are pasted in unchanged, so each must already be a valid Access
		/// expression.
		/// </summary>
		public override string IIF(string Condition, string TrueValue, string FalseValue)
		{
			return "IIF(" + Condition + "," + TrueValue + "," + FalseValue + ")";
		}

		/// <summary>
		/// Returns a complete column type, not a modifier to add to one.
		/// </summary>
		public override string AutoIncrement
		{
			get
			{
				return "AUTOINCREMENT";
			}
		}

		public override string Bool
		{
			get
			{
				return "YESNO";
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

		// In MsAccess, there is no equivalent for BIGINT
		public override string Int64
		{
			get
			{
				throw new System.NotSupportedException("BIGINT is not supported in MsAccess!");
			}
		}

		public override string Single
		{
			get
			{
				return "SINGLE";
			}
		}

		public override string Double
		{
			get
			{
				return "DOUBLE";
			}
		}

		/// <summary>
		/// Money maps to the Access CURRENCY type.
		/// </summary>
		public override string Money
		{
			get
			{
				return "CURRENCY";
			}
		}

		// In MsAccess, there is no equivalent for DATE
		public override string Date
		{
			get
			{
				throw new System.NotSupportedException("DATE is not supported in MsAccess!");
			}
		}

		// In MsAccess, there is no equivalent for TIME
		public override string Time
		{
			get
			{
				throw new System.NotSupportedException("TIME is not supported in MsAccess!");
			}
		}

		public override string DateTime
		{
			get
			{
				return "DATETIME";
			}
		}

		/// <summary>
		/// Binary data is stored as an OLE object column.
		/// </summary>
		public override string Binary
		{
			get
			{
				return "OLEOBJECT";
			}
		}
	}
}
