/*
 * Ccrx variant of the HTTP login. It posts to /startwlm/login.cgi with the same page as both the
 * success and the failure target, and it uses its own login-type codes.
 */
using System;
using System.Collections.Generic;
using OBROVIK.AccessDevice.DeviceRegistration.Models;

namespace OBROVIK.AccessDevice.DeviceRegistration.Strategies.Authentication
{
	internal class HttpCcrxAuthenticationStrategy : HttpAuthentificationStrategy
	{
		public HttpCcrxAuthenticationStrategy(RegistrationDevice device) : base(device)
		{
		}

		protected override string SuccessFile => _successFile;

		protected override AccessLevel ParseAccessLevel(string level, bool doesResponseSuccess)
		{
			// With a success flag but no level cookie, the base would return Unknown, which
			// GetError maps to access denied and which Authenticate rejects after the off attempt.
			// Returning NonAuthorized instead yields Http_Authorization_Failed.
			if (doesResponseSuccess && level == null)
				return AccessLevel.NonAuthorized;
			return base.ParseAccessLevel(level, doesResponseSuccess);
		}

		protected override Dictionary<string, string> BuildRequestParameters(string login, string password, LoginType type)
		{
			var param = new Dictionary<string, string>();
			param.Add("func", "authLogin");
			param.Add("arg01_UserName", login);
			param.Add("arg02_Password", password);
			param.Add("okhtmfile", _successFile);
			param.Add("failhtmfile", _successFile);
			// Off sends _mode_off, Network sends 2, and Local or any other type sends 1.
			if (type == LoginType.Off)
			{
				param.Add("arg03_LoginType", "_mode_off");
			}
			else if (type == LoginType.Network)
			{
				param.Add("arg03_LoginType", "2");
			}
			else
			{
				param.Add("arg03_LoginType", "1");
			}
			param.Add("arg04_LoginFrom", "_wlm_login");
			param.Add("arg05_AccountId", String.Empty);
			param.Add("arg06_DomainName", String.Empty);

			return param;
		}

		protected override string GetLoginUrl(string url)
		{
			return $"{url}/startwlm/login.cgi";
		}

		private const string _successFile = "/startwlm/Start_Wlm.htm";
	}
}
