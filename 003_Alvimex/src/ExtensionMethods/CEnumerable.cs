using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace Alvimex.ExtensionMethods {
  public static class CEnumerable {
    public static IEnumerable<T> EmptyIfNull<T>(this IEnumerable<T> Values) {
      return Values ?? Enumerable.Empty<T>();
    }
    public static bool ContainedIn<T>(this T Value, IEnumerable<T> Values) {
      return Values.Contains(Value);
    }
    /// <summary>
    /// Joins the strings with Separator into Format's {0}, e.g. (" WHERE {0}", " AND "); no strings
    /// give "".
    /// </summary>
    public static string Format(this IEnumerable<string> Strings, string Format, string Separator) {
      var List = Strings.EmptyIfNull().ToList();
      return List.Count > 0 ? string.Format(Format, string.Join(Separator, List)) : "";
    }
    /// <summary>
    /// Lower-case hex, two digits a byte.
    /// </summary>
    public static string ToHexString(this byte[] Bytes) {
      var String = new StringBuilder(Bytes.Length * 2);
      foreach (var Byte in Bytes) {
        String.Append(Byte.ToString("x2"));
      }
      return String.ToString();
    }
  }
}
