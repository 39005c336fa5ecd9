/*
 * Logs a device into its web interface over HTTP. The static Authenticate picks the Cc or Ccrx
 * subclass, which supplies the login URL, the form fields and the success page. The base
 * Authenticate then tries the local, off and network login types in turn through TryGetToken.
 * TryGetToken calls Login over HTTPS first and over plain HTTP if that throws. Login posts the
 * form through the shared CommandCenterHttpClient, and ParseAccessLevel turns the level cookie and
 * the ETag into an access level. Only an Administrator level counts as success; otherwise GetError
 * maps the last level to an error.
 */
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Http;
using OBROVIK.AccessDevice.DeviceRegistration.Abstract;
using OBROVIK.AccessDevice.DeviceRegistration.Exceptions;
using OBROVIK.AccessDevice.DeviceRegistration.Models;
using OBROVIK.Utility.Ioc;
using Microsoft.Extensions.Logging;

namespace OBROVIK.AccessDevice.DeviceRegistration.Strategies.Authentication
{
	internal abstract class HttpAuthentificationStrategy : AuthenticationStrategy
	{
		public static HttpAuthenticationResult Authenticate(RegistrationDevice device)
		{
			// Cc is the default; it is replaced only when the device reports IsCcrx.
			HttpAuthentificationStrategy authentificationStrategy = new HttpCcAuthenticationStrategy(device);
			if (device.IsCcrx)
				authentificationStrategy = new HttpCcrxAuthenticationStrategy(device);
			return authentificationStrategy.Authenticate();
		}

		protected HttpAuthentificationStrategy(RegistrationDevice device)
			: base(device)
		{
		}

		public virtual HttpAuthenticationResult Authenticate()
		{
			// Throws only when both the command-center password and the login user name are blank;
			// either one alone lets the attempts go on.
			if (string.IsNullOrWhiteSpace(this.Device.AdaptorParams.CommandCenterPassword) &&
			    string.IsNullOrWhiteSpace(this.Device.AdaptorParams.LoginUserName))
				throw new DeviceRegistrationException(DeviceRegistrationError.Http_InvalidPassword);

			bool wasSslUsed;

			// Check login
			AccessLevel level;
			if (TryGetToken(this.Device.AdaptorParams.LoginUserName,
				this.Device.AdaptorParams.LoginPassword, LoginType.Local,
				out level, out wasSslUsed))
				return new HttpAuthenticationResult(wasSslUsed);

			// Check Unauthorized
			if (TryGetToken(this.Device.AdaptorParams.LoginUserName,
				this.Device.AdaptorParams.LoginPassword, LoginType.Off,
				out level, out wasSslUsed))
			{
				return new HttpAuthenticationResult(wasSslUsed);
			}
			// After the off-mode attempt, Unknown means both HTTPS and HTTP threw or the level
			// cookie was unrecognised, so access is refused before the network login is tried.
			if (level == AccessLevel.Unknown)
				throw new DeviceRegistrationException(DeviceRegistrationError.Http_Authorization_AccessDenied);

			if (TryGetToken(this.Device.AdaptorParams.LoginUserName,
				this.Device.AdaptorParams.LoginPassword, LoginType.Network,
				out level, out wasSslUsed))
				return new HttpAuthenticationResult(wasSslUsed);

			this._logger.Value.LogDebug($"Authenticate(): failed, level:{level},  returning DeviceRegistrationException");
			// Example: if the network attempt returns User, GetError yields
			// Http_Authorization_UnknownError; NonAuthorized would yield
			// Http_Authorization_Failed.
			throw new DeviceRegistrationException(GetError(level));
		}

		protected virtual AccessLevel ParseAccessLevel(string level, bool doesResponseSuccess)
		{
			if (!doesResponseSuccess)
				return AccessLevel.NonAuthorized;
			if (level == "1" || level == "3")
				return AccessLevel.Administrator;
			if (level == "2")
				return AccessLevel.User;
			return AccessLevel.Unknown;
		}

		protected bool TryGetToken(string login, string password, LoginType type, out AccessLevel level, out bool wasSslUsed)
		{
			bool success;
			try
			{
				// wasSslUsed is set inside the argument so the out value matches the attempt that
				// produced level; HTTP is tried only when HTTPS throws, not when it returns a
				// lower level.
				level = this.Login(login, password, type, (wasSslUsed = true));
				success = level == AccessLevel.Administrator;
			}
			catch (Exception ex)
			{
				this._logger.Value.LogDebug($"TryGetToken(): Login() https failed, retry for http: login:{login}, type:{type} \n {(object)ex}");
				try
				{
					level = this.Login(login, password, type, (wasSslUsed = false));
					success = level == AccessLevel.Administrator;
					
				}
				catch (Exception ex2)
				{
					this._logger.Value.LogDebug($"TryGetToken(): Login() http failed, login:{login}, type:{type} \n {(object)ex2}");
					// When both attempts threw, the outputs are reset to plain HTTP and Unknown so
					// the caller always sees defined values.
					wasSslUsed = false;
					level = AccessLevel.Unknown;
					success = false;
				}
			}
			return success;
		}

		protected DeviceRegistrationError GetError(AccessLevel level)
		{
			if (level == AccessLevel.Unknown)
				return DeviceRegistrationError.Http_Authorization_AccessDenied;
			if (level == AccessLevel.NonAuthorized)
				return DeviceRegistrationError.Http_Authorization_Failed;
			return DeviceRegistrationError.Http_Authorization_UnknownError;
		}

		private AccessLevel Login(string login, string password, LoginType type, bool useSsl)
		{
			string loginUrl = this.GetLoginUrl(DeviceStrategy.GetUrl(this.Device, useSsl));
			HttpResponseMessage message = CommandCenterHttpClient.Post(loginUrl,
				this.BuildRequestParameters(login, password, type),
				new System.TimeSpan?(HttpAuthentificationStrategy.loginTimeout));
			this._logger.Value.LogDebug($"Login() login:{login}, type:{type}, useSsl:{useSsl}, response.Code:{message.StatusCode}");
			// A non-success status throws here, which TryGetToken treats as a failed attempt and
			// retries over HTTP.
			message.EnsureSuccessStatusCode();

            // The level is read from the shared client's cookie container for the login URL, not
            // from this response's headers.
            Cookie cookie = CommandCenterHttpClient.CookieContainer.GetCookies(new System.Uri(loginUrl))["level"];
            string levelString = cookie != null && cookie.Name == "level"
                ? cookie.Value : null;
            // Success means the ETag tag text contains the subclass's success page path; a missing
            // ETag or tag gives false.
            bool doesResponseSuccess = message.Headers.ETag?.Tag?.Contains(this.SuccessFile) == true;
			this._logger.Value.LogDebug($"Login() login:{login}, type:{type}, useSsl:{useSsl}, levelString:{levelString}, doesResponseSuccess:{doesResponseSuccess}");
			return ParseAccessLevel(levelString, doesResponseSuccess);
		}

		protected abstract Dictionary<string, string> BuildRequestParameters(string login, string password, LoginType type);
		protected abstract string GetLoginUrl(string url);
		private readonly System.Lazy<ILogger<HttpAuthentificationStrategy>> _logger = IoC.Instance().GetLazy<ILogger<HttpAuthentificationStrategy>>();
		/// <summary>
		/// Every login post uses this limit, so each HTTPS or HTTP attempt waits at most ten
		/// seconds and one TryGetToken can take about twenty.
		/// </summary>
		private static System.TimeSpan loginTimeout = System.TimeSpan.FromSeconds(10.0);
		protected abstract string SuccessFile { get; }
	}
}
