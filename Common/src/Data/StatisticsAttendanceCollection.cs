/*
 * Keeps StatisticsAttendance rows in an ArrayList and sorts them in place by one column. Sort
 * picks a private IComparer per AttendanceFields value, runs ArrayList.Sort, and reverses the list
 * for descending order. The hour and work columns are strings that their comparers parse as plain
 * numbers or as "h:mm" minutes. Name and Date are compared directly. Each comparer casts its
 * arguments to StatisticsAttendance.
 */
using System;
using System.Collections;

namespace Common.Data
{
#region StatisticsAttendanceCollection

  public class 
  StatisticsAttendanceCollection : ArrayList
  {
    /// <summary>
    /// Always sorts ascending, then reverses when isAscending is false. The enum declares Date
    /// second while the switch lists it fifth; the mapping goes by name, so that difference does
    /// not matter.
    /// </summary>
    public void
    Sort(AttendanceFields sortField, bool isAscending)
    {
      switch (sortField)
      {
        case AttendanceFields.Name:
        {
          Sort(new NameComparer());
        }
        break;

        case AttendanceFields.BeginHour:
        {
          Sort(new BeginHourComparer());
        }
        break;

        case AttendanceFields.EndHour:
        {
          Sort(new EndHourComparer());
        }
        break;

        case AttendanceFields.TotalWork:
        {
          Sort(new TotalWorkComparer());
        }
        break;

        case AttendanceFields.Date:
        {
          Sort(new DateComparer());
        }
        break;

        case AttendanceFields.Overtime:
        {
          Sort(new OvertimeComparer());
        }
        break;

      }

      // Reversing the ascending result yields descending order. Equal keys keep no fixed order
      // because ArrayList.Sort is unstable.
      if (isAscending == false)
      {
        Reverse();
      }      
    }

    /// <summary>
    /// Orders rows by name with culture-aware string comparison. A null Name on the left-hand row
    /// throws.
    /// </summary>
    private sealed class 
    NameComparer : IComparer
    {
      public int 
      Compare(object x, object y)
      {
        StatisticsAttendance u0 = (StatisticsAttendance)x;
        StatisticsAttendance u1 = (StatisticsAttendance)y;

        return u0.Name.CompareTo(u1.Name);
      }
    }

    /// <summary>
    /// Converts begin hours to minutes so that "8:15" (495) sorts before "17:00" (1020), the
    /// reverse of their text order. The left-hand value alone picks the format, so all values must
    /// share one format.
    /// </summary>
    private sealed class 
    BeginHourComparer : IComparer
    {
      public int 
      Compare(object x, object y)
      {
        StatisticsAttendance u0 = (StatisticsAttendance)x;
        StatisticsAttendance u1 = (StatisticsAttendance)y;

        if(u0.BeginHour.IndexOf(":")<0)
        {
          float t0 = float.Parse(u0.BeginHour);
		      return t0.CompareTo(float.Parse(u1.BeginHour));
        }
		  
        int min0 = int.Parse(u0.BeginHour.Split(':')[0]) * 60 + int.Parse(u0.BeginHour.Split(':')[1]);
        int min1 = int.Parse(u1.BeginHour.Split(':')[0]) * 60 + int.Parse(u1.BeginHour.Split(':')[1]);

        return(min0.CompareTo(min1));
      }
    }
    
    /// <summary>
    /// Applies the same parsing to EndHour. In "h:mm" form, only the first two colon-separated
    /// parts are read.
    /// </summary>
    private sealed class 
    EndHourComparer : IComparer
    {
      public int 
      Compare(object x, object y)
      {
        StatisticsAttendance u0 = (StatisticsAttendance)x;
        StatisticsAttendance u1 = (StatisticsAttendance)y;

        if(u0.EndHour.IndexOf(":")<0)
        {
          float t0 = float.Parse(u0.EndHour);
		      return t0.CompareTo(float.Parse(u1.EndHour));
        }
		  
        int min0 = int.Parse(u0.EndHour.Split(':')[0]) * 60 + int.Parse(u0.EndHour.Split(':')[1]);
        int min1 = int.Parse(u1.EndHour.Split(':')[0]) * 60 + int.Parse(u1.EndHour.Split(':')[1]);

        return(min0.CompareTo(min1));
      }
    }
    
    /// <summary>
    /// Applies the same parsing to TotalWork. Plain values such as "7.5" and "8" are compared as
    /// floats using the current culture's decimal separator.
    /// </summary>
    private sealed class 
    TotalWorkComparer : IComparer
    {
      public int 
      Compare(object x, object y)
      {
        StatisticsAttendance u0 = (StatisticsAttendance)x;
        StatisticsAttendance u1 = (StatisticsAttendance)y;

        if(u0.TotalWork.IndexOf(":")<0)
        {
          float t0 = float.Parse(u0.TotalWork);
		      return t0.CompareTo(float.Parse(u1.TotalWork));
        }
		  
        int min0 = int.Parse(u0.TotalWork.Split(':')[0]) * 60 + int.Parse(u0.TotalWork.Split(':')[1]);
        int min1 = int.Parse(u1.TotalWork.Split(':')[0]) * 60 + int.Parse(u1.TotalWork.Split(':')[1]);

        return(min0.CompareTo(min1));
      }
    }
    
    /// <summary>
    /// Applies the same parsing to Overtime, so "0:45" (45 minutes) sorts before "1:10" (70
    /// minutes).
    /// </summary>
    private sealed class 
    OvertimeComparer : IComparer
    {
      public int 
      Compare(object x, object y)
      {
        StatisticsAttendance u0 = (StatisticsAttendance)x;
        StatisticsAttendance u1 = (StatisticsAttendance)y;

        if(u0.Overtime.IndexOf(":")<0)
        {
          float t0 = float.Parse(u0.Overtime);
		      return t0.CompareTo(float.Parse(u1.Overtime));
        }
		  
        int min0 = int.Parse(u0.Overtime.Split(':')[0]) * 60 + int.Parse(u0.Overtime.Split(':')[1]);
        int min1 = int.Parse(u1.Overtime.Split(':')[0]) * 60 + int.Parse(u1.Overtime.Split(':')[1]);

        return(min0.CompareTo(min1));
      }
    }

    /// <summary>
    /// Compares the DateTime values directly, so earlier dates come first and the time of day also
    /// counts.
    /// </summary>
    private sealed class 
    DateComparer : IComparer
    {
      public int 
      Compare(object x, object y)
      {
        StatisticsAttendance u0 = (StatisticsAttendance)x;
        StatisticsAttendance u1 = (StatisticsAttendance)y;

        return u0.Date.CompareTo(u1.Date);
      }
    }

    /// <summary>
    /// Each value names a sortable column of StatisticsAttendance.
    /// </summary>
    public enum
    AttendanceFields
    {
      Name,
      Date,
      BeginHour,
      EndHour,
      TotalWork,
      Overtime
    }

  }
#endregion

}
