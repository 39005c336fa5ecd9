/*
 * Restarts a device, restarts its network, or deletes its Wi-Fi Direct persistent data through the
 * generated SOAP client DeviceControlService. The constructor builds that client once with the
 * configured address and timeout. Each public call first runs Login, which puts a fresh user token
 * on the client before the request is sent. Failures are logged; DeviceControllerException passes
 * through unchanged and any other exception becomes UNEXPECTED_RESPONSE. Only ResetWifiDirectPass
 * calls Logout afterwards.
 */
using OBROVIK.AccessDevice.DeviceController;
using OBROVIK.AccessDevice.DeviceController.LoginController;
using OBROVIK.AccessDevice.DeviceController.Core.Adaptors;
using OBROVIK.AccessDevice.DeviceController.Core.Adaptors.Soap;
using OBROVIK.AccessDevice.DeviceController.Core.Services.Soap.AuthenticationAuthorization;
using OBROVIK.AccessDevice.DeviceController.Core.Services.Soap.DeviceInformationManagement.DeviceControl;
using System;
using System.Net;
using Microsoft.Extensions.Logging;
using OBROVIK.Utility.Ioc;
using OBROVIK.Utility.DomainModel.TaskManager.Enum;
using RESULT_CODE_TYPE = OBROVIK.AccessDevice.DeviceController.Core.Services.Soap.DeviceInformationManagement.DeviceControl.RESULT_CODE_TYPE;

namespace OBROVIK.AccessDevice.RestartDeviceController
{
    internal class KmwsRestartDeviceController : IRestartDeviceController, IWifiDirectPassController
    {
        /// <summary>
        /// The logger is resolved from the IoC container on first use and shared by all instances.
        /// </summary>
        private static Lazy<ILogger<KmwsRestartDeviceController>> lazyLog = IoC.Instance().GetLazy<ILogger<KmwsRestartDeviceController>>();
        private static ILogger<KmwsRestartDeviceController> log
        {
            get
            {
                return lazyLog.Value;
            }
        }
        /// <summary>
        /// StartService creates this in the constructor. Login refuses to run while it is null, and
        /// every SOAP call goes through it carrying the token Login set.
        /// </summary>
        private DeviceControlService _service = null;
        private readonly SoapParams _soapParams;
        /// <summary>
        /// Issues the user token that Login places on _service and revokes it in Logout.
        /// </summary>
        private ILoginController _loginController;

        internal static IRestartDeviceController GetController(string modelName, AdaptorParams adaptorParams)
        {
            return new KmwsRestartDeviceController(modelName,adaptorParams);
        }

        /// <summary>
        /// StartService runs last because it reads _soapParams, which must already be assigned; the
        /// login controller is requested with an empty string as its third argument.
        /// </summary>
        private KmwsRestartDeviceController(string modelName, AdaptorParams adaptorParams)
        {
            _loginController = DeviceController.LoginController.LoginController.GetLoginController(adaptorParams, modelName, String.Empty);
            _soapParams = adaptorParams.AdaptorSoapParams;

            log.LogDebug("KmwsRestartDeviceController.KmwsRestartDeviceController(): Started");
            StartService();
            log.LogDebug("KmwsRestartDeviceController.KmwsRestartDeviceController(): Finished");
        }

        public void RestartDevice()
        {
            log.LogDebug("KmwsRestartDeviceController.RestartDevice(): Started");
            try
            {
                // Login must succeed first because it puts the token on _service; any exception it
                // throws is handled by the catch below.
                Login();

                restart_deviceResponse response = _service.restart_device(new restart_deviceRequest());
                // Any result other than SUCCESS counts as failure, and the returned code is logged
                // before throwing.
                if (response.result != RESULT_CODE_TYPE.SUCCESS)
                {
                    log.LogError("KmwsRestartDeviceController.RestartDevice(): Returned ERROR result: " + response.result);
                    throw new DeviceControllerException("UNEXPECTED_RESPONSE");
                }

                log.LogDebug("KmwsRestartDeviceController.RestartDevice(): Finished");
            }
            catch (Exception e)
            {
                log.LogError("KmwsRestartDeviceController.RestartDevice(): Exceprion caught:", e);
                // Every exception that is not a DeviceControllerException, including SOAP faults
                // and transport errors, is replaced by UNEXPECTED_RESPONSE.
                if (e is DeviceControllerException)
                {
                    throw e;
                }
                throw new DeviceControllerException("UNEXPECTED_RESPONSE");
            }
        }


        public void ResetWifiDirectPass()
        {
            log.LogDebug("KmwsRestartDeviceController.ResetWifiDirectPass: Called");
            try
            {
                Login();
                // Success is judged only by the absence of an exception, because the response is
                // not examined.
                _service.delete_wifi_persistent_information(new delete_wifi_persistent_informationRequest());

                log.LogDebug("KmwsRestartDeviceController.ResetWifiDirectPass: End");
            }
            catch (Exception e)
            {
                log.LogError("KmwsRestartDeviceController.ResetWifiDirectPass.Exceprion.Message: " + e.Message);
                log.LogError("KmwsRestartDeviceController.ResetWifiDirectPass.Exceprion.StackTrace: " + e.StackTrace);
                if (e is DeviceControllerException)
                {
                    throw e;
                }
                throw new DeviceControllerException("UNEXPECTED_RESPONSE");
            }
            finally
            {
                // Runs on success and failure alike, so the token is revoked and cleared even when
                // the delete call throws.
                Logout();
            }
        }


