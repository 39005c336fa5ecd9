/*
 * Reads and writes a device's authentication and authorization settings through a SOAP settings
 * service, translating between the device's AUTHENTICATION_AUTHORIZATION_SETTING_ENTRY and the
 * domain SecurityValue in both directions. GetController validates its arguments and then builds
 * the controller. The constructor checks the credentials with a user-level login, looks up the
 * SecurityModel for the real model name, checks that the secured protocol is on when SSL is
 * configured, and points the shared service at the device URI. Each GetSettingsValue or
 * SetSettingsValue call runs Relogin to get a fresh user token, sends one request and then logs
 * out in a finally block, so _userToken only holds a value for the length of one call. The
 * SecurityModel's Allow flags and non-null names decide which fields are sent, and which must be
 * present in replies; failures in service calls reach callers as PACControllerException through
 * ConvertException.
 */
namespace OBROVIK.AccessDevice.NetworkGroupsController
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.IO;
    using System.Net;
    using Microsoft.Extensions.Logging;
    using OBROVIK.Utility.DomainModel.DeviceSettings.Models;
    using OBROVIK.Utility.DomainModel.DeviceSettings.Models.Constants;
    using OBROVIK.Utility.Ioc;
    using OBROVIK.AccessDevice.DeviceController;
    using OBROVIK.AccessDevice.DeviceController.Core.Adaptors;
    using OBROVIK.AccessDevice.DeviceController.Core.Adaptors.Snmp;
    using OBROVIK.AccessDevice.DeviceController.Core.Adaptors.Soap;
    using OBROVIK.AccessDevice.DeviceController.Core.Services.Soap;
    using OBROVIK.AccessDevice.DeviceController.Core.Services.Soap.AuthenticationAuthorization;
    using OBROVIK.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.AuthenticationAuthorizationManagement;
    using OBROVIK.AccessDevice.DeviceController.Extensions;
    using OBROVIK.AccessDevice.DeviceController.LoginController;
    using OBROVIK.AccessDevice.NetworkGroupsController.Exceptions;
    using OBROVIK.AccessDevice.NetworkGroupsController.Models;
    using OBROVIK.AccessDevice.NetworkGroupsController.Assets;
    using OBROVIK.AccessDevice.NetworkGroupsController.ModelHandling;
    using ModelHandler = OBROVIK.AccessDevice.NetworkGroupsController.ModelHandling.ModelHandler;
    using RESULT_CODE_TYPE = OBROVIK.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.AuthenticationAuthorizationManagement.RESULT_CODE_TYPE;

    /// <summary>
    ///     This class implements the IAuthenticationSettingsController interface
    /// </summary>
    public sealed class WsdlAuthenticationSettingsController : Abstract.IAuthenticationSettingsController
    {
        /// <summary>
        ///     Minimal value for Timeout of SOAP request (when test page)
        /// </summary>
        private const int TimeoutMinValue = 30000;


        /// <summary>
        ///     Logger
        /// </summary>
        private static readonly ILogger<WsdlAuthenticationSettingsController> Log =
            IoC.Instance().Get<ILogger<WsdlAuthenticationSettingsController>>();

        /// <summary>
        ///     This field represents controller model
        /// </summary>
        internal SecurityModel model;

        /// <summary>
        ///     This field represents the information about user authentication.
        /// </summary>
        private USERTOKEN_ENTRY _userToken;

        /// <summary>
        ///     This field represents SOAP parameters.
        /// </summary>
        private readonly SoapParams _soapParams;

        /// <summary>
        ///     This field represents adaptor parameters.
        /// </summary>
        private readonly AdaptorParams _adaptorParams;

        /// <summary>
        ///     This field represents instance of Login Controller.
        /// </summary>
        private readonly ILoginController _loginController;

        /// <summary>
        ///     This field represents the authentication settings service.
        /// </summary>
        private readonly IAuthenticationAuthorizationSettingService _service;

        /// <summary>
        ///     Initializes a new instance of the <see cref="WsdlAuthenticationSettingsController"/> class.
        /// </summary>
        /// <param name="parameters">Communications parameters</param>
        /// <param name="modelName">Model Name</param>
        /// <param name="realModelName">Modle Real Name</param>
        /// <param name="credentials">Device credentials</param>
        /// <param name="adaptorParams">Adaptor parameters</param>
        public WsdlAuthenticationSettingsController
            (Hashtable parameters, string modelName, string realModelName, string[] credentials, AdaptorParams adaptorParams)
        {
            Log.LogDebug($"WsdlAuthenticationSettingsController(parameters, {modelName}, {realModelName}, credentials, adaptorParams) started");
            // _soapParams comes from the adaptor parameters and later supplies the URI and timeout
            // for both the settings service and the separate logout service.
            this._adaptorParams = adaptorParams;
            this._soapParams = adaptorParams.AdaptorSoapParams;
            // The SecurityModel is looked up by realModelName; modelName appears only in log
            // messages. A null result is kept for now and rejected after the credential check.
            this.model = ModelHandler.GetModelHandler().GetSecurityModelGroupHandler().
                GetSecurityModel(realModelName);

            // The login controller lives as long as this object; Login() later asks it for the
            // SOAP user token used by every settings request.
            this._loginController = LoginController.GetLoginController(this._adaptorParams,
                                                                      realModelName,
                                                                      string.Empty);
            // Both login levels are Level2, the user level, so this only proves the credentials are
            // accepted. The SOAP user token used for the settings calls is obtained separately in
            // Login().
            if (!this._loginController.Login(LoginController.LoginLevel.Level2, LoginController.LoginLevel.Level2))
            {
                // Incorrect credentials
                throw new PACControllerException(NetworkGroupErrorCode.AuthenticationFailed);
            }

            // The model check comes after the login, so a device with wrong credentials reports
            // AuthenticationFailed even when no SecurityModel exists for its model.
            if (this.model == null)
            {
                Log.LogError($"WsdlAuthenticationSettingsController(): Cannot find model, possible this model does not support Authentication Settings realModelName = {realModelName}, modelName = {modelName}");
                throw new PACControllerException(NetworkGroupErrorCode.AuthenticationSettingsNotSupported);
            }

            // The device is asked about its secured protocol only when SSL is configured; if the
            // device reports it off, construction fails with SslDisabled.
            if (adaptorParams.AdaptorSoapParams.IsUseSSL)
            {
                //Check if SSL enabled by device
                IMultiSetStatefulDeviceController ctrl = DeviceController.GetController(realModelName, adaptorParams);
                try
                {
                    // The SslDisabled PACControllerException raised here matches neither specific
                    // handler below; it reaches the general handler, where ConvertException
                    // returns it unchanged.
                    if (!ctrl.IsSecuredProtocolEnabled(null))
                        throw new PACControllerException(NetworkGroupErrorCode.SslDisabled);
                }
                catch (DeviceControllerAuthenticationException)
                {
                    // Device-controller authentication and timeout exceptions map straight to the
                    // matching network-group codes without going through ConvertException.
                    throw new PACControllerException(NetworkGroupErrorCode.AuthenticationFailed);
                }
                catch (DeviceControllerTimeoutException)
                {
                    throw new PACControllerException(NetworkGroupErrorCode.TimeoutError);
                }
                catch (Exception e)
                {
                    // Any other exception, such as web or IO errors, is classified by
                    // ConvertException into a PACControllerException.
                    throw ConvertException(e);
                }
            }

            // The settings service is created once per controller and reused by every
            // Get/SetSettingsValue call; only its UserToken is replaced on each call.
            this._service = new AuthenticationAuthorizationSettingService();
            // The fixed host-and-port prefix of the service's default URL is swapped for the
            // configured device URI while the rest of the path is kept. If the prefix is absent,
            // Replace leaves the URL unchanged.
            this._service.Url = this._service.Url.Replace("http://127.0.0.1:9090", this._soapParams.Uri);
            this._service.Timeout = this._soapParams.SoapTimeout;

            // The timeout is raised to at least TimeoutMinValue: a configured 10000 becomes 30000,
            // while 60000 is kept as it is.
            if (this._service.Timeout < TimeoutMinValue)
            {
                this._service.Timeout = TimeoutMinValue;
            }

            // InitialLoad only calls Reinitialize, which only logs, so construction does not read
            // any settings from the device.
            this.InitialLoad();

            Log.LogDebug("WsdlAuthenticationSettingsController() finished");
        }

        /// <summary>
        ///     Gets instance of Authentication Settings Controller for specified parameters.
        /// </summary>
        /// <param name="snmpParams">SNMP parameters to connect</param>
        /// <param name="modelName">Model name of device</param>
        /// <param name="realModelName">Model real name of device</param>
        /// <param name="credentials">Model credentials like login/password, contains two elements</param>
        /// <param name="bravaliaVersion11">
        /// Use KM WSDL Version 1.1 to control PasswordPolicy setting and CloneDevice setting.
        /// If the MFP support both KM WSDL Version 1.0 and 1.1,
        /// It would be better to shift from version 1.0 to version 1.1.
        /// Version 1.0 and version 1.1 are incompatible each other.
        /// KM WSDL Version 1.1 is reference WSDL.
        /// </param>
        /// <param name="adaptorParamss">Adaptor Parameters</param>
        /// <returns>Instance of IAuthenticationSettingsController</returns>
        public static Abstract.IAuthenticationSettingsController GetController
            (SnmpParams snmpParams, string modelName, string realModelName, string[] credentials, bool bravaliaVersion11, AdaptorParams adaptorParamss)
        {
            Log.LogDebug("GetController() started");
            // snmpParams feeds both the Hashtable passed to the constructor and the error message
            // below, so it is checked first and reported as ArgumentNullException instead of a
            // PACControllerException.
            if (snmpParams == null)
            {
                throw new ArgumentNullException(nameof(snmpParams));
            }

            // A null or empty model name is rejected, and the message identifies the device by its
            // SNMP address.
            if (null == modelName || string.Empty.Equals(modelName))
            {
                throw new PACControllerException(
                    NetworkGroupErrorCode.InvalidParameter,
                    $"Invalid parameter for {snmpParams.Address}.");
            }

            // Exactly two credential entries are required; null, one entry or three entries all
            // give InvalidCredentialsToAccessNetworkGroups.
            if (credentials == null || credentials.Length != 2)
            {
                throw new PACControllerException(
                    NetworkGroupErrorCode.InvalidCredentialsToAccessNetworkGroups);
            }

            Log.LogDebug($"GetController(): modelName = {modelName}");
            // Constructor failures such as AuthenticationFailed,
            // AuthenticationSettingsNotSupported or SslDisabled propagate from here to the caller,
            // and no controller is returned in that case.
            var control = new WsdlAuthenticationSettingsController(
                snmpParams.ToHashtable(),
                modelName,
                realModelName,
                credentials,
                adaptorParamss);

            Log.LogDebug("GetController() finished");
            return control;
        }

        /// <summary>
        ///     Login into web service
        /// </summary>
        private void Login()
        {
            Log.LogDebug("Login() started");
            // Login does nothing when a token is already held; Relogin depends on Logout clearing
            // the token first so that a new one is fetched.
            if (this._userToken == null)
            {
                try
                {
                    // Login(true) returns a LoginResult whose result code decides the outcome and
                    // which carries the user token when the code is Success.
                    LoginResult loginResult = this._loginController.Login(true);

                    // Only Success stores a token. The listed failure codes, including expired
                    // password and account lockout, all map to AuthenticationFailed. Any other
                    // result code is treated as an internal error.
                    switch (loginResult.ResultCode)
                    {
                        case LoginResult.LoginResultCodeType.Success:
                            this._userToken = loginResult.UserToken;
                            break;
                        case LoginResult.LoginResultCodeType.AuthenticationError:
                        case LoginResult.LoginResultCodeType.InvalidUserIdError:
                        case LoginResult.LoginResultCodeType.InvalidPasswordOrUserError:
                        case LoginResult.LoginResultCodeType.InvalidPasswordError:
                        case LoginResult.LoginResultCodeType.PasswordExpiredError:
                        case LoginResult.LoginResultCodeType.AccountLockoutError:
                            throw new PACControllerException(NetworkGroupErrorCode.AuthenticationFailed);
                        default:
                            this._userToken = null;
                            throw new PACControllerException(NetworkGroupErrorCode.InternalError);
                    }
                }
                catch (Exception error)
                {
                    // The PACControllerExceptions thrown inside the switch are caught here too:
                    // they are logged, the token is cleared, and ConvertLoginException passes them
                    // on unchanged because ConvertException returns PACControllerException
                    // instances as they are.
                    Log.LogError($"Login() has failed. Exception details: {error}");
                    this._userToken = null;
                    // Errors that ConvertException would classify as UnknownError become
                    // AuthenticationFailed, while timeouts and connection problems keep their own
                    // codes.
                    throw ConvertLoginException(error);
                }
            }
        }

        /// <summary>
        ///     Logout into web service
        /// </summary>
        private void Logout()
        {
            Log.LogDebug("Logout() started");
            // Without a token there is no session to end on the device, and only the field reset
            // at the end runs.
            if (this._userToken != null)
            {
                try
                {
                    if (this._userToken != null)
                    {
                        // A separate AuthenticationAuthorizationService is built for each logout,
                        // with the same URL rewrite and minimum-timeout rule the constructor
                        // applies to the settings service.
                        var authenticationAuthorizationService =
                            new AuthenticationAuthorizationService();

                        authenticationAuthorizationService.Url =
                            authenticationAuthorizationService.Url.Replace("http://127.0.0.1:9090", this._soapParams.Uri);

                        authenticationAuthorizationService.Timeout = this._soapParams.SoapTimeout;

                        if (authenticationAuthorizationService.Timeout < TimeoutMinValue)
                        {
                            authenticationAuthorizationService.Timeout = TimeoutMinValue;
                        }

                        // The request carries the token being ended; the response of logout_system
                        // is not examined.
                        var logOutRequest = new logout_systemRequest();
                        logOutRequest.usertoken = this._userToken;

                        authenticationAuthorizationService.logout_system(logOutRequest);
                    }
                }
                catch (Exception error)
                {
                    // When the logout call throws, the converted exception propagates and the
                    // reset below is skipped, so _userToken keeps its current value.
                    Log.LogError($"Logout() has failed. Exception details: {error}");
                    throw ConvertLoginException(error);
                }
            }

            // Clearing the token here is what lets the next Login ask the login controller for a
            // new one.
            this._userToken = null;
        }

        /// <summary>
        ///     Update User token information
        /// </summary>
        private void Relogin()
        {
            Log.LogDebug("Relogin() started");
            // Logging out first means Login always fetches a new token instead of reusing an
            // earlier one, so each settings request runs in its own session.
            this.Logout();
            this.Login();
        }

        /// <summary>
        ///     Method convert exception from different type into type, which is known for IDC
        /// </summary>
        /// <param name="e">Exception to convert</param>
        /// <returns>Converted exception</returns>
        private Exception ConvertException(Exception e)
        {
            Log.LogDebug($"ConvertException({e}) started");

            // just log exception
            if (e.InnerException != null)
            {
                Log.LogDebug("ConvertException(): e.InnerException = {InnerException}", e.InnerException);
            }

            Log.LogDebug($"ConvertException(): Current Environment.StackTrace = {Environment.StackTrace}");

            // Exceptions that are already PACControllerException pass through unchanged, which
            // keeps codes such as SystemIsBusy or UnexpectedDeviceResponse intact when they cross
            // the catch blocks in this class.
            if (e is PACControllerException)
            {
                return e;
            }

            // The checks run from most to least specific: a WebException with Timeout status gives
            // TimeoutError before the general WebException check can map it to ConnectionProblem.
            if ((e is WebException) && ((WebException) e).Status == WebExceptionStatus.Timeout)
            {
                return new PACControllerException(NetworkGroupErrorCode.TimeoutError);
            }

            // Only one level of InnerException is examined; a timeout WebException wrapped two
            // levels deep falls through to the later checks.
            if ((e.InnerException is WebException) && ((WebException) e.InnerException).Status == WebExceptionStatus.Timeout)
            {
                return new PACControllerException(NetworkGroupErrorCode.TimeoutError); //Exception timeout
            }

            // A WebException of any other status, an IOException and a SoapClientException are all
            // reported as ConnectionProblem.
            if (e is WebException)
            {
                return new PACControllerException(NetworkGroupErrorCode.ConnectionProblem);
            }

            if (e is IOException)
            {
                return new PACControllerException(NetworkGroupErrorCode.ConnectionProblem);
            }

            if (e is SoapClientException)
            {
                return new PACControllerException(NetworkGroupErrorCode.ConnectionProblem);
            }

            // Any other exception type becomes UnknownError; ConvertLoginException turns that code
            // into AuthenticationFailed for login paths.
            return new PACControllerException(NetworkGroupErrorCode.UnknownError);
        }

        /// <summary>
        ///     Method convert exception from different type into type, which is known for IDC
        /// </summary>
        /// <param name="e">Exception to convert</param>
        /// <returns>Converted exception</returns>
        private Exception ConvertLoginException(Exception e)
        {
            Log.LogDebug($"ConvertLoginException({e}) started");
            // ConvertException returns a PACControllerException on every path, so the as-cast
            // always succeeds and ncException is never null here.
            var ncException = ConvertException(e) as PACControllerException;
            if (ncException != null &&
                ncException.ErrorCode == NetworkGroupErrorCode.UnknownError)
            {
                ncException = new PACControllerException(NetworkGroupErrorCode.AuthenticationFailed);
            }

            return ncException;
        }

        /// <summary>
        ///     This method used for initial load of content
        /// </summary>
        public bool InitialLoad()
        {
            Log.LogDebug("InitialLoad() started");
            this.Reinitialize();
            // Returns true unconditionally; a failure could only surface as an exception from
            // Reinitialize.
            return true;
        }

        /// <summary>
        /// Returns the NetworkGroup model.
        /// </summary>
        /// <returns>Security model class.</returns>
        public SecurityModel GetModel()
        {
            Log.LogDebug("GetModel() started");
            // After successful construction the model is never null, because the constructor
            // throws AuthenticationSettingsNotSupported when the lookup finds nothing.
            return this.model;
        }

        /// <summary>
        ///     This method used to reinit all parameters
        /// </summary>
        public void Reinitialize()
        {
            Log.LogDebug("Reinitialize() started");
        }

        /// <summary>
        ///     This method used to get all network security settings value in device
        /// </summary>
        /// <returns> SecurityValue </returns>
        public SecurityValue GetSettingsValue()
        {
            Log.LogDebug("GetSettingsValue() started");
            // Null is passed to the conversion below, which makes it create a fresh SecurityValue.
            SecurityValue securityValue = null;

            try
            {
                // Relogin ends any earlier session and obtains a new token; its exceptions are
                // also handled by the catch and finally below.
                this.Relogin();

                // The shared service sends whatever token was last assigned, so it has to be set
                // after Relogin and before the request.
                this._service.UserToken = this._userToken;

                get_authentication_authorization_configurationRequest request = new get_authentication_authorization_configurationRequest();
                // Only the AUTHENTICATION_AUTHORIZATION_SETTING entry type is requested, the same
                // type SetSettingsValue writes.
                request.type = AUTHENTICATION_AUTHORIZATION_SETTING_ENTRY_TYPE.AUTHENTICATION_AUTHORIZATION_SETTING;

                // Send request
                var response = this._service.get_authentication_authorization_configuration(request);
                Log.LogDebug($"GetSettingsValue(): res.result = {response.result}");
                // BUSY maps to SystemIsBusy and every other non-success result to
                // UnsupportedOperation; the catch below rethrows that exception unchanged.
                if (response.result != RESULT_CODE_TYPE.DEVICE_RSLT_SUCCESS)
                {
                    throw new PACControllerException(
                        response.result == RESULT_CODE_TYPE.DEVICE_RSLT_BUSY ? 
                            NetworkGroupErrorCode.SystemIsBusy : 
                            NetworkGroupErrorCode.UnsupportedOperation);
                }

                // Convert
                securityValue =
                    this.GetSecurityValueBy(response.information, securityValue);
            }
            catch (Exception error)
            {
                Log.LogError($"GetSettingsValue() has failed. Exception details: {error}");
                // PACControllerExceptions from the result check or from the conversion keep their
                // codes; other exceptions are classified by ConvertException.
                throw ConvertException(error);
            }
            finally
            {
                // Logout runs after success and failure alike; by C# finally semantics, an
                // exception it throws replaces any exception already propagating from the try
                // block.
                this.Logout();
            }

            // Reached only when both the request and the conversion succeeded; fields the model
            // does not expose are left null in the returned value.
            return securityValue;
        }

        /// <summary>
        ///     This method used to set all network settings value in device
        /// </summary>
        /// <param name="settingsValue">SecurityValue</param>
        /// <returns>SecuritySettings</returns>
        public List<DeviceSettingSetResult<SecurityValueSettings, DeviceSettingSetStatus>> SetSettingsValue(SecurityValue settingsValue)
        {
            Log.LogDebug("SetSettingsValue() started");
            try
            {
                // As in GetSettingsValue, a new session is opened for this one request and closed
                // in the finally block.
                this.Relogin();

                // The token must be assigned to the shared service after Relogin, since the
                // previous call's token was logged out.
                this._service.UserToken = this._userToken;

                // The request body comes from the SecurityValue overload of GetSecurityValueBy,
                // which already leaves group_authorization_setting null; the assignment below
                // repeats that reset on the built entry.
                var request = new set_authentication_authorization_configurationRequest
                              {
                                  type = AUTHENTICATION_AUTHORIZATION_SETTING_ENTRY_TYPE.AUTHENTICATION_AUTHORIZATION_SETTING,
                                  information = this.GetSecurityValueBy(settingsValue)
                              };
                // We should not set the Group Authority
                request.information.group_authorization_setting = null;
                
                // Send request
                var response = this._service.set_authentication_authorization_configuration(request);
                Log.LogDebug($"SetSettingsValue(): res.result = {response.result}");

                // Any result other than DEVICE_RSLT_SUCCESS is turned into a
                // PACControllerException before the finally block logs out.
                if (response.result != RESULT_CODE_TYPE.DEVICE_RSLT_SUCCESS)
                {
                    // Convert result code
                    NetworkGroupErrorCode errorCode;
                    // INVALID maps to InvalidParameter, BUSY to SystemIsBusy, and any other
                    // non-success code to UnexpectedDeviceResponse.
                    switch (response.result)
                    {
                        case RESULT_CODE_TYPE.DEVICE_RSLT_INVALID:
                            errorCode = NetworkGroupErrorCode.InvalidParameter;
                            break;
                        case RESULT_CODE_TYPE.DEVICE_RSLT_BUSY:
                            errorCode = NetworkGroupErrorCode.SystemIsBusy;
                            break;
                        default:
                            errorCode = NetworkGroupErrorCode.UnexpectedDeviceResponse;
                            break;
                    }

                    throw new PACControllerException(errorCode);
                }
            }
            catch (Exception error)
            {
                Log.LogError($"SetSettingsValue() has failed. Exception details: {error}");
                // The code chosen above survives ConvertException unchanged; web, IO and SOAP
                // client failures become TimeoutError or ConnectionProblem.
                throw ConvertException(error);
            }
            finally
            {
                // The session is closed whether the device accepted the settings or not.
                this.Logout();
            }

            Log.LogDebug($"SetSettingsValue() finished");
            // The result list is produced by settingsValue itself with status Success, and this
            // line is reached only after the device returned DEVICE_RSLT_SUCCESS.
            return settingsValue.GetDeviceSettingSetResult(DeviceSettingSetStatus.Success);
        }

        /// <summary>
        /// Get soap setting object by SecurityValue
        /// </summary>
        /// <param name="value">SecurityValue</param>
        /// <returns>AUTHENTICATION_AUTHORIZATION_SETTING_ENTRY</returns>
        public AUTHENTICATION_AUTHORIZATION_SETTING_ENTRY GetSecurityValueBy(SecurityValue value)
        {
            // Each optional value-type field of the SOAP entry has a companion Specified flag that
            // decides, by the XmlSerializer convention, whether the value is serialized; the
            // blocks below clear the flag and set it only when the model allows the field and the
            // SecurityValue holds a value.
            var setting = new AUTHENTICATION_AUTHORIZATION_SETTING_ENTRY();
            Log.LogDebug($"GetSecurityValueBy() started");
            #region Group authority setting
            // Group authorization is not sent from this method.
            setting.group_authorization_setting = null;
            #endregion

            #region Network user setting
            // The network user block holds the obtain flag and the LDAP and user-information
            // sub-entries; each sub-entry is built only when the model exposes at least one of its
            // fields.
            setting.network_user_property_setting = new NETWORK_USER_PROPERTY_SETTING_ENTRY();
            setting.network_user_property_setting.obtain_network_user_propertySpecified = false;
            if (this.model.AllowObtainNetworkUserProperty)
            {
                if (value.ObtainNetworkUserProperty.HasValue)
                {
                    setting.network_user_property_setting.obtain_network_user_property = ConverterUtil.Convert(value.ObtainNetworkUserProperty.Value);
                    setting.network_user_property_setting.obtain_network_user_propertySpecified = true;
                }
            }

            setting.network_user_property_setting.ldap_setting = null;
            // The LDAP sub-entry is created when the model has a server name or allows any of
            // port, search timeout, encryption or authentication type; fields the model does not
            // allow stay unset inside it.
            if (this.model.LdapServerName != null || this.model.AllowLdapPortNumber || this.model.AllowSearchTimeout ||
                this.model.AllowLdapEncryption || this.model.AllowLdapAuthenticationType)
            {
                setting.network_user_property_setting.ldap_setting = new LDAP_SETTING_ENTRY();
                setting.network_user_property_setting.ldap_setting.server_name = null;
                if (this.model.LdapServerName != null)
                {
                    // A non-null server name on the model only enables the field; the value sent
                    // is the SecurityValue's, which may itself be null.
                    setting.network_user_property_setting.ldap_setting.server_name = value.LdapServerName;
                }

                setting.network_user_property_setting.ldap_setting.port_numberSpecified = false;
                if (this.model.AllowLdapPortNumber)
                {
                    if (value.LdapPortNumber.HasValue)
                    {
                        // Port and search timeout are copied as given, without a range check here.
                        setting.network_user_property_setting.ldap_setting.port_number = value.LdapPortNumber.Value;
                        setting.network_user_property_setting.ldap_setting.port_numberSpecified = true;
                    }
                }

                setting.network_user_property_setting.ldap_setting.search_timeoutSpecified = false;
                if (this.model.AllowSearchTimeout)
                {
                    if (value.SearchTimeout.HasValue)
                    {
                        setting.network_user_property_setting.ldap_setting.search_timeout = value.SearchTimeout.Value;
                        setting.network_user_property_setting.ldap_setting.search_timeoutSpecified = true;
                    }
                }

                setting.network_user_property_setting.ldap_setting.encryptionSpecified = false;
                if (this.model.AllowLdapEncryption)
                {
                    if (value.LdapEcryption.HasValue)
                    {
                        // Encryption, LDAP authentication type and the obtain flag are converted
                        // to the SOAP enums by ConverterUtil.Convert.
                        setting.network_user_property_setting.ldap_setting.encryption = ConverterUtil.Convert(value.LdapEcryption.Value);
                        setting.network_user_property_setting.ldap_setting.encryptionSpecified = true;
                    }
                }

                setting.network_user_property_setting.ldap_setting.authentication_modeSpecified = false;
                if (this.model.AllowLdapAuthenticationType)
                {
                    if (value.LdapAuthenticationType.HasValue)
                    {
                        setting.network_user_property_setting.ldap_setting.authentication_mode = ConverterUtil.Convert(value.LdapAuthenticationType.Value);
                        setting.network_user_property_setting.ldap_setting.authentication_modeSpecified = true;
                    }
                }
            }

            setting.network_user_property_setting.acquisition_of_user_information = null;
            // User-information fields follow the same rule: a non-null name on the model enables
            // the field, and the SecurityValue supplies the text sent.
            if (this.model.Name1Name != null || 
                this.model.Name2Name != null || 
                this.model.EmailName != null)
            {
                setting.network_user_property_setting.acquisition_of_user_information = new ACQUISITION_OF_USER_INFORMATION_ENTRY();
                if (this.model.Name1Name != null)
                {
                    setting.network_user_property_setting.acquisition_of_user_information.name1 = value.Name1;
                }

                if (this.model.Name2Name != null)
                {
                    setting.network_user_property_setting.acquisition_of_user_information.name2 = value.Name2;
                }

                if (this.model.EmailName != null)
                {
                    setting.network_user_property_setting.acquisition_of_user_information.email = value.EmailAddress;
                }
            }

            // When the model allows nothing in this block, the whole network user entry is dropped
            // rather than sent empty; a model without the obtain flag, LDAP fields or name fields
            // sends no network_user_property_setting at all.
            if (!this.model.AllowObtainNetworkUserProperty &&
                setting.network_user_property_setting.acquisition_of_user_information == null &&
                setting.network_user_property_setting.ldap_setting == null)
            {
                setting.network_user_property_setting = null;
            }
            #endregion

            #region User Authentication Setting information 
            // The user authentication block is built the same way, one gated field at a time, and
            // may be dropped again at the end of the region.
            setting.user_authentication_setting = new USER_AUTHENTICATION_SETTING_ENTRY();
            setting.user_authentication_setting.permit_no_login_id_printSpecified = false;
            if (this.model.AllowPermitUnknownJob)
            {
                if (value.PermitUnknownJob.HasValue)
                {
                    // Permit/prohibit fields such as unknown-job printing, keyboard login and PIN
                    // login are converted by ConvertPermitProhibit.
                    setting.user_authentication_setting.permit_no_login_id_print = ConverterUtil.ConvertPermitProhibit(value.PermitUnknownJob.Value);
                    setting.user_authentication_setting.permit_no_login_id_printSpecified = true;
                }
            }

            setting.user_authentication_setting.keybord_loginSpecified = false;
            if (this.model.AllowKeyboardLogin)
            {
                if (value.KeyboardLogin.HasValue)
                {
                    setting.user_authentication_setting.keybord_login = ConverterUtil.ConvertPermitProhibit(value.KeyboardLogin.Value);
                    setting.user_authentication_setting.keybord_loginSpecified = true;
                }
            }

            setting.user_authentication_setting.ic_card_login_methodSpecified = false;
            if (this.model.AllowPasswordLogin)
            {
                if (value.PasswordLogin.HasValue)
                {
                    // PasswordLogin is written to the IC-card login method field through
                    // ConvertLogicMethodType; the reading overload fills PasswordLogin back from
                    // the same field.
                    setting.user_authentication_setting.ic_card_login_method = ConverterUtil.ConvertLogicMethodType(value.PasswordLogin.Value);
                    setting.user_authentication_setting.ic_card_login_methodSpecified = true;
                }
            }

            // When PIN login is allowed but PinLogin has no value, pin_loginSpecified is not
            // assigned here and keeps its initial value.
            if (this.model.AllowPinLogin)
            {
                if (value.PinLogin.HasValue)
                {
                    setting.user_authentication_setting.pin_login = ConverterUtil.ConvertPermitProhibit(value.PinLogin.Value);
                    setting.user_authentication_setting.pin_loginSpecified = true;
                }
            }
            else
            {
                setting.user_authentication_setting.pin_loginSpecified = false;
            }

            // One authentication_mode field serves both local and network authentication; it is
            // sent when either is allowed and AuthenticationType has a value.
            if (this.model.AllowLocalAuthentication || this.model.AllowNetworkAuthentication)
            {
                if (value.AuthenticationType.HasValue)
                {
                    setting.user_authentication_setting.authentication_mode = ConverterUtil.Convert(value.AuthenticationType.Value);
                    setting.user_authentication_setting.authentication_modeSpecified = true;
                }
            }
            else
            {
                setting.user_authentication_setting.authentication_modeSpecified = false;
            }

            setting.user_authentication_setting.job_authorization_modeSpecified = false;
            if (this.model.AllowLocalAuthorization)
            {
                if (value.LocalAuthorization.HasValue)
                {
                    setting.user_authentication_setting.job_authorization_mode = ConverterUtil.Convert(value.LocalAuthorization.Value);
                    setting.user_authentication_setting.job_authorization_modeSpecified = true;
                }
            }

            setting.user_authentication_setting.network_authentication_setting = null;
            // The network authentication sub-entry is built when the model exposes any of domain
            // name, server name, port number, a non-empty server-type list or the domain list.
            if (this.model.DomainName != null || 
                this.model.ServerName != null ||
                this.model.AllowPortNumber ||
                (this.model.AllowServerTypes != null && this.model.AllowServerTypes.Count > 0) ||
                this.model.AllowDomainNamesList)
            {
                NETWORK_AUTHENTICATION_SETTING_ENTRY networkSetting = new NETWORK_AUTHENTICATION_SETTING_ENTRY();
                setting.user_authentication_setting.network_authentication_setting = networkSetting;
                // When the domain list is allowed it takes precedence, and the single domain_name
                // field is not sent.
                if (this.model.AllowDomainNamesList)
                {                    
                    networkSetting.default_domain_idSpecified = false;
                    networkSetting.domain_name_list = null; // Clear container
                    // A null or empty list sends neither a domain list nor a default id.
                    if (value.DomainNamesList != null && value.DomainNamesList.Count > 0)
                    {
                        networkSetting.domain_name_list = new DOMAIN_NAME_LIST_ENTRY[value.DomainNamesList.Count];
                        for (int i = 0; i < value.DomainNamesList.Count; i++)
                        {
                            DOMAIN_NAME_LIST_ENTRY domainItem = new DOMAIN_NAME_LIST_ENTRY();
                            domainItem.domain_name = value.DomainNamesList[i];
                            networkSetting.domain_name_list[i] = domainItem;
                        }

                        if (value.DefaultDomainNameIndex.HasValue)
                        {
                            // The device numbers domains from 1 while DefaultDomainNameIndex
                            // counts from 0, so index 0 is sent as default_domain_id 1 and index 2
                            // as 3.
                            networkSetting.default_domain_id = value.DefaultDomainNameIndex.Value + 1;
                            networkSetting.default_domain_idSpecified = true;
                        }
                    }
                }
                else if (this.model.DomainName != null)
                {
                    networkSetting.domain_name = value.DomainName;
                }

                if (this.model.ServerName != null)
                {
                    // The SecurityValue's ServerName is sent as host_name; the reading overload
                    // maps host_name back to ServerName.
                    networkSetting.host_name = value.ServerName;
                }

                networkSetting.server_typeSpecified = false;
                // Server type is sent only when the model lists at least one allowed server type
                // and ServerType has a value.
                if (this.model.AllowServerTypes != null && this.model.AllowServerTypes.Count > 0)
                {
                    if (value.ServerType.HasValue)
                    {
                        networkSetting.server_type = ConverterUtil.Convert(value.ServerType.Value);
                        networkSetting.server_typeSpecified = true;
                    }
                }

                networkSetting.port_numberSpecified = false;
                if (this.model.AllowPortNumber)
                {
                    if (value.PortNumber.HasValue)
                    {
                        networkSetting.port_number = value.PortNumber.Value;
                        networkSetting.port_numberSpecified = true;
                    }
                }
            }

            // The user authentication entry is dropped when none of the six listed permissions
            // holds and no network authentication entry was built.
            if (!this.model.AllowPermitUnknownJob &&
                !this.model.AllowKeyboardLogin &&
                !this.model.AllowPasswordLogin &&
                !this.model.AllowLocalAuthentication &&
                !this.model.AllowNetworkAuthentication &&
                !this.model.AllowLocalAuthorization &&
                setting.user_authentication_setting.network_authentication_setting == null)
            {
                setting.user_authentication_setting = null;
            }
            #endregion

            #region Simple login setting
            // The simple login entry is created only when the model allows it and SimpleLogin has
            // a value; otherwise simple_login_setting is not assigned.
            if (this.model.AllowSimpleLogin)
            {
                if (value.SimpleLogin.HasValue)
                {
                    setting.simple_login_setting = new SIMPLE_LOGIN_SETTING_ENTRY();
                    setting.simple_login_setting.simple_login_modeSpecified = true;
                    setting.simple_login_setting.simple_login_mode = ConverterUtil.Convert(value.SimpleLogin.Value);
                }
            }
            #endregion

            // Return value
            return setting;
        }

        /// <summary>
        /// Get SecurityValue by soap setting object
        /// </summary>
        /// <param name="entry">AUTHENTICATION_AUTHORIZATION_SETTING_ENTRY</param>
        /// <param name="value">SecurityValue</param>
        /// <returns>SecurityValue</returns>
        public SecurityValue GetSecurityValueBy(
            AUTHENTICATION_AUTHORIZATION_SETTING_ENTRY entry, SecurityValue value)
        {
            // A caller may pass an existing SecurityValue to be filled in place, in which case
            // fields the model does not expose keep what they held; null creates a fresh object.
            if (value == null)
            {
                value = new SecurityValue();
            }
            Log.LogDebug($"GetSecurityValueBy() started");

            #region Network user setting
            // A missing network user block is accepted and leaves the related fields untouched,
            // but inside a present block each field the model allows must be present, or
            // UnexpectedDeviceResponse is thrown.
            if (entry.network_user_property_setting != null)
            {
                if (this.model.AllowObtainNetworkUserProperty)
                {
                    if (!entry.network_user_property_setting.obtain_network_user_propertySpecified)
                    {
                        throw new PACControllerException(NetworkGroupErrorCode.UnexpectedDeviceResponse);
                    }

                    value.ObtainNetworkUserProperty = ConverterUtil.Convert(entry.network_user_property_setting.obtain_network_user_property);
                }

                // The same rule applies to LDAP: a missing sub-entry is skipped, while a present
                // one must carry every field the model allows.
                if (entry.network_user_property_setting.ldap_setting != null)
                {
                    if (this.model.LdapServerName != null)
                    {
                        if (entry.network_user_property_setting.ldap_setting.server_name == null)
                        {
                            throw new PACControllerException(NetworkGroupErrorCode.UnexpectedDeviceResponse);
                        }

                        value.LdapServerName = entry.network_user_property_setting.ldap_setting.server_name;
                    }

                    if (this.model.AllowLdapPortNumber)
                    {
                        if (!entry.network_user_property_setting.ldap_setting.port_numberSpecified)
                        {
                            throw new PACControllerException(NetworkGroupErrorCode.UnexpectedDeviceResponse);
                        }

                        value.LdapPortNumber = entry.network_user_property_setting.ldap_setting.port_number;
                    }

                    if (this.model.AllowSearchTimeout)
                    {
                        if (!entry.network_user_property_setting.ldap_setting.search_timeoutSpecified)
                        {
                            throw new PACControllerException(NetworkGroupErrorCode.UnexpectedDeviceResponse);
                        }

                        value.SearchTimeout = entry.network_user_property_setting.ldap_setting.search_timeout;
                    }

                    if (this.model.AllowLdapEncryption)
                    {
                        if (!entry.network_user_property_setting.ldap_setting.encryptionSpecified)
                        {
                            throw new PACControllerException(NetworkGroupErrorCode.UnexpectedDeviceResponse);
                        }

                        value.LdapEcryption = ConverterUtil.Convert(entry.network_user_property_setting.ldap_setting.encryption);
                    }

                    if (this.model.AllowLdapAuthenticationType)
                    {
                        if (!entry.network_user_property_setting.ldap_setting.authentication_modeSpecified)
                        {
                            throw new PACControllerException(NetworkGroupErrorCode.UnexpectedDeviceResponse);
                        }

                        value.LdapAuthenticationType = ConverterUtil.Convert(
                            entry.network_user_property_setting.ldap_setting.authentication_mode);
                    }
                }

                // User-information names are required only when the device sent the sub-entry and
                // the model has the matching name; a null name then counts as an unexpected
                // response.
                if (entry.network_user_property_setting.acquisition_of_user_information != null)
                {
                    if (this.model.Name1Name != null)
                    {
                        if (entry.network_user_property_setting.acquisition_of_user_information.name1 == null)
                        {
                            throw new PACControllerException(NetworkGroupErrorCode.UnexpectedDeviceResponse);
                        }

                        value.Name1 = entry.network_user_property_setting.acquisition_of_user_information.name1;
                    }

                    if (this.model.Name2Name != null)
                    {
                        if (entry.network_user_property_setting.acquisition_of_user_information.name2 == null)
                        {
                            throw new PACControllerException(NetworkGroupErrorCode.UnexpectedDeviceResponse);
                        }

                        value.Name2 = entry.network_user_property_setting.acquisition_of_user_information.name2;
                    }

                    if (this.model.EmailName != null)
                    {
                        if (entry.network_user_property_setting.acquisition_of_user_information.email == null)
                        {
                            throw new PACControllerException(NetworkGroupErrorCode.UnexpectedDeviceResponse);
                        }

                        value.EmailAddress = entry.network_user_property_setting.acquisition_of_user_information.email;
                    }
                }
            }
            #endregion

            #region User Authentication Setting information desc
            // A missing user authentication block is accepted silently, as with the network user
            // block.
            if (entry.user_authentication_setting != null)
            {
                if (this.model.AllowPermitUnknownJob)
                {
                    if (!entry.user_authentication_setting.permit_no_login_id_printSpecified)
                    {
                        throw new PACControllerException(NetworkGroupErrorCode.UnexpectedDeviceResponse);
                    }

                    value.PermitUnknownJob = ConverterUtil.ConvertPermitProhibit(entry.user_authentication_setting.permit_no_login_id_print);
                }
                
                // IsICCardActivated starts false and becomes true when the device reports the
                // keyboard login or the IC-card login method; for example, a reply with only
                // ic_card_login_method set gives PasswordLogin and IsICCardActivated true while
                // KeyboardLogin keeps its earlier value.
                value.IsICCardActivated = false;
                if (this.model.AllowKeyboardLogin && entry.user_authentication_setting.keybord_loginSpecified)
                {
                    value.KeyboardLogin = ConverterUtil.ConvertPermitProhibit(entry.user_authentication_setting.keybord_login);
                    value.IsICCardActivated = true;
                }

                if (this.model.AllowPasswordLogin && entry.user_authentication_setting.ic_card_login_methodSpecified)
                {
                    value.PasswordLogin = ConverterUtil.ConvertLogicMethodType(entry.user_authentication_setting.ic_card_login_method);
                    value.IsICCardActivated = true;
                }

                // Keyboard, IC-card method and PIN login are optional here: when absent they raise
                // no error, unlike the other allowed fields.
                if (this.model.AllowPinLogin && entry.user_authentication_setting.pin_loginSpecified)
                {
                    value.PinLogin = ConverterUtil.ConvertPermitProhibit(entry.user_authentication_setting.pin_login);
                }

                // When either local or network authentication is allowed, authentication_mode must
                // be present, matching the single field the writing overload sends for both.
                if (this.model.AllowLocalAuthentication || this.model.AllowNetworkAuthentication)
                {
                    if (!entry.user_authentication_setting.authentication_modeSpecified)
                    {
                        throw new PACControllerException(NetworkGroupErrorCode.UnexpectedDeviceResponse);
                    }

                    value.AuthenticationType = ConverterUtil.Convert(entry.user_authentication_setting.authentication_mode);
                }

                // Local authorization is read from job_authorization_mode and is required when the
                // model allows it.
                if (this.model.AllowLocalAuthorization)
                {
                    if (!entry.user_authentication_setting.job_authorization_modeSpecified)
                    {
                        throw new PACControllerException(NetworkGroupErrorCode.UnexpectedDeviceResponse);
                    }

                    value.LocalAuthorization = ConverterUtil.Convert(entry.user_authentication_setting.job_authorization_mode);
                }

                // Get all network user properties
                NETWORK_AUTHENTICATION_SETTING_ENTRY networkSetting = entry.user_authentication_setting.network_authentication_setting;
                if (networkSetting != null)
                {
                    // With the domain list allowed, the list is rebuilt from scratch and the
                    // default is converted back from the 1-based id: id 3 with three domains gives
                    // index 2 and DomainName set to the third name, while id 3 with two domains
                    // gives index 2, which is out of range and raises UnexpectedDeviceResponse.
                    if (this.model.AllowDomainNamesList)
                    {
                        value.DomainNamesList = new List<string>();
                        if (networkSetting.domain_name_list != null)
                        {
                            foreach (var item in networkSetting.domain_name_list)
                            {
                                value.DomainNamesList.Add(item.domain_name);
                            }
                        }

                        // An unspecified id or an id of 0 means no default domain, which clears
                        // both DefaultDomainNameIndex and DomainName.
                        if (networkSetting.default_domain_idSpecified && networkSetting.default_domain_id != 0)
                        {
                            value.DefaultDomainNameIndex = networkSetting.default_domain_id - 1;

                            if (value.DefaultDomainNameIndex >= value.DomainNamesList.Count ||
                                value.DefaultDomainNameIndex < 0)
                            {
                                throw new PACControllerException(NetworkGroupErrorCode.UnexpectedDeviceResponse);
                            }

                            value.DomainName = value.DomainNamesList[value.DefaultDomainNameIndex.Value];
                        }
                        else
                        {
                            value.DefaultDomainNameIndex = null;
                            value.DomainName = null;
                        }
                    }
                    else if (this.model.DomainName != null)
                    {
                        if (networkSetting.domain_name == null)
                        {
                            throw new PACControllerException(NetworkGroupErrorCode.UnexpectedDeviceResponse);
                        }

                        // A single-domain model has its name mirrored as a one-element list with
                        // default index 0, so callers get the same list shape from both kinds of
                        // model.
                        value.DomainName = networkSetting.domain_name;
                        value.DomainNamesList = new List<string>();
                        value.DomainNamesList.Add(value.DomainName);
                        value.DefaultDomainNameIndex = 0;
                    }

                    // Server name, server type and port are each required when the model exposes
                    // them, once a network authentication entry is present.
                    if (this.model.ServerName != null)
                    {
                        if (networkSetting.host_name == null)
                        {
                            throw new PACControllerException(NetworkGroupErrorCode.UnexpectedDeviceResponse);
                        }

                        value.ServerName = networkSetting.host_name;
                    }

                    if (this.model.AllowServerTypes != null && this.model.AllowServerTypes.Count > 0)
                    {
                        if (!networkSetting.server_typeSpecified)
                        {
                            throw new PACControllerException(NetworkGroupErrorCode.UnexpectedDeviceResponse);
                        }

                        value.ServerType = ConverterUtil.Convert(networkSetting.server_type);
                    }

                    if (this.model.AllowPortNumber)
                    {
                        if (!networkSetting.port_numberSpecified)
                        {
                            throw new PACControllerException(NetworkGroupErrorCode.UnexpectedDeviceResponse);
                        }

                        value.PortNumber = networkSetting.port_number;
                    }
                }
            }
            #endregion
            
            #region Simple login setting
            // Simple login is required when allowed: both a missing entry and an unspecified mode
            // raise UnexpectedDeviceResponse, even though the other blocks accept a missing entry.
            if (this.model.AllowSimpleLogin)
            {
                if (entry.simple_login_setting == null)
                {
                    throw new PACControllerException(NetworkGroupErrorCode.UnexpectedDeviceResponse);
                }

                if (!entry.simple_login_setting.simple_login_modeSpecified)
                {
                    throw new PACControllerException(NetworkGroupErrorCode.UnexpectedDeviceResponse);
                }

                value.SimpleLogin = ConverterUtil.Convert(entry.simple_login_setting.simple_login_mode);
            }
            #endregion

            // Return value
            return value;
        }
    }
}
