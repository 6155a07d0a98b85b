using System;
using System.Web;

namespace Alvimex.ExtensionMethods {
  public static class CString {
    public static string HtmlEncode(this string String, bool EncodeLineBreaks) {
      String = HttpUtility.HtmlEncode(String);
      return EncodeLineBreaks ? String.LineBreakEncode() : String;
    }
    /// <summary>
    /// Turns each line break (\r\n, \n or \r) into an HTML line break.
    /// </summary>
    public static string LineBreakEncode(this string String) {
      return String.Replace("\r\n", "\n").Replace("\r", "\n").Replace("\n", "<br />");
    }
    /// <summary>
    /// A quoted T-SQL literal with single quotes doubled, N-prefixed when Unicode; null gives NULL.
    /// </summary>
    public static string SqlValue(this string String, bool Unicode) {
      if (String == null) {
        return "NULL";
      }
      return (Unicode ? "N'" : "'") + String.Replace("'", "''") + "'";
    }
    /// <summary>
    /// Keeps at most the first Length characters.
    /// </summary>
    public static string Crop(this string String, int Length) {
      return String.Length > Length ? String.Substring(0, Length) : String;
    }
    /// <summary>
    /// Gives exactly Length characters: a longer string loses its leading characters, a shorter
    /// one is padded on the left, e.g. ("1234", 6, '0') gives "001234".
    /// </summary>
    public static string CropLeftAndPadLeft(this string String, int Length, char PaddingChar) {
      return String.Length > Length ? String.Substring(String.Length - Length) : String.PadLeft(Length, PaddingChar);
    }
  }
}
