using System;

namespace Alvimex.ExtensionMethods {
  public static class CDateTime {
    /// <summary>
    /// The time of day on the first day of the calendar, so it can be formatted as a time.
    /// </summary>
    public static DateTime ToDateTime(this TimeSpan TimeSpan) {
      return new DateTime(TimeSpan.Ticks);
    }
    public static DateTime StripTime(this DateTime DateTime) {
      return DateTime.Date;
    }
    /// <summary>
    /// The last moment of the day, so a date can be used as an inclusive upper bound.
    /// </summary>
    public static DateTime? ToUpperBound(this DateTime? DateTime) {
      return DateTime != null ? DateTime.Value.Date.AddDays(1).AddTicks(-1) : (DateTime?)null;
    }
  }
}
