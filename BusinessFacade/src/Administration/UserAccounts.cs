using Common.Data;

namespace BusinessFacade.Administration
{
	/// <summary>
	/// Summary description for UserAccounts.
	/// </summary>
	public class UserAccounts
	{
		/// <summary>
		/// One data-layer instance is created per facade object, and every member forwards to it.
		/// </summary>
		private DataAccess.Administration.UserAccounts userAccountsDAL;

		public UserAccounts()
		{
			userAccountsDAL = new DataAccess.Administration.UserAccounts();
		}

		public UserDataCollection GetAllUserAccounts()
		{
			return userAccountsDAL.GetAllUserAccounts();
		}

		public UserData GetUserAccount(string userLogin)
		{
			return userAccountsDAL.GetUserAccount(userLogin);
		}

		/// <summary>
		/// The password is passed on as raw bytes. This layer does not encode or compare it.
		/// </summary>
		public UserData GetUserAccount(string userLogin, byte[] password)
		{
			return userAccountsDAL.GetUserAccount(userLogin, password);
		}

		/// <summary>
		/// The add, update and remove results are returned from the data layer unchanged.
		/// </summary>
		public bool AddUserAccount(UserData userAccount)
		{
			return userAccountsDAL.AddUserAccount(userAccount);
		}

		public bool UpdateUserAccount(UserData userAccount)
		{
			return userAccountsDAL.UpdateUserAccount(userAccount);
		}

		public bool RemoveUserAccount(string userLogin)
		{
			return userAccountsDAL.RemoveUserAccount(userLogin);
		}
	}
}
