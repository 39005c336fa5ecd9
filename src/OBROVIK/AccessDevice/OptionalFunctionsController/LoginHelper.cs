/*
 * Logs in and out of the device through an ILoginController, turning every failure into an
 * OptionalFunctionException whose message is a reason key. Login returns the user token on success
 * and otherwise throws. ExceptionConverter.ExceptionToResultObject maps the exc_timeout and
 * auth-error keys to result categories. Logout takes a token such as the one Login returns.
 */
using Microsoft.Extensions.Logging;
using OBROVIK.AccessDevice.DeviceController.Core.Adaptors;
using OBROVIK.AccessDevice.DeviceController.Core.Adaptors.Soap;
using OBROVIK.AccessDevice.DeviceController.LoginController;
using OBROVIK.AccessDevice.OptionalFunctionsController.Exceptions;
using OBROVIK.AccessDevice.OptionalFunctionsController.Soap;
using System;
using System.Net;
using OBROVIK.AccessDevice.DeviceController.Core.Services.Soap.AuthenticationAuthorization;

namespace OBROVIK.AccessDevice.OptionalFunctionsController
{
    internal sealed class LoginHelper
    {

        /// <summary>
        /// Logger
        /// </summary>
        private readonly ILogger Log;

        private readonly ILoginController _loginController;

        public LoginHelper(AdaptorParams adaptorParams,
                            AbstractServiceFactory serviceFactory,
                            ILogger Log)
        {
            this.Log = Log;
            // The login controller is created once per helper, with empty strings for its two
            // extra arguments, and is reused by both Login and Logout.
            _loginController = LoginController.GetLoginController(adaptorParams, string.Empty, string.Empty);
        }

        public USERTOKEN_ENTRY Login()
        {
            USERTOKEN_ENTRY result;
            try
            {
                // The result code decides the outcome. Success yields the token; internal or
                // protocol errors give exc_unexpected; credential or account problems give the
                // auth-error key; any other code gives the unknown key.
                var loginResult = _loginController.Login(true);
                switch (loginResult.ResultCode)
                {
                    case LoginResult.LoginResultCodeType.Success:
                        result = loginResult.UserToken;
                        break;
                    case LoginResult.LoginResultCodeType.InternalError:
                    case LoginResult.LoginResultCodeType.InvalidTokenError:
                    case LoginResult.LoginResultCodeType.InvalidAuthenticationTypeError:
                    case LoginResult.LoginResultCodeType.KerberosSkewError:
                    case LoginResult.LoginResultCodeType.OutOfLoginSessionError:
                    case LoginResult.LoginResultCodeType.NotSupportedError:
                        Log.LogError("LoginHelper.Login(): GetAuthenticationStatus is failed with {0} result", loginResult.ResultCode);
                        throw new OptionalFunctionException("exc_unexpected");

                    case LoginResult.LoginResultCodeType.AuthenticationError: // SetAuthentication is failed
                    case LoginResult.LoginResultCodeType.AccountLockoutError:
                    case LoginResult.LoginResultCodeType.InvalidPasswordError:
                    case LoginResult.LoginResultCodeType.InvalidPasswordOrUserError:
                    case LoginResult.LoginResultCodeType.InvalidUserIdError:
                    case LoginResult.LoginResultCodeType.PasswordPolicyError:
                    case LoginResult.LoginResultCodeType.PasswordExpiredError:
                    case LoginResult.LoginResultCodeType.DomainNameError:
                    case LoginResult.LoginResultCodeType.DeepSleepNowError:
                        Log.LogError("LoginHelper.Login(): GetUserToken is failed with {0} result", loginResult.ResultCode);
                        throw new OptionalFunctionException("OPTIONAL_FUNCTION_REASON_AUTH_ERROR");

                    default:
                        throw new OptionalFunctionException("OPTIONAL_FUNCTION_REASON_UNKNOWN");
                }
            }
            catch (Exception e) when (!(e is OptionalFunctionException))
            {
                // The OptionalFunctionExceptions thrown in the try block above pass through with
                // their own key.
                Log.LogError("LoginHelper.Login(): Exception caught:", e);
                // The catch filter lets the keyed exceptions thrown above pass through untouched,
                // so only other exceptions reach here. An HTTPS SOAP client failure maps to the
                // enhanced WSD over SSL key.
                if (e is HTTPSSoapClientException)
                {
                    throw new OptionalFunctionException("OPTIONAL_FUNCTION_REASON_FAIL_TO_SEND_WITH_ENHANCED_WSD_OVER_SSL");
                }

                var webException = e as WebException;
                if (webException != null)
                {
                    // Timeouts and failed connections both become exc_timeout. A WebException with
                    // any other status falls through to the auth-error key below, as does any
                    // other exception type.
                    if (webException.Status == WebExceptionStatus.Timeout || webException.Status == WebExceptionStatus.ConnectFailure)
                    {
                        throw new OptionalFunctionException("exc_timeout");
                    }
                }

                throw new OptionalFunctionException("OPTIONAL_FUNCTION_REASON_AUTH_ERROR");
            }
            return result;
        }

        public void Logout(USERTOKEN_ENTRY token)
        {
            Log.LogDebug("LoginHelper.Logout(): Started");
            try
            {
                // A null token skips the device call, so logging out without a prior successful
                // login does nothing.
                if (token != null)
                {
                    _loginController.Logout(token);
                }
            }
            catch (Exception e)
            {
                Log.LogError("LoginHelper.Logout(): Exception caught:", e);
                // An OptionalFunctionException is rethrown as is. Anything else is wrapped with a
                // key from ExceptionConverter.GetExceptionMessage.
                throw ExceptionConverter.ConvertException(e);
            }
        }
    }
}
