/*
 * Holds one action record in public fields (id, user name, machine, action type and result),
 * filled one field at a time or all at once by the five-argument constructor.
 */
using System;

namespace Common.Data
{
  public class 
  MessageData
  {

    public string Id;
    public string UserName;
    public string Machine;
    public ActionType Type;
    public string Result;

    public
    MessageData()
    { 
    }

    public 
    MessageData(string Id, string UserName, string Machine, ActionType Type, string Result) 
    {
      this.Id = Id;
      this.UserName = UserName;
      this.Machine = Machine;
      this.Type  = Type; 
      this.Result = Result;
    }
  }
 

}
