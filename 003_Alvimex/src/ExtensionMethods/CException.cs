using System;
using System.Text;

namespace Alvimex.ExtensionMethods {
  public static class CException {
    /// <summary>
    /// The message, with the inner exceptions' messages on their own lines and the type and stack
    /// trace after a blank line when asked; a null exception gives "".
    /// </summary>
    public static string GetMessage(this Exception Exception, bool IncludeInner, bool IncludeStackTrace) {
      if (Exception == null) {
        return "";
      }
      var Message = new StringBuilder(Exception.Message);
      if (IncludeInner) {
        for (var Inner = Exception.InnerException; Inner != null; Inner = Inner.InnerException) {
          Message.Append("\n" + Inner.Message);
        }
      }
      if (IncludeStackTrace) {
        Message.Append("\n\n" + Exception.GetType() + "\n" + Exception.StackTrace);
      }
      return Message.ToString();
    }
  }
}
