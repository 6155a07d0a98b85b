/*
 * Parses a comma list such as "1-5,7" through ValueFunction: fields with a hyphen become ranges (1
 * to 5) and the others become single values (7).
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Alvimex.Common
{
	public class CIntervalFilter<T>
	{
		public CIntervalFilter(string Value, Func<string, T> ValueFunction)
		{
			var Intervals = new List<CInterval>();

			foreach (var Field in Value.Split(new[] { "," }, StringSplitOptions.None))
			{
				if (Field.Contains("-"))
				{
					// Splits at the first hyphen only and trims both sides, so "1-5-6" gives 1 and
					// "5-6", and "-5" gives an empty start; single fields are passed untrimmed.
					var Fields = Field.Split(new[] { "-" }, 2, StringSplitOptions.None);
					var FromValue = Fields.Length > 0 ? Fields[0].Trim() : "";
					var ToValue = Fields.Length > 1 ? Fields[1].Trim() : "";

					Intervals.Add(new CInterval(ValueFunction(FromValue), ValueFunction(ToValue)));
				}
				else
				{
					Intervals.Add(new CInterval(ValueFunction(Field)));
				}
			}

			this.Intervals = Intervals;
		}

		public IEnumerable<CInterval> Intervals { get; private set; }

		public class CInterval
		{
			/// <summary>
			/// IsInterval says which fields carry meaning; the unused ones hold default(T).
			/// </summary>
			public CInterval(T Value)
			{
				this.Value = Value;
				this.FromValue = default(T);
				this.ToValue = default(T);
				this.IsInterval = false;
			}

			public CInterval(T FromValue, T ToValue)
			{
				this.Value = default(T);
				this.FromValue = FromValue;
				this.ToValue = ToValue;
				this.IsInterval = true;
			}

			public T Value { get; private set; }
			public T FromValue { get; private set; }
			public T ToValue { get; private set; }
			public bool IsInterval { get; private set; }
		}
	}

}
