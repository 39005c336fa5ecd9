/*
 * Logs in to a device's SOAP authentication service, keeps the returned user token and later logs
 * that token out. The constructor builds a service proxy aimed at the configured URI with the
 * configured timeout. LoginSystem first polls the authentication status while the device reports
 * BUSY, then logs in with the reported method and an encoded password, polling again while BUSY.
 * On success the token is kept in UserToken for other services to use; on failure LoginSystem
 * throws an Exception whose message is one of the RESULT_ constants. LogoutSystem sends the kept
 * token and only logs errors.
 */
using Microsoft.Extensions.Logging;
using OBROVIK.AccessDevice.DeviceController.Core.Adaptors.Soap;
using OBROVIK.AccessDevice.DeviceController.Core.Services.Soap.AuthenticationAuthorization;
using OBROVIK.Utility.Ioc;
using System;
using System.Net;
using System.Threading;

namespace OBROVIK.AccessDevice.FirmwareUpgradeController.FirmwareController.Upgraders
{
	/// <summary>
	/// Handle login and logout to service 
	/// </summary>
	public sealed class SoapAuthenticationAuthorizationCommunicator
	{
		/// <summary>
		/// Error message when exception is thrown
		/// </summary>
		internal  const string RESULT_UNEXPECTED = "exc_unexpected";

		/// <summary>
		/// Error message when authentication failed
		/// </summary>
		internal const string RESULT_AUTH_FAILED = "auth_fail";

		/// <summary>
		/// Error message when timeout exception is meet
		/// </summary>
		internal const string RESULT_TIMEOUT = "exc_timeout";
		private readonly SoapParams _soapParams;
		/// <summary>
		/// Stays null until LoginSystem succeeds, and while it is null LogoutSystem makes no call.
		/// </summary>
		private USERTOKEN_ENTRY _userToken;
		private readonly IAuthenticationAuthorizationService _authenticationAuthorizationService;
		/// <summary>
		/// Resolved from the IoC container on the first Log access, not at construction.
		/// </summary>
		private readonly Lazy<ILogger<SoapAuthenticationAuthorizationCommunicator>> lazyLogger = IoC.Instance().GetLazy<ILogger<SoapAuthenticationAuthorizationCommunicator>>();

		public ILogger<SoapAuthenticationAuthorizationCommunicator> Log
		{
			get
			{
				return this.lazyLogger.Value;
			}
		}
		/// <summary>
		/// Store User Token value from login_system
		/// </summary>
		public USERTOKEN_ENTRY UserToken
		{
			get
			{
				return _userToken;
			}
			private set
			{
				_userToken = value;
			}
		}

		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="soapParams">SOAP Params</param>
		public SoapAuthenticationAuthorizationCommunicator(SoapParams soapParams)
		{
			_soapParams = soapParams;
			_authenticationAuthorizationService = CreateAuthenticationAuthorizationService(soapParams);
		}

		private static IAuthenticationAuthorizationService CreateAuthenticationAuthorizationService(SoapParams soapParams)
		{
			IAuthenticationAuthorizationService service = new AuthenticationAuthorizationService();
			// Swaps the proxy's default local base address for soapParams.Uri and keeps the rest
			// of the generated path; if the default URL lacks that exact text, it is left
			// unchanged.
			service.Url = service.Url.Replace("http://127.0.0.1:9090", soapParams.Uri);
			service.Timeout = soapParams.SoapTimeout;
			return service;
		}

		/// <summary>
		/// Login to device web service
		/// </summary>
		public void LoginSystem()
		{
			Log.LogDebug($"SoapAuthenticationAuthorizationCommunicator.LoginSystem(): Started");

			try
			{
				var loginSystemRequest = new login_systemRequest();
				var getAuthStatusRequest = new get_authentication_statusRequest();

				var authenticationStatusResponse = _authenticationAuthorizationService.get_authentication_status(getAuthStatusRequest);

				// Wait until the device is ready
				var counterAuthStatus = 10;
				while (authenticationStatusResponse.result == RESULT_CODE_TYPE.BUSY &&
						 counterAuthStatus > 0)
				{
					Thread.Sleep(TimeSpan.FromSeconds(5));
					authenticationStatusResponse = _authenticationAuthorizationService.get_authentication_status(getAuthStatusRequest);
					counterAuthStatus--;
				}

				if (authenticationStatusResponse.result != RESULT_CODE_TYPE.SUCCESS)
				{
					Log.LogError($"SoapAuthenticationAuthorizationCommunicator.LoginSystem(): authenticationStatusResponse.result = '{authenticationStatusResponse.result}'");
					throw new Exception(RESULT_UNEXPECTED);
				}

				// The login uses the authentication method that the status call reported,
				// converted to the type the login request expects.
				loginSystemRequest.authentication_method = SoapConverterHelper.ToAuthenticationType(authenticationStatusResponse.authentication_method);
				loginSystemRequest.userid = _soapParams.User;
				// The password sent is derived from both the user name and the password, not the
				// plain password.
				loginSystemRequest.password = new BRAVALIA.PasswordEncrypt.PasswordEncrypt().getPasswordString(_soapParams.User, _soapParams.Password);

				var response = _authenticationAuthorizationService.login_system(loginSystemRequest);

				// Wait until the device is ready
				counterAuthStatus = 10;
				while (response.result == RESULT_CODE_TYPE.BUSY &&
						 counterAuthStatus > 0)
				{
					Thread.Sleep(TimeSpan.FromSeconds(5));
					response = _authenticationAuthorizationService.login_system(loginSystemRequest);
					counterAuthStatus--;
				}

				if (response.result != RESULT_CODE_TYPE.SUCCESS)
				{
					Log.LogError($"SoapAuthenticationAuthorizationCommunicator.LoginSystem(): authenticationStatusResponse.result = '{authenticationStatusResponse.result}'");
					throw new Exception(RESULT_AUTH_FAILED);
				}

				// Assigned only after a SUCCESS result, so a failed login leaves any earlier token
				// in place.
				UserToken = response.usertoken;
			}
			catch (Exception ex)
			{
				Log.LogError($"SoapAuthenticationAuthorizationCommunicator.LoginSystem(): Exeption caught: {ex}");
				// Maps the failure to a message: a timed-out or refused connection becomes
				// RESULT_TIMEOUT, and any other exception becomes RESULT_AUTH_FAILED. The original
				// exception is only logged.
				if (ex is WebException webEx)
				{
					if (webEx.Status == WebExceptionStatus.Timeout ||
							webEx.Status == WebExceptionStatus.ConnectFailure)
					{
						throw new Exception(RESULT_TIMEOUT);
					}
				}
				throw new Exception(RESULT_AUTH_FAILED);
			}
			Log.LogDebug($"SoapAuthenticationAuthorizationCommunicator.LoginSystem(): Finished");
		}

		/// <summary>
		/// Logout from device web service
		/// </summary>
		public void LogoutSystem(USERTOKEN_ENTRY userToken)
		{
			Log.LogDebug($"SoapAuthenticationAuthorizationCommunicator.LogoutSystem(): Started");

			try
			{
				if (UserToken != null)
				{
					// Each logout builds a new proxy with the same URI and timeout instead of
					// reusing the login proxy.
					var service = CreateAuthenticationAuthorizationService(_soapParams);
					var request =
						new logout_systemRequest
						{
							usertoken = UserToken
						};
					service.logout_system(request);
				}
			}
			catch (Exception ex)
			{
				Log.LogError($"SoapAuthenticationAuthorizationCommunicator.LogoutSystem(): Exception caught: {ex}");
			}
		}
	}
}
