<%@ Page language="c#" AutoEventWireup="true" %>
<%-- Test-only page, copied by the tests into their temporary copy of the site and never shipped:
     does what login.aspx.cs does once the licence check has passed, for ?u=login&p=password. --%>
<script runat="server">
	void Page_Load(object sender, EventArgs e)
	{
		Common.Data.UserData user = new BusinessFacade.Administration.UserAccounts().GetUserAccount(Request.QueryString["u"],
			System.Security.Cryptography.SHA1.Create().ComputeHash(System.Text.Encoding.Unicode.GetBytes(Request.QueryString["p"])));
		if (user == null || !user.Enabled)
		{
			Response.Write("refused");
			return;
		}
		System.Web.Security.FormsAuthentication.SetAuthCookie(user.Login, false);
		Session["CRights"] = user.Rights;
		Session["CRightsUsers"] = user.Rights == Common.Data.UserRights.Admin ? "ALL" : user.RightsUsers;
		Response.Write("ok");
	}
</script>
