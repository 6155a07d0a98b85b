/*
 * Base class of general helpers: MD5 hashing of UTF-8 text, picking the first non-empty value,
 * joining, reading member names from lambdas, wrappers that swallow exceptions, and enum
 * reflection lookups.
 */
using Alvimex.ExtensionMethods;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Text;
using System.Security.Cryptography;
using System.ComponentModel;
using System.Reflection;

namespace Alvimex.Common
{

public abstract class CCommon
{
	protected CCommon() { }

	/// <summary>
	/// Returns the MD5 of the UTF-8 bytes as text through the ToHexString extension; HashBase64MD5
	/// encodes the same digest as Base64.
	/// </summary>
	public string HashMD5(string String)
	{
		using (var S = new MD5CryptoServiceProvider())
			return S.ComputeHash(Encoding.UTF8.GetBytes(String)).ToHexString();
	}

	public string HashBase64MD5(string String)
	{
		using (var S = new MD5CryptoServiceProvider())
			return Convert.ToBase64String(S.ComputeHash(Encoding.UTF8.GetBytes(String)));
	}

	public T Coalesce<T>(params T[] Values) where T : class
	{
		foreach (var Value in Values)
			if (Value != null)
				return Value;

		return null;
	}

	/// <summary>
	/// Unlike the generic overload, this one also skips empty strings, and its fallback is ""
	/// rather than null.
	/// </summary>
	public string Coalesce(params string[] Values)
	{
		foreach (var Value in Values)
			if (!string.IsNullOrEmpty(Value))
				return Value;

		return "";
	}

	/// <summary>
	/// Skips null and empty entries, so the separator sits only between kept ones: ("-", "a", "",
	/// null, "b") gives "a-b".
	/// </summary>
	public string JoinNonEmpty(string Separator, params string[] Strings)
	{
		var First = true;
		var S = new StringBuilder();

		foreach (var String in Strings)
		{
			if (!string.IsNullOrEmpty(String))
			{
				if (!First)
					S.Append(Separator);

				S.Append(String);

				First = false;
			}
		}

		return S.ToString();
	}

	/// <summary>
	/// () =&gt; x.Name yields "Name" and () =&gt; Foo() yields "Foo"; any other body shape throws
	/// NotSupportedException.
	/// </summary>
	public string NameOf<T>(Expression<Func<T>> Expression)
	{
		var MemberExpression = Expression.Body as MemberExpression;

		if (MemberExpression != null)
			return MemberExpression.Member.Name;

		var MethodExpression = Expression.Body as MethodCallExpression;

		if (MethodExpression != null)
			return MethodExpression.Method.Name;

		throw new NotSupportedException("NameOf<T> doesn't support the specified argument!");
	}

	/// <summary>
	/// Runs the action and discards any exception it throws.
	/// </summary>
	public void SafeAction(Action Action)
	{
		try
		{
			Action();
		}
		catch
		{
		}
	}

	/// <summary>
	/// When the function throws, the SafeFunction overloads return default(T), a fixed value or a
	/// second function's result; an exception from DefaultValueFunction is not caught.
	/// </summary>
	public T SafeFunction<T>(Func<T> Function)
	{
		try
		{
			return Function();
		}
		catch
		{
			return default(T);
		}
	}

	public T SafeFunction<T>(Func<T> Function, T DefaultValue)
	{
		try
		{
			return Function();
		}
		catch
		{
			return DefaultValue;
		}
	}

	public T SafeFunction<T>(Func<T> Function, Func<T> DefaultValueFunction)
	{
		try
		{
			return Function();
		}
		catch
		{
			return DefaultValueFunction();
		}
	}

	public IEnumerable<T> GetEnumValues<T>()
	{
		return ((IEnumerable<T>) Enum.GetValues(typeof(T)));
	}

	/// <summary>
	/// Reads the field's DescriptionAttribute: null input gives "", a missing attribute gives the
	/// enum name, and a null description gives "".
	/// </summary>
	public string GetEnumDescription(Enum Value)
	{
		if (Value == null)
			return "";

		var FieldInfo = Value.GetType().GetField(Value.ToString());
		var DescriptionAttributes = (DescriptionAttribute[]) FieldInfo.GetCustomAttributes(typeof(DescriptionAttribute), false);

		return DescriptionAttributes.Length > 0 ? DescriptionAttributes[0].Description ?? "" : Value.ToString();
	}

	public T GetEnumAttribute<T>(Enum Value) where T : class
	{
		if (Value == null)
			return null;

		var FieldInfo = Value.GetType().GetField(Value.ToString());
		var DescriptionAttributes = (T[]) FieldInfo.GetCustomAttributes(typeof(T), false);

		return DescriptionAttributes.Length > 0 ? DescriptionAttributes[0] : null;
	}
}

}
