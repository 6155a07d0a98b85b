/*
 * Extension methods that read a dictionary value by key and fall back to a default when the key is
 * absent or the dictionary itself is null. The plain overloads take a ready default value. The
 * TryGetValue2 overloads take a function that runs only on a miss, so a costly default is built
 * only when needed. The overloads constrained to value types return a nullable result.
 */
using System;
using System.Collections.Generic;

namespace Alvimex.ExtensionMethods {
  public static class CDictionary {
    // These methods are to avoid an exception when the key is not found.

    public static TValue TryGetValue<TKey, TValue>(this IDictionary<TKey, TValue> Dictionary, TKey Key, TValue DefaultValue) {
      if (Dictionary == null) {
        return DefaultValue;
      }
      TValue Value;
      if (!Dictionary.TryGetValue(Key, out Value)) {
        return DefaultValue;
      }
      return Value;
    }
    public static TValue? TryGetValue<TKey, TValue>(this IDictionary<TKey, TValue> Dictionary, TKey Key, TValue? DefaultValue) where TValue : struct {
      if (Dictionary == null) {
        return DefaultValue;
      }
      TValue Value;
      if (!Dictionary.TryGetValue(Key, out Value)) {
        return DefaultValue;
      }
      return Value;
    }

    /// <summary>
    /// A missing key gives null.
    /// </summary>
    public static TValue? TryGetValue<TKey, TValue>(this IDictionary<TKey, TValue> Dictionary, TKey Key) where TValue : struct {
      // The cast to TValue? selects the nullable-default overload, which brings along its
      // null-dictionary check.
      return Dictionary.TryGetValue(Key, (TValue?)null);
    }

    public static TValue TryGetValue2<TKey, TValue>(this IDictionary<TKey, TValue> Dictionary, TKey Key, Func<TValue> DefaultValueFunction) {
      if (Dictionary == null) {
        return DefaultValueFunction();
      }
      TValue Value;
      if (!Dictionary.TryGetValue(Key, out Value)) {
        return DefaultValueFunction();
      }
      return Value;
    }
    public static TValue? TryGetValue2<TKey, TValue>(this IDictionary<TKey, TValue> Dictionary, TKey Key, Func<TValue?> DefaultValueFunction) where TValue : struct {
      if (Dictionary == null) {
        return DefaultValueFunction();
      }
      TValue Value;
      if (!Dictionary.TryGetValue(Key, out Value)) {
        return DefaultValueFunction();
      }
      return Value;
    }
  }
}
