using System;
using System.Security.Cryptography;
using System.Text;
using System.Xml;
using Common;
using Common.Data;
using SystemFramework;

namespace DataAccess.Administration
{
	/// <summary>
	/// The accounts file: one account element per account; the password is kept as the Base64
	/// text of the SHA1 hash of its UTF-16 bytes.
	/// </summary>
	public class UserAccounts
	{
		private static XmlDocument Load()
		{
			XmlDocument doc = new XmlDocument();
			doc.XmlResolver = null;
			doc.Load(ApplicationConfiguration.PathAccountsFile);
			return doc;
		}

		private static XmlElement Find(XmlDocument doc, string userLogin)
		{
			foreach (XmlElement account in doc.DocumentElement.GetElementsByTagName("account"))
			{
				if (account.GetAttribute("login") == userLogin)
				{
					return account;
				}
			}
			return null;
		}

		private static UserData ToUserData(XmlElement account)
		{
			UserData user = new UserData(account.GetAttribute("login"), account.GetAttribute("password"), account.GetAttribute("name"),
				account.GetAttribute("description"), (UserRights)int.Parse(account.GetAttribute("rights")), bool.Parse(account.GetAttribute("enabled")));
			user.RightsUsers = account.GetAttribute("rightsusers");
			user.Active = user.Enabled ? Active.On : Active.Off;
			return user;
		}

		/// <summary>
		/// Writes the fields of the account; a password other than "" is stored as its hash.
		/// </summary>
		private static void Write(XmlElement account, UserData userAccount)
		{
			account.SetAttribute("login", userAccount.Login);
			if (userAccount.Password != null && userAccount.Password != string.Empty)
			{
				account.SetAttribute("password", Convert.ToBase64String(SHA1.Create().ComputeHash(Encoding.Unicode.GetBytes(userAccount.Password))));
			}
			account.SetAttribute("name", userAccount.Name);
			account.SetAttribute("description", userAccount.Description);
			account.SetAttribute("rights", ((int)userAccount.Rights).ToString());
			account.SetAttribute("enabled", userAccount.Enabled.ToString());
			account.SetAttribute("rightsusers", userAccount.RightsUsers);
			account.OwnerDocument.Save(ApplicationConfiguration.PathAccountsFile);
		}

		public UserDataCollection GetAllUserAccounts()
		{
			UserDataCollection users = new UserDataCollection();
			foreach (XmlElement account in Load().DocumentElement.GetElementsByTagName("account"))
			{
				users.Add(ToUserData(account));
			}
			return users;
		}

		public UserData GetUserAccount(string userLogin)
		{
			XmlElement account = Find(Load(), userLogin);
			return account == null ? null : ToUserData(account);
		}

		/// <summary>
		/// The account, only when the password hash matches the stored one.
		/// </summary>
		public UserData GetUserAccount(string userLogin, byte[] password)
		{
			UserData user = GetUserAccount(userLogin);
			if (user == null || !Common.Utils.Password.CompareByteArray(Convert.FromBase64String(user.Password), password))
			{
				return null;
			}
			return user;
		}

		public bool AddUserAccount(UserData userAccount)
		{
			XmlDocument doc = Load();
			if (Find(doc, userAccount.Login) != null)
			{
				throw new ApplicationException(TalvivexExceptions.TALVIVEX_EXCEPTION_USER_ACCOUNT_ALREADY_EXISTS);
			}
			Write((XmlElement)doc.DocumentElement.AppendChild(doc.CreateElement("account")), userAccount);
			return true;
		}

		public bool UpdateUserAccount(UserData userAccount)
		{
			XmlElement account = Find(Load(), userAccount.Login);
			if (account == null)
			{
				return false;
			}
			Write(account, userAccount);
			return true;
		}

		public bool RemoveUserAccount(string userLogin)
		{
			XmlDocument doc = Load();
			XmlElement account = Find(doc, userLogin);
			if (account == null)
			{
				return false;
			}
			doc.DocumentElement.RemoveChild(account);
			doc.Save(ApplicationConfiguration.PathAccountsFile);
			return true;
		}
	}
}
