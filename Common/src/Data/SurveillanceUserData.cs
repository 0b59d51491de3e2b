/*
 * Stores one monitored user's record (name, machine, address, connectivity, precision, last
 * record, client version and status) and provides a collection of such records that can be sorted.
 * The backing fields are public and each property only wraps one of them, so writing through a
 * field or through a property changes the same value. SurveillanceUserDataCollection sorts its
 * items by user name, machine or status, reversing the result for descending order.
 */
using System;
using System.Collections;

namespace Common.Data
{
  public class 
  SurveillanceUserData
  {
    /// <summary>
    /// These public fields share storage with the properties below, so code may read or write
    /// either one.
    /// </summary>
    public string _userName;
    public string _machine;
    public string _ipAddress;
    public string _connectivity;
    public string _precision;
    public string _lastRecord;
    public string _clientVersion;
    public SurveillanceUserStatus _status;

    public
    SurveillanceUserData()
    {

    }

    /// <summary>
    /// Sets only the user name, machine and status. IPAddress, Connectivity, Precision, LastRecord
    /// and ClientVersion stay null until they are assigned.
    /// </summary>
    public 
    SurveillanceUserData(string UserName, string Machine, SurveillanceUserStatus Status) 
    {
      this.UserName = UserName;
      this.Machine = Machine;
      this.Status = Status;
    }
    public string 
    UserName 
    {
      get { return _userName; }
      set { _userName = value; }
    }
    public string
    IPAddress
    {
      get { return _ipAddress; }
      set { _ipAddress = value; }
    }
    public string
    Connectivity
    {
      get { return _connectivity; }
      set { _connectivity = value; }
    }
    public string
    Precision
    {
      get { return _precision; }
      set { _precision = value; }
    }
    public string
    LastRecord
    {
      get { return _lastRecord; }
      set { _lastRecord = value; }
    }
    public string 
    Machine 
    {
      get { return _machine; }
      set { _machine = value; }
    }
    public SurveillanceUserStatus 
    Status 
    {
      get { return _status; }
      set { _status = value; }
    }

    public string
    ClientVersion
    {
      get { return _clientVersion; }
      set { _clientVersion = value; }
    }

  }


  public class 
  SurveillanceUserDataCollection : ArrayList
  {
    /// <summary>
    /// Sorts ascending with the comparer chosen by field, then reverses when isAscending is false.
    /// A field value with no case leaves the items unsorted.
    /// </summary>
    public void
    Sort(SurveillanceUserDataFields sortField, bool isAscending)
    {
      switch (sortField)
      {
        case SurveillanceUserDataFields.UserName:
        {
          Sort(new UserNameComparer());
        }
          break;

        case SurveillanceUserDataFields.Machine:
        {
          Sort(new MachineComparer());
        }
          break;
          
        case SurveillanceUserDataFields.Status:
        {
          Sort(new StatusComparer());
        }
          break;
          
      }

      if (isAscending == false)
      {
        Reverse();
      }      
    }

    /// <summary>
    /// Compares user names with culture-aware string.CompareTo. A null name on the left-hand item
    /// throws.
    /// </summary>
    private sealed class UserNameComparer : IComparer
    {
      public int 
      Compare(object x, object y)
      {
        SurveillanceUserData u0 = (SurveillanceUserData)x;
        SurveillanceUserData u1 = (SurveillanceUserData)y;

        return u0.UserName.CompareTo(u1.UserName);
      }
    }

    /// <summary>
    /// Compares machine names the same way. Every item must be a SurveillanceUserData or the cast
    /// throws.
    /// </summary>
    private sealed class MachineComparer : IComparer
    {
      public int 
      Compare(object x, object y)
      {
        SurveillanceUserData u0 = (SurveillanceUserData)x;
        SurveillanceUserData u1 = (SurveillanceUserData)y;

        return u0.Machine.CompareTo(u1.Machine);
      }
    }
    

    /// <summary>
    /// Orders items by the CompareTo of SurveillanceUserStatus, so that type decides the status
    /// order.
    /// </summary>
    private sealed class StatusComparer : IComparer
    {
      public int 
      Compare(object x, object y)
      {
        SurveillanceUserData u0 = (SurveillanceUserData)x;
        SurveillanceUserData u1 = (SurveillanceUserData)y;

        return u0.Status.CompareTo(u1.Status);
      }
    }
    
    /// <summary>
    /// Lists the only three columns this collection can sort by. The other fields, such as
    /// IPAddress, cannot be used as sort keys.
    /// </summary>
    public enum
    SurveillanceUserDataFields
    {
      UserName,
      Machine, 
      Status
    }

  }

}
