/*
 * Stores a user account (login, password, display name, description, rights, enabled flag, active
 * state and a rights-users string) and provides a collection of accounts that can be sorted. The
 * public backing fields and the properties reach the same storage. UserDataCollection sorts in
 * place by login, name, description, rights or enabled flag, and reverses the list when descending
 * order is asked for. Each comparer casts its arguments to UserData.
 */
using System;
using System.Collections;

namespace Common.Data
{
  public class 
  UserData
  {
    /// <summary>
    /// The properties read and write these same public fields, so either route sees the same value.
    /// </summary>
    public string _login;
    public string _password;
    public string _name;
    public string _description;
    public UserRights _rights;
    public bool _enabled;
    public Active _active;

    /// <summary>
    /// No constructor sets this field. It changes only through RightsUsers or by direct assignment.
    /// </summary>
    public string _rights_users;

    public
    UserData()
    {
    }

    /// <summary>
    /// Sets six members. Active and RightsUsers keep their default values until they are assigned.
    /// </summary>
    public 
    UserData(string Login, string Password, string Name, string Description, UserRights Rights, bool Enabled) 
    {
      this.Login = Login;
      this.Password = Password;
      this.Name = Name;
      this.Description = Description;
      this.Rights = Rights;
      this.Enabled = Enabled;
    }

    public string 
    Login 
    {
      get { return _login; }
      set { _login = value; }
    }

    public string 
    Password
    { 
      get { return _password; }
      set { _password = value; }
    }

    public string Name 
    {
      get { return _name; }
      set { _name = value; }
    }
    
    public string  Description
    {
      get { return _description; }
      set { _description = value; }
    }

    public bool Enabled 
    {
      get { return _enabled; }
      set { _enabled = value; }
    }
      
    public UserRights 
    Rights
    {
      get { return _rights; }
      set { _rights = value; }
    }
    
    public string 
    RightsUsers
    {
      get { return _rights_users; }
      set { _rights_users = value; }
    }
    
    public Active 
    Active
    {
      get { return _active; }
      set { _active = value; }
    }

  }


  public class 
  UserDataCollection : ArrayList
  {
    /// <summary>
    /// Sorts ascending with the chosen comparer, then reverses for descending order. A field value
    /// with no case leaves the items unsorted.
    /// </summary>
    public void
    Sort(UserDataFields sortField, bool isAscending)
    {
      switch (sortField)
      {
        case UserDataFields.Login:
        {
          Sort(new LoginComparer());
        }
          break;

        case UserDataFields.Name:
        {
          Sort(new NameComparer());
        }
          break;
       
        case UserDataFields.Description:
        {
          Sort(new DescriptionComparer());
        }
          break;
          
        case UserDataFields.Rights:
        {
          Sort(new RightsComparer());
        }
          break;
          
        case UserDataFields.Enabled:
        {
          Sort(new EnabledComparer());
        }
          break;
          
      }

      if (isAscending == false)
      {
        Reverse();
      }      
    }

    /// <summary>
    /// Compares logins with culture-aware string.CompareTo. A null Login on the left-hand item
    /// throws.
    /// </summary>
    private sealed class LoginComparer : IComparer
    {
      public int 
      Compare(object x, object y)
      {
        UserData u0 = (UserData)x;
        UserData u1 = (UserData)y;

        return u0.Login.CompareTo(u1.Login);
      }
    }

    private sealed class NameComparer : IComparer
    {
      public int 
      Compare(object x, object y)
      {
        UserData u0 = (UserData)x;
        UserData u1 = (UserData)y;

        return u0.Name.CompareTo(u1.Name);
      }
    }

    /// <summary>
    /// Compares descriptions the same way. A null Description on the left-hand item throws, so the
    /// field needs a value before this sort is used.
    /// </summary>
    private sealed class DescriptionComparer : IComparer
    {
      public int 
      Compare(object x, object y)
      {
        UserData u0 = (UserData)x;
        UserData u1 = (UserData)y;

        return u0.Description.CompareTo(u1.Description);
      }
    }

    /// <summary>
    /// Orders accounts by the CompareTo of UserRights, so that type decides the order.
    /// </summary>
    private sealed class RightsComparer : IComparer
    {
      public int 
      Compare(object x, object y)
      {
        UserData u0 = (UserData)x;
        UserData u1 = (UserData)y;

        return u0.Rights.CompareTo(u1.Rights);
      }
    }

    /// <summary>
    /// bool.CompareTo puts false before true, so disabled accounts come first in ascending order
    /// and enabled ones come first after the reverse.
    /// </summary>
    private sealed class EnabledComparer : IComparer
    {
      public int 
      Compare(object x, object y)
      {
        UserData u0 = (UserData)x;
        UserData u1 = (UserData)y;

        return u0.Enabled.CompareTo(u1.Enabled);
      }
    }

    /// <summary>
    /// Active and RightsUsers have no entry here, so accounts cannot be sorted by those members.
    /// </summary>
    public enum 
    UserDataFields
    {
      Login,
      Name, 
      Description,
      Rights,
      Enabled
    }
  }

}
