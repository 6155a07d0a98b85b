/*
 * Adds extension helpers for running command text on an IDbConnection, reading dictionaries with a
 * fallback, and acting on possibly-null objects in a chain. ExecuteObject either takes the first
 * mapped row from ExecuteList or casts the scalar result. ExecuteList reads every row through a
 * reader it disposes, maps each row, and keeps those that pass an optional filter. Dictionary
 * lookups fall back when the dictionary is null or the key is absent.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using Alvimex.ExtensionMethods;

namespace GarveVik
{
    internal static class CConnection
    {
        public static T ExecuteObject<T>(this IDbConnection Connection, String CommandText, Func<IDataReader, T> ObjectFunction)
        {
            // With a mapper, every row is read and mapped before the first is taken, and no rows
            // gives default(T). Without a mapper, the scalar is unboxed as T, so T must match the
            // returned type exactly: a boxed int cannot become a long.
            if (ObjectFunction != null)
                return Connection.ExecuteList(CommandText, ObjectFunction).FirstOrDefault();
            else
                return (T)(Object)Connection.ExecuteScalar(CommandText);
        }
        public static IEnumerable<T> ExecuteList<T>(this IDbConnection Connection, String CommandText, Func<IDataReader, T> ObjectFunction, Func<T, Boolean> ConditionFunction = null)
        {
            var list = new List<T>();

            using (var reader = Connection.ExecuteReader(CommandText))
                while (reader.Read())
                {
                    var Object = ObjectFunction(reader);
                    // Mapping runs for every row, even one the filter then rejects.
                    if (ConditionFunction == null || ConditionFunction(Object))
                        list.Add(Object);
                }

            return list;
        }
    }

    internal static class CDictionary
    {
        public static TValue TryGetValue<TKey, TValue>(this IDictionary<TKey, TValue> Dictionary, TKey Key, TValue DefaultValue)
        {
            if (Dictionary == null)
                return DefaultValue;

            TValue Value;
            if (!Dictionary.TryGetValue(Key, out Value))
                return DefaultValue;

            return Value;
        }
        public static Nullable<TValue> TryGetValue<TKey, TValue>(this IDictionary<TKey, TValue> Dictionary, TKey Key, Nullable<TValue> DefaultValue) where TValue : struct
        {
            if (Dictionary == null)
                return DefaultValue;

            TValue Value;
            if (!Dictionary.TryGetValue(Key, out Value))
                return DefaultValue;

            return Value;
        }
        /// <summary>
        /// The fallback function runs only when the lookup fails, so a costly default is built only
        /// when needed.
        /// </summary>
        public static TValue TryGetValue2<TKey, TValue>(this IDictionary<TKey, TValue> Dictionary, TKey Key, Func<TValue> DefaultValueFunction)
        {
            if (Dictionary == null)
                return DefaultValueFunction();

            TValue Value;
            if (!Dictionary.TryGetValue(Key, out Value))
                return DefaultValueFunction();

            return Value;
        }
        public static Nullable<TValue> TryGetValue2<TKey, TValue>(this IDictionary<TKey, TValue> Dictionary, TKey Key, Func<Nullable<TValue>> DefaultValueFunction) where TValue : struct
        {
            if (Dictionary == null)
                return DefaultValueFunction();

            TValue Value;
            if (!Dictionary.TryGetValue(Key, out Value))
                return DefaultValueFunction();

            return Value;
        }
    }

    internal static class CGeneric
    {
        /// <summary>
        /// A null object returns null without running the action, so calls can chain on values that
        /// may be null.
        /// </summary>
        public static T Then<T>(this T Object, Action<T> Action) where T : class
        {
            if (Object == null)
                return null;

            Action(Object);

            return Object;
        }
    }
}
