/*
 * Memoizes ValueFunction per key: the first read of a key computes and stores its value, later
 * reads return it, and the setter replaces it directly.
 */
using System;
using System.Collections.Generic;

namespace Alvimex.Common
{
public class CCache<TKey, TValue>
{
	public CCache(Func<TKey, TValue> ValueFunction)
	{
		this.ValueFunction = ValueFunction;
		this.Cache = new Dictionary<TKey, TValue>();
	}

	private Func<TKey, TValue> ValueFunction;
	private Dictionary<TKey, TValue> Cache;

	public TValue this[TKey Key]
	{
		get
		{
			TValue Value;

			if (Cache.TryGetValue(Key, out Value))
				return Value;

			Value = ValueFunction(Key);
			Cache[Key] = Value;

			return Value;
		}

		set
		{
			Cache[Key] = value;
		}
	}
}

}
