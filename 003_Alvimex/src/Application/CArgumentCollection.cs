/*
 * Parses command-line words into a case-insensitive map from name to value: "-Out a b -v" gives
 * out = "a b" and v = "".
 */
using System;
using System.Collections;
using System.Collections.Generic;

namespace Alvimex.Application
{
public class CArgumentCollection : IEnumerable<KeyValuePair<string, string>>
{
	public CArgumentCollection(string[] Arguments)
	{
		ArgumentMap = new Dictionary<string, string>();

		var Name = "";

		foreach (var Argument in Arguments)
		{
			// Words that come before the first dash name are dropped, and a repeated name starts
			// its value again from empty.
			if (Argument.StartsWith("-"))
			{
				Name = Argument.Substring(1).ToLower();

				ArgumentMap[Name] = "";
			}
			else if (!string.IsNullOrEmpty(Name))
			{
				var Value = ArgumentMap[Name];

				if (!string.IsNullOrEmpty(Value))
					Value += " ";

				ArgumentMap[Name] = Value + Argument;
			}
		}
	}

	IEnumerator IEnumerable.GetEnumerator()
	{
		return ArgumentMap.GetEnumerator();
	}

	public IEnumerator<KeyValuePair<string, string>> GetEnumerator()
	{
		return ArgumentMap.GetEnumerator();
	}

	private Dictionary<string, string> ArgumentMap;

	public string this[string Name]
	{
		get
		{
			string Value;

			// Unknown names return null rather than throwing.
			return ArgumentMap.TryGetValue(Name.ToLower(), out Value) ? Value : null;
		}
	}
}

}
