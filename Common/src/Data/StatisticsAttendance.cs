/*
 * Holds one attendance row: a name, begin and end hours, total work and overtime kept as strings,
 * plus a date. Each property simply reads or writes its backing field without checks.
 */
using System;

namespace Common.Data
{
  public class
  StatisticsAttendance
  {
    private string _name;
    private string _beginhour;
    private string _endhour;
    private string _totalWork;
    private string _overtime;
    /// <summary>
    /// Date is the only typed field, so DateComparer compares it directly while the hour strings
    /// have to be parsed.
    /// </summary>
    private DateTime _date;

    public 
    StatisticsAttendance()
    {
    }

    public string 
    Name
    {
      get { return _name; }
      set { _name = value; }
    }

    public string
    BeginHour
    {
      get { return _beginhour; }
      set { _beginhour = value; }
    }

    public string
    EndHour
    {
      get { return _endhour; }
      set { _endhour = value; }
    }

    public string
    TotalWork
    {
      get { return _totalWork; }
      set { _totalWork = value; }
    }

    public string
    Overtime
    {
      get { return _overtime; }
      set { _overtime = value; }
    }

    public DateTime
    Date
    {
      get { return _date; }
      set { _date = value; }
    }
  }
}
