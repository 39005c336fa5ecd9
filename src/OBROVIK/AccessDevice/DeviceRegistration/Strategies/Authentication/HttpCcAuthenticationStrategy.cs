/*
 * Cc variant of the HTTP login. It posts to /start/login.cgi with a form whose okhtmfile and
 * failhtmfile differ, and it adds a last fallback that logs in in off mode with an empty user name
 * and the command-center password.
 */
using System.Collections.Generic;
using OBROVIK.Utility.DomainModel.Device;
using OBROVIK.AccessDevice.DeviceRegistration.Exceptions;
using OBROVIK.AccessDevice.DeviceRegistration.Models;

namespace OBROVIK.AccessDevice.DeviceRegistration.Strategies.Authentication
{
	internal class HttpCcAuthenticationStrategy : HttpAuthentificationStrategy
	{
		public HttpCcAuthenticationStrategy(RegistrationDevice device)
			: base(device)
		{
		}

		public override HttpAuthenticationResult Authenticate()
		{
			try
			{
				return base.Authenticate();
			}
			catch (DeviceRegistrationException ex)
			{
				// Access denied is passed on unchanged. Every other registration error, including
				// Http_InvalidPassword from the blank-credentials check, leads to the
				// password-only retry.
				if (ex.Error == DeviceRegistrationError.Http_Authorization_AccessDenied)
					throw;
				bool wasSslUsed;
				AccessLevel level;
				if (TryGetToken(string.Empty, this.Device.AdaptorParams.CommandCenterPassword,
					LoginType.Off, out level, out wasSslUsed))
					return new HttpAuthenticationResult(wasSslUsed);
				throw new DeviceRegistrationException(GetError(level));
			}
		}

		protected override string SuccessFile
		{
			get { return _successFile; }
		}

		protected override Dictionary<string, string>
			BuildRequestParameters(string login, string password, LoginType type)
		{
			var param = new Dictionary<string, string>();
			param.Add("func", "authLogin");
			param.Add("arg01_UserName", login);
			param.Add("arg02_Password", password);
			param.Add("okhtmfile", this.SuccessFile);
			param.Add("failhtmfile", "/start/StartAccessDenied.htm");
			// Network login sends arg03 as 2 plus arg04 as 1; the off type and any other value
			// send an empty arg03.
			if (type == LoginType.Local)
				param.Add("arg03_LoginType", "1");
			else if (type == LoginType.Network)
			{
				param.Add("arg03_LoginType", "2");
				param.Add("arg04_LoginType", "1");
			}
			else
			{
				param.Add("arg03_LoginType", string.Empty);
			}
			param.Add("submit001", "OK");
			param.Add("language", "../eng/index.htm");
			return param;
		}

		protected override string GetLoginUrl(string url)
		{
			return string.Format("{0}/start/login.cgi", (object) url);
		}

		private const string _successFile = "/eng/index.htm";
	}
}
