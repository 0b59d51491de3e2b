/*
 * Provides static date helpers in a class named DateTime, which hides System.DateTime inside
 * Common.Utils; that is why the system type is always written in full. The helpers turn dates into
 * short date strings and back, find the Monday and Sunday of a date's week, and format hours or
 * minutes as "h:mm" labels whose hour count can exceed 24.
 */
using System;

namespace Common.Utils
{
  public class
  DateTime
  {
    public
    DateTime()
    {

    }

    /// <summary>
    /// ToShortDateString follows the current culture. A string made here parses back reliably only
    /// under that same culture.
    /// </summary>
    public static string 
    GetStringFromDateTime(System.DateTime dateTime)
    {
      return dateTime.ToShortDateString();
    }

    /// <summary>
    /// Parses with the current culture and throws FormatException on text it cannot read.
    /// </summary>
    public static System.DateTime
    GetDateTimeFromString(string shortDateString)
    {
      return System.DateTime.Parse(shortDateString);
    }

    /// <summary>
    /// Treats Monday as the first day of the week and keeps the time of day. A Thursday, for
    /// example, steps back 3 days.
    /// </summary>
    public static System.DateTime
    GetFirstDayOfTheWeek(System.DateTime dt)
    {
      switch (dt.DayOfWeek)
      {
        case (DayOfWeek.Monday):
        {
          return dt;
        }

        case (DayOfWeek.Tuesday):
        {
          return dt.AddDays(-1);
        }

        case (DayOfWeek.Wednesday):
        {
          return dt.AddDays(-2);          
        }

        case (DayOfWeek.Thursday):
        {
          return dt.AddDays(-3);          
        }

        case (DayOfWeek.Friday):
        {
          return dt.AddDays(-4);          
        }

        case (DayOfWeek.Saturday):
        {
          return dt.AddDays(-5);          
        }

        case (DayOfWeek.Sunday):
        {
          return dt.AddDays(-6);          
        }
      }
      return System.DateTime.Now;
    }

    /// <summary>
    /// Treats Sunday as the last day of the week. A Wednesday steps forward 4 days, and a Sunday is
    /// returned unchanged.
    /// </summary>
    public static System.DateTime
    GetLastDayOfTheWeek(System.DateTime dt)
    {
      switch (dt.DayOfWeek)
      {
        case (DayOfWeek.Monday):
        {
          return dt.AddDays(6);
        }

        case (DayOfWeek.Tuesday):
        {
          return dt.AddDays(5);
        }

        case (DayOfWeek.Wednesday):
        {
          return dt.AddDays(4);
        }

        case (DayOfWeek.Thursday):
        {
          return dt.AddDays(3);
        }

        case (DayOfWeek.Friday):
        {
          return dt.AddDays(2);
        }

        case (DayOfWeek.Saturday):
        {
          return dt.AddDays(1);
        }

        case (DayOfWeek.Sunday):
        {
          return dt;
        }
      }
      return System.DateTime.Now;
    }

    /// <summary>
    /// Folds whole days into the hour count, so 25.5 hours becomes 1 day, 1 hour and 30 minutes,
    /// which prints as "25:30". Minutes are padded to two digits, so 0.05 hours prints as "0:03".
    /// </summary>
    public static string
    GetChartTime(float hours)
    {
      TimeSpan ts = TimeSpan.FromHours(hours);
      return ((ts.Days*24) + ts.Hours).ToString() + ":" + ts.Minutes.ToString().PadLeft(2, '0');
    }

    public static string
    GetChartTimeFromMinutes(float min)
    {
      // Rounds to whole minutes first, so 89.6 becomes 90 and prints as "1:30". Math.Round rounds
      // halves to even, so 2.5 becomes 2.
      min = (float)System.Math.Round(min);
      TimeSpan ts = TimeSpan.FromMinutes(min);
      return ((ts.Days*24) + ts.Hours).ToString() + ":" + ts.Minutes.ToString().PadLeft(2, '0');
    }
  }

}
