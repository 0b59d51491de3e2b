/*
 * Keeps StatisticsUsersActivity rows in an ArrayList and sorts them in place by one chosen column.
 * Sort maps each UsersActivityAppFields value to a private IComparer, runs ArrayList.Sort with it,
 * and then reverses the whole list when descending order is asked for. The time columns are
 * strings, so their comparers turn either a plain number or an "hours:minutes" value into a
 * comparable number. User and Activity are compared through their own CompareTo. Every comparer
 * casts both arguments, so any item of another type makes the sort throw InvalidCastException.
 */
using System;
using System.Collections;

namespace Common.Data
{
#region StatisticsActivityUsersActivityCollection

  public class 
  StatisticsActivityUsersActivityCollection : ArrayList
  {
    /// <summary>
    /// Always sorts ascending first and gets descending order by reversing afterwards. A field
    /// value with no matching case leaves the items unsorted, though Reverse still runs when
    /// isAscending is false.
    /// </summary>
    public void
    Sort(UsersActivityAppFields sortField, bool isAscending)
    {
      switch (sortField)
      {
        case UsersActivityAppFields.User:
        {
          Sort(new UserComparer());
        }
        break;

        case UsersActivityAppFields.On:
        {
          Sort(new OnComparer());
        }
        break;

        case UsersActivityAppFields.Active:
        {
          Sort(new ActiveComparer());
        }
        break;

        case UsersActivityAppFields.Idle:
        {
          Sort(new IdleComparer());
        }
        break;

        case UsersActivityAppFields.Online:
        {
          Sort(new OnlineComparer());
        }
        break;

        case UsersActivityAppFields.Overtime:
        {
          Sort(new OvertimeComparer());
        }
        break;

        case UsersActivityAppFields.Activity:
        {
          Sort(new ActivityComparer());
        }
        break;

        case UsersActivityAppFields.ActiveAv:
        {
          Sort(new ActiveAvComparer());
        }
        break;

        case UsersActivityAppFields.IdleAv:
        {
          Sort(new IdleAvComparer());
        }
        break;

        case UsersActivityAppFields.OnlineAv:
        {
          Sort(new OnlineAvComparer());
        }
        break;

        case UsersActivityAppFields.OvertimeAv:
        {
          Sort(new OvertimeAvComparer());
        }
        break;
      }

      // Reversing the ascending result gives descending order. ArrayList.Sort is not stable, so
      // rows with equal keys have no fixed order in either direction.
      if (isAscending == false)
      {
        Reverse();
      }      
    }

    /// <summary>
    /// Orders rows by user name with culture-aware string.CompareTo. A null User on the left-hand
    /// row throws; a null on the right-hand row sorts after any name.
    /// </summary>
    private sealed class 
    UserComparer : IComparer
    {
      public int 
      Compare(object x, object y)
      {
        StatisticsUsersActivity u0 = (StatisticsUsersActivity)x;
        StatisticsUsersActivity u1 = (StatisticsUsersActivity)y;

        return u0.User.CompareTo(u1.User);
      }
    }

    /// <summary>
    /// Sorts the On column by its numeric value rather than its text. For example "2:30" becomes
    /// 150 minutes and "10:05" becomes 605, so 2:30 comes first, whereas a plain string comparison
    /// would put "10:05" first.
    /// </summary>
    private sealed class 
    OnComparer : IComparer
    {
      public int 
      Compare(object x, object y)
      {
        StatisticsUsersActivity u0 = (StatisticsUsersActivity)x;
        StatisticsUsersActivity u1 = (StatisticsUsersActivity)y;

        // Only the left-hand value decides which format is parsed. Every On value in the list must
        // therefore share one format: if x is "3" and y is "1:30", float.Parse fails on y.
        // float.Parse reads the number with the current culture's decimal separator.
        if(u0.On.IndexOf(":")<0)
        {
          float t0 = float.Parse(u0.On);
		      return t0.CompareTo(float.Parse(u1.On));
        }
		  
        // Converts "h:mm" to total minutes, so "1:45" gives 1*60+45 = 105. Only the first two
        // parts count, so "1:45:30" also gives 105.
        int min0 = int.Parse(u0.On.Split(':')[0]) * 60 + int.Parse(u0.On.Split(':')[1]);
        int min1 = int.Parse(u1.On.Split(':')[0]) * 60 + int.Parse(u1.On.Split(':')[1]);

        return(min0.CompareTo(min1));
      }
    }

    /// <summary>
    /// Applies the same number or "h:mm" parsing as OnComparer to the Active column, so the same
    /// one-format-per-column rule holds.
    /// </summary>
    private sealed class 
    ActiveComparer : IComparer
    {
      public int 
      Compare(object x, object y)
      {
        StatisticsUsersActivity u0 = (StatisticsUsersActivity)x;
        StatisticsUsersActivity u1 = (StatisticsUsersActivity)y;

        if(u0.Active.IndexOf(":")<0)
        {
          float t0 = float.Parse(u0.Active);
		      return t0.CompareTo(float.Parse(u1.Active));
        }
		  
        int min0 = int.Parse(u0.Active.Split(':')[0]) * 60 + int.Parse(u0.Active.Split(':')[1]);
        int min1 = int.Parse(u1.Active.Split(':')[0]) * 60 + int.Parse(u1.Active.Split(':')[1]);

        return(min0.CompareTo(min1));
      }
    }
    
    /// <summary>
    /// Applies the same parsing to Idle, so "0:59" (59 minutes) sorts before "1:00" (60 minutes).
    /// </summary>
    private sealed class 
    IdleComparer : IComparer
    {
      public int 
      Compare(object x, object y)
      {
        StatisticsUsersActivity u0 = (StatisticsUsersActivity)x;
        StatisticsUsersActivity u1 = (StatisticsUsersActivity)y;

        if(u0.Idle.IndexOf(":")<0)
        {
          float t0 = float.Parse(u0.Idle);
		      return t0.CompareTo(float.Parse(u1.Idle));
        }
		  
        int min0 = int.Parse(u0.Idle.Split(':')[0]) * 60 + int.Parse(u0.Idle.Split(':')[1]);
        int min1 = int.Parse(u1.Idle.Split(':')[0]) * 60 + int.Parse(u1.Idle.Split(':')[1]);

        return(min0.CompareTo(min1));
      }
    }

    /// <summary>
    /// Applies the same parsing to the Online column.
    /// </summary>
    private sealed class 
    OnlineComparer : IComparer
    {
      public int 
      Compare(object x, object y)
      {
        StatisticsUsersActivity u0 = (StatisticsUsersActivity)x;
        StatisticsUsersActivity u1 = (StatisticsUsersActivity)y;
        
        if(u0.Online.IndexOf(":")<0)
        {
          float t0 = float.Parse(u0.Online);
		      return t0.CompareTo(float.Parse(u1.Online));
        }
		  
        int min0 = int.Parse(u0.Online.Split(':')[0]) * 60 + int.Parse(u0.Online.Split(':')[1]);
        int min1 = int.Parse(u1.Online.Split(':')[0]) * 60 + int.Parse(u1.Online.Split(':')[1]);

        return(min0.CompareTo(min1));
      }
    }
    
    /// <summary>
    /// Applies the same parsing to the Overtime column.
    /// </summary>
    private sealed class 
    OvertimeComparer : IComparer
    {
      public int 
      Compare(object x, object y)
      {
        StatisticsUsersActivity u0 = (StatisticsUsersActivity)x;
        StatisticsUsersActivity u1 = (StatisticsUsersActivity)y;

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
    /// Unlike the time columns, Activity is not parsed. The order comes from the CompareTo of the
    /// Activity member's own type.
    /// </summary>
    private sealed class 
    ActivityComparer : IComparer
    {
      public int 
      Compare(object x, object y)
      {
        StatisticsUsersActivity u0 = (StatisticsUsersActivity)x;
        StatisticsUsersActivity u1 = (StatisticsUsersActivity)y;

        return u0.Activity.CompareTo(u1.Activity);
      }
    }

    /// <summary>
    /// Applies the same parsing to the ActiveAv column. In the float branch, "1.5" sorts before
    /// "12".
    /// </summary>
    private sealed class 
    ActiveAvComparer : IComparer
    {
      public int
      Compare(object x, object y)
      {
        StatisticsUsersActivity u0 = (StatisticsUsersActivity)x;
        StatisticsUsersActivity u1 = (StatisticsUsersActivity)y;
        
        if(u0.ActiveAv.IndexOf(":")<0)
        {
          float t0 = float.Parse(u0.ActiveAv);
		      return t0.CompareTo(float.Parse(u1.ActiveAv));
        }
		  
        int min0 = int.Parse(u0.ActiveAv.Split(':')[0]) * 60 + int.Parse(u0.ActiveAv.Split(':')[1]);
        int min1 = int.Parse(u1.ActiveAv.Split(':')[0]) * 60 + int.Parse(u1.ActiveAv.Split(':')[1]);

        return(min0.CompareTo(min1));
      }
    }
    
    /// <summary>
    /// Applies the same parsing to the IdleAv column.
    /// </summary>
    private sealed class 
    IdleAvComparer : IComparer
    {
      public int
      Compare(object x, object y)
      {
        StatisticsUsersActivity u0 = (StatisticsUsersActivity)x;
        StatisticsUsersActivity u1 = (StatisticsUsersActivity)y;
        
        if(u0.IdleAv.IndexOf(":")<0)
        {
          float t0 = float.Parse(u0.IdleAv);
		      return t0.CompareTo(float.Parse(u1.IdleAv));
        }
		  
        int min0 = int.Parse(u0.IdleAv.Split(':')[0]) * 60 + int.Parse(u0.IdleAv.Split(':')[1]);
        int min1 = int.Parse(u1.IdleAv.Split(':')[0]) * 60 + int.Parse(u1.IdleAv.Split(':')[1]);

        return(min0.CompareTo(min1));
      }
    }

    /// <summary>
    /// Applies the same parsing to the OnlineAv column.
    /// </summary>
    private sealed class 
    OnlineAvComparer : IComparer
    {
      public int
      Compare(object x, object y)
      {
        StatisticsUsersActivity u0 = (StatisticsUsersActivity)x;
        StatisticsUsersActivity u1 = (StatisticsUsersActivity)y;
        
        if(u0.OnlineAv.IndexOf(":")<0)
        {
          float t0 = float.Parse(u0.OnlineAv);
		      return t0.CompareTo(float.Parse(u1.OnlineAv));
        }
		  
        int min0 = int.Parse(u0.OnlineAv.Split(':')[0]) * 60 + int.Parse(u0.OnlineAv.Split(':')[1]);
        int min1 = int.Parse(u1.OnlineAv.Split(':')[0]) * 60 + int.Parse(u1.OnlineAv.Split(':')[1]);

        return(min0.CompareTo(min1));
      }
    }

    /// <summary>
    /// Applies the same parsing to the OvertimeAv column, so mixed formats fail here just as they
    /// do for On.
    /// </summary>
    private sealed class
    OvertimeAvComparer : IComparer
    {
      public int
      Compare(object x, object y)
      {
        StatisticsUsersActivity u0 = (StatisticsUsersActivity)x;

        StatisticsUsersActivity u1 = (StatisticsUsersActivity)y;

        if(u0.OvertimeAv.IndexOf(":")<0)
        {
          float t0 = float.Parse(u0.OvertimeAv);
		      return t0.CompareTo(float.Parse(u1.OvertimeAv));
        }

        int min0 = int.Parse(u0.OvertimeAv.Split(':')[0]) * 60 + int.Parse(u0.OvertimeAv.Split(':')[1]);

        int min1 = int.Parse(u1.OvertimeAv.Split(':')[0]) * 60 + int.Parse(u1.OvertimeAv.Split(':')[1]);

        return(min0.CompareTo(min1));
      }
    }

    /// <summary>
    /// Each value names a sortable column. Sort matches values by name, so reordering these entries
    /// does not change which comparer is used.
    /// </summary>
    public enum
    UsersActivityAppFields
    {
      User,
      On,
      Active,
      Idle,
      Online,
      Overtime,
      Activity,
      ActiveAv,
      IdleAv,
      OnlineAv,
      OvertimeAv
    }
  }
#endregion

}