        public void RestartNetwork()
        {
            try
            {
                Login();
                // Follows the same flow as RestartDevice, using the restart_network call and its
                // result code.
                restart_networkResponse response = _service.restart_network(new restart_networkRequest());
                if (response.result != RESULT_CODE_TYPE.SUCCESS)
                {
                    log.LogError("KmwsRestartDeviceController.RestartNetwork(): Returned ERROR result: " + response.result);
                    throw new DeviceControllerException("UNEXPECTED_RESPONSE");
                }

                log.LogDebug("KmwsRestartDeviceController.RestartNetwork(): Finished");
            }
            catch (Exception e)
            {
                log.LogError("KmwsRestartDeviceController.RestartNetwork(): Exceprion caught:", e);
                if (e is DeviceControllerException)
                {
                    throw e;
                }
                throw new DeviceControllerException("UNEXPECTED_RESPONSE");
            }
        }

        /// <summary>
        /// Obtains a user token through _loginController and stores it on _service. A null _service
        /// throws an authentication exception before any network call is made.
        /// </summary>
        private void Login()
        {

            log.LogDebug("KmwsRestartDeviceController.login(): Started");
            if (_service == null)
            {
                log.LogError("KmwsRestartDeviceController.login(): service == null.");
                throw new DeviceControllerAuthenticationException("exc_timeout", OperationStatusInfo.AuthenticationError);
            }

            try
            {
                // Each non-success result code throws inside this try, so the catch below handles
                // it as well. The token is cleared, and the exception is remapped by the checks
                // there, which end in auth_fail for anything other than a WebException timeout or
                // a ProtocolViolationException.
                var loginResult = _loginController.Login(true);

                switch (loginResult.ResultCode)
                {
                    case LoginResult.LoginResultCodeType.Success:
                        _service.UserToken = loginResult.UserToken;
                        break;
                    case LoginResult.LoginResultCodeType.InternalError:
                        throw new DeviceControllerAuthenticationException("UNEXPECTED_RESPONSE", OperationStatusInfo.AuthenticationError);
                    case LoginResult.LoginResultCodeType.InvalidPasswordOrUserError:
                    case LoginResult.LoginResultCodeType.OutOfLoginSessionError:
                    case LoginResult.LoginResultCodeType.PasswordExpiredError:
                    case LoginResult.LoginResultCodeType.AccountLockoutError:
                    case LoginResult.LoginResultCodeType.InvalidTokenError:
                        throw new DeviceControllerAuthenticationException("auth_fail", OperationStatusInfo.AuthenticationError);
                    default:
                        throw new DeviceControllerAuthenticationException("UNEXPECTED_RESPONSE", OperationStatusInfo.AuthenticationError);
                }
            }
            catch (Exception e)
            {
                // Clearing the token means a later Logout skips the revoke call.
                _service.UserToken = null;
                log.LogError(String.Format("KmwsRestartDeviceController.login(): Exeption caught: {0}", e));

                if (e is WebException)
                {
                    // Only Timeout and ConnectFailure statuses count as timeouts here; other web
                    // errors fall through to auth_fail.
                    if (((WebException)e).Status == WebExceptionStatus.Timeout || ((WebException)e).Status == WebExceptionStatus.ConnectFailure)
                    {
                        throw new DeviceControllerTimeoutException("exc_timeout");
                    }
                }
                if (e is ProtocolViolationException)
                {
                    throw new DeviceControllerException("connection_error");
                }
                throw new DeviceControllerAuthenticationException("auth_fail", OperationStatusInfo.AuthenticationError);
            }

            log.LogDebug("KmwsRestartDeviceController.login(): Finished");
        }

        /// <summary>
        /// Revokes the token if one is set, logs and swallows any failure, and then clears the
        /// token in every case; with no service it does nothing.
        /// </summary>
        private void Logout()
        {
            log.LogDebug("KmwsRestartDeviceController.Logout(): Started");

            if (_service == null)
            {
                return;
            }

            try
            {
                if (_service.UserToken != null)
                {
                    _loginController.Logout(_service.UserToken);
                }
            }
            catch (Exception e)
            {
                log.LogError("KmwsRestartDeviceController.Logout(): Exception caught:", e);
            }
            _service.UserToken = null;

            log.LogDebug("KmwsRestartDeviceController.Logout(): Finished");
        }

        private void StartService()
        {
            _service = new DeviceControlService();
            _service.Url = _service.Url.Replace("http://127.0.0.1:9090", _soapParams.Uri);
            _service.Timeout = _soapParams.SoapTimeout;
        }
    }
}
