/*
 * Obtains a login token from the device's SOAP authentication service. GetToken first uses the
 * adaptor's SSL setting and, when that call throws, tries once more with the opposite setting. The
 * request carries the WSDL credentials when present, else the adaptor login, with the password
 * passed through PasswordEncrypt. A missing response or a non-success result code becomes a
 * DeviceRegistrationException. On success it returns the response with the SSL mode that worked.
 */
using System;
using BRAVALIA;
using BRAVALIA.PasswordEncrypt;
using OBROVIK.AccessDevice.DeviceController.Core.Services.Soap.AuthenticationAuthorization;
using OBROVIK.AccessDevice.DeviceRegistration.Abstract;
using OBROVIK.AccessDevice.DeviceRegistration.Exceptions;
using OBROVIK.AccessDevice.DeviceRegistration.Models;
using OBROVIK.Utility.Ioc;
using Microsoft.Extensions.Logging;

namespace OBROVIK.AccessDevice.DeviceRegistration.Strategies.Authentication
{
	internal class WsdlAuthenticationStrategy : AuthenticationStrategy
	{
		public static WsdlAuthenticationResult GetToken(RegistrationDevice device)
		{
			return new WsdlAuthenticationStrategy(device).GetToken();
		}

		public WsdlAuthenticationStrategy(RegistrationDevice device) : base(device)
		{
		}

		public WsdlAuthenticationResult GetToken()
		{
			bool useSsl = this.Device.AdaptorParams.IsUseSSL;
			login_systemResponse response = GetToken(useSsl);
			if (response == null)
			{
				// Only a null response, meaning the call threw, triggers the flipped-SSL retry; a
				// response carrying an error code is not retried.
				useSsl = !useSsl;
				response = GetToken(useSsl);
			}
			if (response == null)
			{
				this._logger.Value.LogDebug($"GetToken() failed, response=null: Device:{(object)Device.Id}");
				throw new DeviceRegistrationException(DeviceRegistrationError.Wsdl_Authorization_Failed);
			}
			if (response.result != RESULT_CODE_TYPE.SUCCESS)
			{
				this._logger.Value.LogDebug($"GetToken() failed: Device:{(object)Device.Id}, response.result={response.result}");
				// ErrorConverter turns the device's result code into a registration error, so
				// callers see the specific failure.
				throw new DeviceRegistrationException(ErrorConverter.Convert(response.result));
			}
			this._logger.Value.LogDebug("GetToken() succeeded");
			return new WsdlAuthenticationResult(response, useSsl);
		}

		private login_systemResponse GetToken(bool useSsl)
		{
			AuthenticationAuthorizationService service = new AuthenticationAuthorizationService();
			service.Url = WsdlDeviceStrategy.GetUrl(Device, service.Url, useSsl);
			// Each attempt gets a fixed timeout of 10000, so the worst case over both attempts is
			// twice that.
			service.Timeout = 10000;
			
			login_systemRequest request = BuildLoginRequest();
			try
			{
				return service.login_system(request);
			}
			catch (Exception ex)
			{
				this._logger.Value.LogDebug($"GetToken() failed: Device:{(object)Device.Id}, useSsl:{useSsl} : {ex}");
				return null;
			}
		}

		private login_systemRequest BuildLoginRequest()
		{
			if (Device.WsdlCredentials == null)
			{
				return BuildLoginRequest(this.Device.AdaptorParams.LoginUserName,
					this.Device.AdaptorParams.LoginPassword);
			}
			return BuildLoginRequest(Device.WsdlCredentials.UserName, Device.WsdlCredentials.Password);
		}

		private login_systemRequest BuildLoginRequest(string login, string password)
		{
			PasswordEncrypt passwordEncrypt = new PasswordEncrypt();
			// authentication_methodSpecified must be true or the serializer omits
			// authentication_method from the request.
			return new login_systemRequest()
			{
				userid = login,
				password = passwordEncrypt.getPasswordString(login, password),
				authentication_method = AUTHENTICATION_TYPE.FROM_CONTROL_PANEL,
				authentication_methodSpecified = true
			};
		}

		private readonly Lazy<ILogger<WsdlAuthenticationStrategy>> _logger = IoC.Instance().GetLazy<ILogger<WsdlAuthenticationStrategy>>();
	}
}
