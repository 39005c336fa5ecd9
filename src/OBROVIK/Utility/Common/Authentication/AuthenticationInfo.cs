/*
 * Holds one authenticated session's token id, login, user role, authentication type and CSRF
 * token, all set once by the constructor and read-only afterwards.
 */
using OBROVIK.Utility.DomainModel.Users.Enums;

namespace OBROVIK.Utility.Common.Authentication
{
	public class AuthenticationInfo
	{
		#region Variables
		private string tokenId;
		private string csrfToken;
		#endregion //Variables

		public AuthenticationInfo(string tokenId, string login, UserRoles userRole, AuthenticationType authenticationType, string csrfToken)
		{
			this.tokenId = tokenId;
			Login = login;
			UserRole = userRole;
			AuthenticationType = authenticationType;
			CsrfToken = csrfToken;
		}

		#region Properties
		/// <summary>
		/// Token id and CSRF token getters are internal, so only code in this assembly can read
		/// them; outside callers see login, role and type.
		/// </summary>
		internal string TokenId
		{
			get { return tokenId; }
			private set { tokenId = value; }
		}
		public string Login { get; private set; }
		public UserRoles UserRole { get; private set; }
		public AuthenticationType AuthenticationType { get; private set; }
		internal string CsrfToken
		{
			get { return csrfToken; }
			private set { csrfToken = value; }
		}
		#endregion //Properties
	}
}
