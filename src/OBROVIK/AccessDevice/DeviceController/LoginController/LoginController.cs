/*
 * Decides whether the configured credentials give administrative access to a networked device, and
 * changes the command-center password. The LoginLevel-based Login overloads all end in
 * Login(LoginLevel, LoginLevel). That method raises adaptor timeouts for the call, picks a device
 * generation and dispatches to one of three routes: an HTTP page probe with FTP fallback, an SNMP
 * unlock-and-relock exchange, or a SOAP login followed by an admin check that can be backed by a
 * session cache. The credential and authentication-mode overloads write their values into the
 * shared AdaptorParams object and restore the originals in finally blocks, so every helper reads
 * credentials from that object rather than from arguments. ChangeCommandCenterPassword relies on
 * the login style and the 404 flag that its own preceding Login call leaves in fields. A separate
 * Login(bool) and Logout pair returns and releases a SOAP user token directly.
 */
namespace OBROVIK.AccessDevice.DeviceController.LoginController
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Net;
    using System.Net.Sockets;
    using System.Text;
    using System.Threading;

    using global::BRAVALIA.PasswordEncrypt;

    using OBROVIK.AccessDevice.DeviceController.Core.Adaptors;
    using OBROVIK.AccessDevice.DeviceController.Core.Adaptors.Interfaces;
    using OBROVIK.AccessDevice.DeviceController.Core.Adaptors.Snmp;
    using OBROVIK.AccessDevice.DeviceController.Core.Adaptors.Soap;
    using OBROVIK.AccessDevice.DeviceController.Core.Adaptors.Tcp;
    using OBROVIK.AccessDevice.DeviceController.Core.Security.Protection;
    using OBROVIK.AccessDevice.DeviceController.Core.Services.Soap.AuthenticationAuthorization;
    using OBROVIK.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.DeviceSettings;
    using RESULT_CODE_TYPE = OBROVIK.AccessDevice.DeviceController.Core.Services.Soap.AuthenticationAuthorization.RESULT_CODE_TYPE;
    using OBROVIK.AccessDevice.DeviceController.Session;
    using OBROVIK.Utility.Common.Log;
    using OBROVIK.Utility.Common.Security;
    using OBROVIK.AccessDevice.DeviceController.LoginController.HttpLogin;

    using Microsoft.Extensions.Logging;

    /// <summary>
    /// Instances come only from GetLoginController. Each instance keeps one AdaptorParams reference
    /// whose timeout, credential and mode fields it overwrites and then restores during a call.
    /// Overlapping calls on the same instance would therefore see each other's temporary values.
    /// </summary>
    public class LoginController : ILoginController
    {
        private static readonly ILogger<LoginController> logger = Logger.Create<LoginController>();

        /// <summary>
        /// Appended as the final byte of the SNMP credential message when local authentication is
        /// chosen; GenerateSecurityMessage shows the layout.
        /// </summary>
        private const byte LOCAL_AUTHENTICATION            = 1;
        /// <summary>
        /// One OID with three uses: it is read to test the lock state, written to unlock or relock,
        /// and probed by IsSupporAccountOID, where error status 2 marks it unsupported.
        /// </summary>
        private const string SECURITY_LOCK_OID             = "1.3.6.1.4.1.1347.42.1.2.1.1.1.2.1";
        /// <summary>
        /// An SNMP GET of the lock OID that decodes to exactly this text counts as unlocked. Any
        /// other value counts as locked, including the empty string that SendGetMessage returns
        /// after a read error.
        /// </summary>
        private const string SECURITY_UNLOCKED_MASK        = "F";
        /// <summary>
        /// Integer OID read over SNMP to learn the device's authentication setting. Its value is
        /// compared for equality with the two constants below, not tested bit by bit.
        /// </summary>
        private const string SECURITY_AUTHENTICATION_OID   = ".1.3.6.1.4.1.1347.42.23.1.8.0";
        /// <summary>
        /// Read only with GET-NEXT, by IsSecurityUnlockedAcc.
        /// </summary>
        private const string ACCOUNT_NUMBER_OID = "1.3.6.1.4.1.1347.42.1.2.1.2.1.2.1";
        /// <summary>
        /// Value 3 of the authentication OID is taken as local authentication.
        /// </summary>
        private const int SECURITY_AUTHENTICATION_LOCAL_MASK = 0x03;
        /// <summary>
        /// Value 4 is taken as authentication off. The -1 that SendGetIntMessage returns when
        /// nothing could be read is treated the same way.
        /// </summary>
        private const int SECURITY_AUTHENTICATION_OFF_MASK = 0x04;
        private const bool isUseBRAVALIA = true;
        /// <summary>
        /// Floor for the SNMP and SOAP timeouts during login. For example, a configured 10000 is
        /// raised to 30000, while 45000 stays as it is.
        /// </summary>
        private const int MinTimeOut = 30000;

        /// <summary>
        /// Derived from the AuthenticationMode string: only the exact text "DeviceSetting" gives
        /// DeviceSetting, and any other text gives LocalAuthentication. The value matters only when
        /// the device reports network authentication.
        /// </summary>
        private enum AuthenticateModeValues
        {
            LocalAuthentication = 0,
            DeviceSetting = 1,
        }

        /// <summary>
        /// NotSecure lets most paths return true without contacting the device. On SF devices,
        /// Level2 uses the SNMP accounting-code unlock instead of the command-center password.
        /// </summary>
        public enum LoginLevel
        {
            NotSecure = 0,
            Level1 = 1,
            Level2 = 2,
        }

        /// <summary>
        /// Records which mechanism the latest login attempt used. Each dispatch path sets it,
        /// DeviceLoginStyle exposes it, and ChangeCommandCenterPassword reads it to choose its
        /// error message.
        /// </summary>
        public enum LoginStyle
        {
            SF,
            WC_SNMP,
            WC_WSDL,
            ACC_CODE,
        }

        /// <summary>
        /// Shared parameter object. The Login overloads overwrite its timeouts, credentials and
        /// mode and restore them in finally blocks, so the helpers read the temporary values.
        /// </summary>
        private readonly AdaptorParams _adaptorParams;
        private readonly string _modelName;
        /// <summary>
        /// Starts as SF and is overwritten by whichever branch runs last, fallbacks included. After
        /// a fallback it names the fallback, not the first mechanism tried.
        /// </summary>
        private LoginStyle _loginStyle;
        /// <summary>
        /// Holds the old command-center password while a change form is built. The value is copied
        /// from the FTP password field, which the preceding login has just verified.
        /// </summary>
        private string _password;
        /// <summary>
        /// Generation name from DeviceController.GetDeviceGeneration. Login may replace it with
        /// "SF" when the device does not report user-list support, and the checks that follow read
        /// this field, so that replacement steers the rest of the call.
        /// </summary>
        private string _devGen;
        /// <summary>
        /// Set when an HTTP page probe fails with a 404. ChangeCommandCenterPassword clears it
        /// before its login and then uses it to report "Unexpected response" instead of a wrong old
        /// password.
        /// </summary>
        private bool _isExceptionOccurredDuringLoginViaCc = false;
        /// <summary>
        /// Null until a SOAP login path assigns a new list; FillLoginErrors then appends one entry
        /// per failed login_system result.
        /// </summary>
        private List<string> _loginErrors;

        /// <summary>
        /// Only way to create an instance, because the constructor is private.
        /// </summary>
        public static ILoginController GetLoginController(AdaptorParams adaptorParams, string modelName, string deviceID)
        {
            return new LoginController(adaptorParams, modelName, deviceID);
        }

        /// <summary>
        /// Starts with the SF login style. The model name later drives the generation lookup and
        /// every DeviceController.GetController call.
        /// </summary>
        private LoginController(AdaptorParams adaptorParams, string modelName, string deviceID)
        {
            this._adaptorParams = adaptorParams;
            this._modelName     = modelName;
            this._loginStyle    = LoginStyle.SF;
        }

        public static void Activate()
        {
        }

        /// <summary>
        /// SOAP-only login that returns the device's user token; the caller keeps it and later
        /// passes it to Logout. The method queries the authentication status (retrying during deep
        /// sleep), chooses the login type from that status, sends login_system with an encrypted
        /// password, retries on deep sleep again and maps failures to LoginResult codes. Exceptions
        /// are logged and rethrown unchanged.
        /// </summary>
        public LoginResult Login(bool ignoreLocalAuthOff = false)
        {
            logger.LogDebug($"Login({ignoreLocalAuthOff}) started");
            var resultLogin = new LoginResult();

            try
            {
                var soapClient = new AuthenticationAuthorizationService();
                // Replacing the fixed loopback prefix of the generated client's default URL with
                // the configured Uri sends requests to the device and keeps the service path that
                // follows the prefix.
                soapClient.Url = soapClient.Url.Replace("http://127.0.0.1:9090", this._adaptorParams.AdaptorSoapParams.Uri);
                soapClient.Timeout = this._adaptorParams.AdaptorSoapParams.SoapTimeout;

                // Same floor as MinTimeOut: a configured 5000 becomes 30000 for this client only,
                // and the stored parameter keeps its value.
                if (soapClient.Timeout < MinTimeOut)
                {
                    soapClient.Timeout = MinTimeOut;
                }

                login_systemRequest loginRequest = new login_systemRequest();

                get_authentication_statusRequest authStatusRequest = new get_authentication_statusRequest();

                get_authentication_statusResponse authStatusResponse = soapClient.get_authentication_status(authStatusRequest);

                // While the device reports deep sleep, up to 10 more requests are sent 5 seconds
                // apart. A sleeping device can therefore add about 50 seconds before the status is
                // judged.
                for (int i = 10; authStatusResponse.result == RESULT_CODE_TYPE.DEEP_SLEEP_NOW_ERROR && i > 0; i--)
                {
                    Thread.Sleep(TimeSpan.FromSeconds(5));

                    authStatusResponse = soapClient.get_authentication_status(authStatusRequest);
                }

                // Any remaining non-success, including deep sleep after all retries, becomes
                // InternalError with no token.
                if (authStatusResponse.result != RESULT_CODE_TYPE.SUCCESS)
                {
                    logger.LogError($"Login: Error Status Response result: {authStatusResponse.result}");
                    return new LoginResult()
                    {
                        ResultCode = LoginResult.LoginResultCodeType.InternalError,
                        UserToken = null
                    };
                }

                // Chooses the authentication type for login_system. A status outside these three
                // cases leaves authentication_method untouched by this switch.
                switch (authStatusResponse.authentication_method)
                {
                    case AUTHENTICATION_STATUS_TYPE.OFF:
                        // With authentication off no login is needed, so unless the caller
                        // insists, success is returned with an empty token object and no login
                        // request is sent. When ignoreLocalAuthOff is true, ToAuthenticationType
                        // turns OFF into local authentication.
                        if (ignoreLocalAuthOff)
                        {
                            loginRequest.authentication_method = this.ToAuthenticationType(authStatusResponse.authentication_method);
                        }
                        else
                        {
                            return new LoginResult()
                            {
                                ResultCode = LoginResult.LoginResultCodeType.Success,
                                UserToken = new USERTOKEN_ENTRY()
                            };
                        }
                        break;
                    case AUTHENTICATION_STATUS_TYPE.LOCAL_AUTHENTICATION:
                        loginRequest.authentication_method = AUTHENTICATION_TYPE.LOCAL_AUTHENTICATION;
                        break;
                    case AUTHENTICATION_STATUS_TYPE.NETWORK_AUTHENTICATION:
                        // A network-authenticated device is still logged into locally when
                        // IsLocalAuthentication is set.
                        loginRequest.authentication_method = this._adaptorParams.AdaptorLoginParams.IsLocalAuthentication ? AUTHENTICATION_TYPE.LOCAL_AUTHENTICATION : AUTHENTICATION_TYPE.NETWORK_AUTHENTICATION;
                        break;
                }

                // The Specified flag follows the XML serializer convention; without it the chosen
                // authentication_method would not be sent.
                loginRequest.authentication_methodSpecified = true;

                loginRequest.userid = this._adaptorParams.AdaptorSoapParams.User;
                // The password is encrypted together with the user id before it goes into the
                // request.
                loginRequest.password = new PasswordEncrypt().getPasswordString(this._adaptorParams.AdaptorSoapParams.User, this._adaptorParams.AdaptorSoapParams.Password);

                login_systemResponse loginResponse = soapClient.login_system(loginRequest);

                // Same deep-sleep retry budget as the status call. A login still in deep sleep
                // afterwards maps to DeepSleepNowError.
                for (int i = 10; loginResponse.result == RESULT_CODE_TYPE.DEEP_SLEEP_NOW_ERROR && i > 0; i--)
                {
                    Thread.Sleep(TimeSpan.FromSeconds(5));

                    loginResponse = soapClient.login_system(loginRequest);
                }

                if (loginResponse.result != RESULT_CODE_TYPE.SUCCESS)
                {
                    logger.LogError($"Login: Error Login Response result: {loginResponse.result}");
                    return new LoginResult()
                    {
                        ResultCode = this.MapResultCode(loginResponse.result),
                        UserToken = null
                    };
                }

                // The token stays active on the device; ending the session is left to Logout.
                resultLogin.UserToken = loginResponse.usertoken;
                resultLogin.ResultCode = LoginResult.LoginResultCodeType.Success;
            }
            catch (Exception ex)
            {
                logger.LogError(ex, $"Login: Exception caught. ignoreLocalAuthOff: {{ignoreLocalAuthOff}}", ignoreLocalAuthOff);
                throw;
            }

            return resultLogin;
        }

        /// <summary>
        /// Ends a session obtained from Login(bool). Unlike the private Logout overload, it does
        /// not check for a null token and does not catch exceptions, and it applies the 30000
        /// timeout floor.
        /// </summary>
        public void Logout(USERTOKEN_ENTRY userToken)
        {
            var soapClient = new AuthenticationAuthorizationService();
            soapClient.Url = soapClient.Url.Replace("http://127.0.0.1:9090", this._adaptorParams.AdaptorSoapParams.Uri);
            soapClient.Timeout = this._adaptorParams.AdaptorSoapParams.SoapTimeout;

            if (soapClient.Timeout < MinTimeOut)
            {
                soapClient.Timeout = MinTimeOut;
            }

            var logoutRequest = new logout_systemRequest { usertoken = userToken };
            soapClient.logout_system(logoutRequest);
        }

        /// <summary>
        /// Uses the same level for the non-SOAP and the SOAP decisions.
        /// </summary>
        public bool Login(LoginLevel loginLevel)
        {
            return this.Login(loginLevel, loginLevel);
        }

        /// <summary>
        /// Change a user account to log into MFP.
        /// </summary>
        /// <param name="loginLevel">Login level
        /// Level1 = CommandCenter
        /// Level2 = AccountManagement(User)
        /// </param>
        /// <param name="userName">A user name</param>
        /// <param name="password">A password</param>
        /// <returns>
        /// When success, return true.
        /// Otherwise, return false.
        /// </returns>
        public bool Login(LoginLevel loginLevel, string userName, string password)
        {
            // Passes the level twice. The credentials overload then puts userName and password
            // into the adaptor parameters for the length of the call.
            return this.Login(loginLevel, loginLevel, userName, password);
        }

        /// <param name="loginLevel">Specifies target objects.</param>
        /// <param name="wsdlLoginLevel">Specifies target objects form WSDL </param>
        /// <returns>When success, return true.</returns>
        public bool Login(LoginLevel loginLevel, LoginLevel wsdlLoginLevel)
        {
            // The original timeouts are saved first, so the finally block can restore them even
            // when a branch raises them further, as the FTP login does by multiplying.
            int    orgSnmpTimeout = this._adaptorParams.AdaptorSnmpParams.Timeout;
            int    orgSoapTimeout = this._adaptorParams.AdaptorSoapParams.SoapTimeout;
            int    orgFtpTimeout  = this._adaptorParams.AdaptorFtpParams.Timeout;
            int    orgTcpTimeout  = this._adaptorParams.AdaptorTcpParams.Timeout;
            try
            {
                // SNMP and SOAP get the 30000 floor; FTP and TCP get a floor of 30. For example,
                // an FTP timeout of 10 becomes 30 here, and the FTP login later multiplies it to
                // 30000.
                this._adaptorParams.AdaptorSnmpParams.Timeout = this._adaptorParams.AdaptorSnmpParams.Timeout < MinTimeOut ? MinTimeOut : this._adaptorParams.AdaptorSnmpParams.Timeout;
                this._adaptorParams.AdaptorSoapParams.SoapTimeout = this._adaptorParams.AdaptorSoapParams.SoapTimeout < MinTimeOut ? MinTimeOut : this._adaptorParams.AdaptorSoapParams.SoapTimeout;
                this._adaptorParams.AdaptorFtpParams.Timeout = this._adaptorParams.AdaptorFtpParams.Timeout < 30 ? 30 : this._adaptorParams.AdaptorFtpParams.Timeout;
                this._adaptorParams.AdaptorTcpParams.Timeout = this._adaptorParams.AdaptorTcpParams.Timeout < 30 ? 30 : this._adaptorParams.AdaptorTcpParams.Timeout;

                // The generation is looked up on every call. The string comparisons below need an
                // exact match, including case.
                _devGen = DeviceController.GetDeviceGeneration(_modelName);

                // Logging is wrapped in its own try, so a failure while reading version data for
                // the log does not stop the login.
                try
                {
                    logger.LogDebug("Login(): Started");

                    logger.LogDebug("Login(): Login level: {0}", loginLevel);
                    logger.LogDebug("Login(): WSDL Login level: {0}", wsdlLoginLevel);
                    logger.LogDebug("Login(): Model Name: {0}", this._modelName);
                    logger.LogDebug("Login(): KM-WSDL version: {0}", this._adaptorParams.AdaptorSoapParams.Version);
                    logger.LogDebug("Login(): System Firmware: {0}", this._adaptorParams.AdaptorSoapParams.VersionSystem);
                    foreach (var request in this._adaptorParams.AdaptorSoapParams.RequestVersion)
                    {
                        logger.LogDebug("LoginController.Login(): Feature: {0}, Request Firmware: {1}", request.Key, request.Value);
                    }
                }
                catch(Exception ex)
                {
                    logger.LogDebug(ex, $"Login: Exception caught on logging. LoginLevel: {{loginLevel}}; WsdlLoginLevel: {{wsdlLoginLevel}}", loginLevel, wsdlLoginLevel);
                }

                // An unknown generation is rejected without contacting the device.
                if (this._devGen.Equals("Unknown"))
                {
                    return false;
                }

                // These three generations are reported as logged in at every level without any
                // request.
                if (this._devGen.Equals("RICOH") || this._devGen.Equals("GDI") || this._devGen.Equals("GDI2"))
                {
                    return true;
                }

                // Defaults to "no", so a failed property read counts as no user-list support.
                var  supportUsers = "no";
                logger.LogDebug("LoginController.Login(): Requesting XML_USERLIST_PARAM...");
                var reqResult  = (RequestResult)((IDeviceController)DeviceController.GetController(this._modelName)).GetProperty(DeviceControllerProperty.XML_USERLIST_PARAM);
                logger.LogDebug("LoginController.Login(): reqResult.ErrorString = '{0}'", reqResult.ErrorString);
                if (!reqResult.isError())
                {
                    supportUsers = reqResult.StringValue;
                }

                logger.LogDebug("LoginController.Login(): supportUsers = {0}", supportUsers);

                // The comparison ignores case. Without user-list support every generation except
                // WC3 is relabelled SF. For example, a GDI3 device answering "no" takes the SF
                // command-center path, not the GDI3 branch below.
                var isSupportUsers = supportUsers.ToLower() == "yes";
                if (!isSupportUsers && this._devGen != "WC3")
                {
                    this._devGen = "SF";
                }

                bool loginResult = false;
                // SF path: NotSecure needs no login. Otherwise the command-center password is
                // tried, or the accounting code for Level2.
                if (this._devGen.Equals("SF"))
                {
                    logger.LogDebug("LoginController.Login(): Login SF");
                    if (loginLevel == LoginLevel.NotSecure)
                    {
                        return true;
                    }
                    this._loginStyle = LoginStyle.SF;
                    loginResult = this.LoginByCommandCenterPassword(loginLevel);
                }
                else if (this._devGen.Contains("WC"))
                {

                    // Generations other than WC3 without user support were already relabelled SF,
                    // so only WC3 reaches this branch, and it goes through the HTTP strategy.
                    if (!isSupportUsers)
                    {
                        loginResult = this.LoginByCommandCenterPasswordHttpWc3();
                    }
                    else
                    {
                        // User-capable WC generations choose between SOAP, SNMP and the
                        // command-center password in LoginByUsers. NotSecure is not
                        // short-circuited here; LoginByUsers handles it.
                        loginResult = this.LoginByUsers(loginLevel, wsdlLoginLevel);
                    }
                }
                else if(_devGen.Contains("GDI3"))
                {
                    if (loginLevel == LoginLevel.NotSecure)
                    {
                        return true;
                    }

                    logger.LogDebug("LoginController.Login(): Login WC or GDI3");
                    // GDI3 always logs in at Level2 once the level is not NotSecure. The SOAP
                    // level is passed on unchanged.
                    loginLevel  = LoginLevel.Level2;
                    loginResult = this.LoginByUsers(loginLevel, wsdlLoginLevel);
                }
                // A generation that matches none of the branches returns false.
                return loginResult;
            }
            catch(Exception ex)
            {
                logger.LogDebug(ex, $"Login: Exception caught. LoginLevel: {{loginLevel}}; WsdlLoginLevel: {{wsdlLoginLevel}}", loginLevel, wsdlLoginLevel);
                // Connection, device-controller and HTTPS SOAP failures propagate, so callers can
                // tell them apart from a rejected login. Any other exception reads as a failed
                // login.
                if(ex is DeviceControllerTimeoutException || ex is DeviceControllerException || ex is HTTPSSoapClientException)
                {
                    throw;
                }
                return false;
            }
            finally
            {
                // Restoring here undoes both the floors above and any change made during the call,
                // so callers never keep the raised timeouts.
                this._adaptorParams.AdaptorSnmpParams.Timeout = orgSnmpTimeout;
                this._adaptorParams.AdaptorSoapParams.SoapTimeout = orgSoapTimeout;
                this._adaptorParams.AdaptorFtpParams.Timeout = orgFtpTimeout;
                this._adaptorParams.AdaptorTcpParams.Timeout = orgTcpTimeout;
            }
        }

        /// <summary>
        /// Change a user account to log into MFP.
        /// </summary>
        /// <param name="loginLevel">Specifies target objects.</param>
        /// <param name="wsdlLoginLevel">Specifies target objects form WSDL </param>
        /// <param name="userName">A user name</param>
        /// <param name="password">A password</param>
        /// <returns>
        /// When success, return true.
        /// Otherwise, return false.
        /// </returns>
        public bool Login(LoginLevel loginLevel, LoginLevel wsdlLoginLevel, string userName, string password)
        {
            // Every credential slot is overwritten because each route reads a different one: FTP
            // for the HTTP and FTP probes, SOAP for login_system, and user access for SNMP. The
            // command-center fields are set as well, and the password also serves as the
            // accounting administration code.
            string orgUserFtp            = this._adaptorParams.AdaptorFtpParams.User;
            string orgPassFtp            = this._adaptorParams.AdaptorFtpParams.Pass;

            string orgUserSoap           = this._adaptorParams.AdaptorSoapParams.User;
            string orgPasswordSoap       = this._adaptorParams.AdaptorSoapParams.Password;

            string orgUserUserAccess     = this._adaptorParams.AdaptorLoginParams.UserAccessLogin;
            string orgPasswordUserAccess = this._adaptorParams.AdaptorLoginParams.UserAccessPassword;

            string orgUserCommandCenter     = this._adaptorParams.AdaptorLoginParams.CommandCenterLogin;
            string orgPasswordCommandCenter = this._adaptorParams.AdaptorLoginParams.CommandCenterPassword;

            string orgAccounAdministrationCode = this._adaptorParams.AdaptorLoginParams.AccountAdministrationCode;

            this._adaptorParams.AdaptorFtpParams.User            = userName;
            this._adaptorParams.AdaptorFtpParams.Pass            = password;

            this._adaptorParams.AdaptorSoapParams.User           = userName;
            this._adaptorParams.AdaptorSoapParams.Password       = password;

            this._adaptorParams.AdaptorLoginParams.UserAccessLogin   = userName;
            this._adaptorParams.AdaptorLoginParams.UserAccessPassword = password;
            this._adaptorParams.AdaptorLoginParams.CommandCenterLogin      = userName;
            this._adaptorParams.AdaptorLoginParams.CommandCenterPassword = password;
            this._adaptorParams.AdaptorLoginParams.AccountAdministrationCode = password;

            try
            {
                // The finally block restores the saved values even when Login throws, so the given
                // credentials never outlive this call.
                return this.Login(loginLevel, wsdlLoginLevel);
            }
            finally
            {
                this._adaptorParams.AdaptorFtpParams.User = orgUserFtp;
                this._adaptorParams.AdaptorFtpParams.Pass = orgPassFtp;

                this._adaptorParams.AdaptorSoapParams.User = orgUserSoap;
                this._adaptorParams.AdaptorSoapParams.Password = orgPasswordSoap;

                this._adaptorParams.AdaptorLoginParams.UserAccessLogin = orgUserUserAccess;
                this._adaptorParams.AdaptorLoginParams.UserAccessPassword = orgPasswordUserAccess;
                this._adaptorParams.AdaptorLoginParams.CommandCenterLogin = orgUserCommandCenter;
                this._adaptorParams.AdaptorLoginParams.CommandCenterPassword = orgPasswordCommandCenter;
                this._adaptorParams.AdaptorLoginParams.AccountAdministrationCode = orgAccounAdministrationCode;
            }
        }

        /// <summary>
        /// Temporarily sets the mode text that the SNMP and SOAP paths read when the device reports
        /// network authentication, then restores the previous mode.
        /// </summary>
        public bool Login(LoginLevel loginLevel, bool useLocalAuthentication)
        {
            var  orgLoginMode = this._adaptorParams.AdaptorLoginParams.AuthenticationMode;
            this._adaptorParams.AdaptorLoginParams.AuthenticationMode = useLocalAuthentication ? "LocalAuthentication" : "DeviceSetting";
            try
            {
                return this.Login(loginLevel);
            }
            finally
            {
                this._adaptorParams.AdaptorLoginParams.AuthenticationMode = orgLoginMode;
            }
        }

        /// <summary>
        /// Same mode override as the other overloads, placed around the credentials overload.
        /// </summary>
        public bool Login(LoginLevel loginLevel, string userName, string password, bool useLocalAuthentication)
        {
            var orgLoginMode = this._adaptorParams.AdaptorLoginParams.AuthenticationMode;
            this._adaptorParams.AdaptorLoginParams.AuthenticationMode = useLocalAuthentication ? "LocalAuthentication" : "DeviceSetting";
            try
            {
                return this.Login(loginLevel, userName, password);
            }
            finally
            {
                this._adaptorParams.AdaptorLoginParams.AuthenticationMode = orgLoginMode;
            }
        }

        /// <summary>
        /// Same mode override, placed around the two-level overload.
        /// </summary>
        public bool Login(LoginLevel loginLevel, LoginLevel wsdlLoginLevel, bool useLocalAuthentication)
        {
            var orgLoginMode = this._adaptorParams.AdaptorLoginParams.AuthenticationMode;
            this._adaptorParams.AdaptorLoginParams.AuthenticationMode = useLocalAuthentication ? "LocalAuthentication" : "DeviceSetting";
            try
            {
                return this.Login(loginLevel, wsdlLoginLevel);
            }
            finally
            {
                this._adaptorParams.AdaptorLoginParams.AuthenticationMode = orgLoginMode;
            }
        }

        /// <summary>
        /// Same mode override, placed around the two-level credentials overload.
        /// </summary>
        public bool Login(LoginLevel loginLevel, LoginLevel wsdlLoginLevel, string userName, string password, bool useLocalAuthentication)
        {
            var orgLoginMode = this._adaptorParams.AdaptorLoginParams.AuthenticationMode;
            this._adaptorParams.AdaptorLoginParams.AuthenticationMode = useLocalAuthentication ? "LocalAuthentication" : "DeviceSetting";
            try
            {
                return this.Login(loginLevel, wsdlLoginLevel, userName, password);
            }
            finally
            {
                this._adaptorParams.AdaptorLoginParams.AuthenticationMode = orgLoginMode;
            }
        }

        /// <summary>
        /// Changes the command-center password in three stages. Devices whose only HTTP URL entry
        /// is "[MISSING]" are rejected, "IB-23" network cards go to a separate form flow, and
        /// everything else confirms the old password with a Level1 login before the change form is
        /// posted. Failures arrive as exceptions whose type or exact message ("Authentication
        /// error", "The old command center password is incorrect", "Unexpected response") carries
        /// the reason. The catch blocks below compare those strings, so they must stay identical.
        /// </summary>
        public void ChangeCommandCenterPassword(string newPassword, string nicFirmwareVersion)
        {
            logger.LogDebug("LoginController.ChangeCommandCenterPassword(): Started");

            if (this.IsCCPasswordNotSupported())
            {
                throw new Exception("Command Center password is not supported");
            }

            logger.LogDebug("LoginController.ChangeCommandCenterPassword(): newPassword: {0}", LogProtector.Protect(newPassword));
            logger.LogDebug("LoginController.ChangeCommandCenterPassword(): nicFirmwareVersion: {0}", nicFirmwareVersion);

            // Null firmware text skips the IB-23 route and uses the standard form.
            if (nicFirmwareVersion != null && nicFirmwareVersion.Contains("IB-23"))
            {
                logger.LogDebug("LoginController.ChangeCommandCenterPassword(): nicFirmwareVersion contains IB-23");
                this.ChangeCommandCenterPasswordIB23(newPassword);
                return;
            }

            try
            {
                // Cleared before Login, so a 404 flag left by an earlier call cannot turn a wrong
                // password into "Unexpected response".
                this._isExceptionOccurredDuringLoginViaCc = false;
                if (!this.Login(LoginLevel.Level1))
                {
                    // If the login ran the command-center route, a 404 during the page probe
                    // counts as an unexpected response; otherwise the old password (read from the
                    // FTP password field) is reported as wrong. Other login styles report a
                    // generic authentication error.
                    if ( _loginStyle == LoginStyle.SF)
                    {
                        if (this._isExceptionOccurredDuringLoginViaCc)
                        {
                            logger.LogError($"LoginController.ChangeCommandCenterPassword(): Login failed: Unexpected response.");
                            throw new Exception("Unexpected response");
                        }
                        logger.LogWarning($"ChangeCommandCenterPassword(): Login failed: The old command center password is incorrect");
                        throw new Exception("The old command center password is incorrect");
                    }
                    else
                    {
                        logger.LogWarning($"ChangeCommandCenterPassword(): Login failed: Authentication error");
                        throw new Exception("Authentication error");
                    }
                }
            }
            catch (Exception ex)
            {
                logger.LogError("LoginController.ChangeCommandCenterPassword(): Exception caught:", ex);
                // A timeout is thrown again as a new timeout exception with a fixed message. Other
                // exceptions, including the ones just thrown above, pass through.
                if (ex is DeviceControllerTimeoutException)
                {
                    throw new DeviceControllerTimeoutException("Could not connect to device");
                }
                throw ex;
            }

            var isUseSSL = this._adaptorParams.AdaptorSoapParams.IsUseSSL;
            this._password = this._adaptorParams.AdaptorFtpParams.Pass;

            HttpWebResponse httpResponse = null;
            try
            {
                // Only this first value is logged; the request goes to set.cgi, which is assigned
                // below.
                string url = "/basic/SecAcct.htm";
                try
                {
                    logger.LogDebug("LoginController.ChangeCommandCenterPassword(): url = {0}", url);

                    // Queried before the request is built because it decides which credentials go
                    // with the POST. It may throw a timeout or "Unexpected response", which the
                    // catches below map.
                    var authTypeStatus = this.GetAuthenticationType();

                    var protocol = isUseSSL ? "https://" : "http://";
                    var port     = isUseSSL ? ":443" : ":80";

                    url = "/basic/set.cgi";
                    HttpWebRequest httpWebRequest;

                    IPAddress clientIPAddr;
                    // An IPv6 literal is wrapped in brackets before the port, and any zone suffix
                    // such as %4 is removed. Host names and IPv4 addresses are used as given.
                    if( IPAddress.TryParse(this._adaptorParams.AdaptorSoapParams.Address, out clientIPAddr)
                        && clientIPAddr.AddressFamily == AddressFamily.InterNetworkV6)
                    {
                        httpWebRequest = (HttpWebRequest)(WebRequest.Create((new Uri(protocol + "[" + this._adaptorParams.AdaptorSoapParams.Address.Replace("%" + clientIPAddr.ScopeId, "") + "]" + port)) + url));
                    }
                    else
                    {
                        httpWebRequest = (HttpWebRequest)(WebRequest.Create(new Uri(protocol + this._adaptorParams.AdaptorSoapParams.Address + port + url)));
                    }
                    // No proxy is used, so the request goes straight to the device.
                    httpWebRequest.Proxy = null;

                    _devGen = DeviceController.GetDeviceGeneration(_modelName);
                    // WC3 sends the form without HTTP credentials. Other generations use the FTP
                    // credentials when authentication is off and the user-access login otherwise.
                    if("WC3" !=  _devGen )
                    {
                        if (authTypeStatus == AUTHENTICATION_STATUS_TYPE.OFF)
                        {
                            httpWebRequest.Credentials = new NetworkCredential(this._adaptorParams.AdaptorFtpParams.User, this._adaptorParams.AdaptorFtpParams.Pass);
                        }
                        else
                        {
                            httpWebRequest.Credentials = new NetworkCredential(this._adaptorParams.AdaptorLoginParams.UserAccessLogin, this._adaptorParams.AdaptorLoginParams.UserAccessPassword);
                        }
                    }
 
                    httpWebRequest.Method        = "POST";
                    httpWebRequest.ContentType   = "application/x-www-form-urlencoded";

                    // WC3 names BasicApply_2 as the success page and other generations name
                    // BasicApply. For WC3, the check below looks for either page name in the
                    // response ETAG header.
                    string postData = "okhtmfile=%2Fbasic%2FBasicApply_2.htm&failhtmfile=%2Fbasic%2FBasicError.htm&func=setAccount&arg01=";
                    if("WC3" !=  _devGen )
                    {
                        postData = "okhtmfile=%2Fbasic%2FBasicApply.htm&failhtmfile=%2Fbasic%2FBasicError.htm&func=setAccount&arg01=";
                    }

                    // Fields: the old password, then the new password twice as value and
                    // confirmation, each URL-encoded.
                    postData += (WebUtility.UrlEncode(_password) + "&arg02=" + WebUtility.UrlEncode(newPassword) + "&arg03=" + WebUtility.UrlEncode(newPassword) + "&submit001=Submit");

                    byte[] data = new UTF8Encoding().GetBytes(postData);
                    // The Begin/End pairs are used synchronously: the body is written, then the
                    // call blocks until the response arrives.
                    httpWebRequest.EndGetRequestStream(httpWebRequest.BeginGetRequestStream(null, null)).Write(data, 0, data.Length);
                    httpResponse = (HttpWebResponse)httpWebRequest.EndGetResponse(httpWebRequest.BeginGetResponse(null, null));

                    var result = string.Empty;
                    // For other generations, the response is read into a 64 KiB buffer and decoded
                    // as UTF-8. A reply that links back to the account page means the old password
                    // was rejected.
                    if (_devGen != "WC3")
                    {
                        var responseStream = httpResponse.GetResponseStream();

                        byte[] readBuff = new byte[64 * 1024];
                        responseStream.Read(readBuff, 0, 64*1024);
                        result = Encoding.UTF8.GetString(readBuff);
                    }

                    // WC3 success is judged only by the ETAG header naming one of the apply pages.
                    // If the header is absent, the Contains call throws and the result ends up as
                    // "Unexpected response".
                    if (_devGen == "WC3")
                    {
                        var etag = httpResponse.Headers["ETAG"];
                        if (!etag.Contains("/basic/BasicApply_2.htm") && !etag.Contains("/basic/BasicApply.htm"))
                        {
                            throw new Exception("The old command center password is incorrect");
                        }
                    }
                    else if (result.Contains("../basic/SecAcct.htm"))
                    {
                            throw new Exception("The old command center password is incorrect");
                    }

                    httpResponse.Dispose();
                }
                catch (Exception ex)
                {
                    logger.LogError("LoginController.ChangeCommandCenterPassword(): Exception caught: {0}", ex);
                    // Connection-type failures and 404 become DeviceControllerTimeoutException,
                    // and 401 means the device refused the old password. The status comes from the
                    // WebException, while 401 and 404 are found in the message text.
                    if (ex is WebException)
                    {
                        if (((WebException)ex).Status == WebExceptionStatus.Timeout || ((WebException)ex).Status == WebExceptionStatus.ConnectFailure || ((WebException)ex).Status == WebExceptionStatus.ProxyNameResolutionFailure)
                        {
                            throw new DeviceControllerTimeoutException("Could not connect to device");
                        }
                        else if (((WebException)ex).Status == WebExceptionStatus.ProtocolError)
                        {
                            if (ex.Message.Contains("401"))
                            {
                                throw new Exception("The old command center password is incorrect");
                            }
                            else if (ex.Message.Contains("404"))
                            {
                                throw new DeviceControllerTimeoutException("Could not connect to device");
                            }
                        }
                    }
                    // The two known failure messages pass through; every other exception becomes
                    // "Unexpected response".
                    if ( ex.Message == "Authentication error" || ex.Message == "The old command center password is incorrect")
                    {
                        throw ex;
                    }
                    throw new Exception("Unexpected response");
                }
                finally
                {
                    if (httpResponse != null)
                    {
                        httpResponse.Dispose();
                    }
                }
            }
            catch (Exception ex)
            {
                // Repeats the mapping so exceptions from the inner catch keep their meaning:
                // timeouts are wrapped again, the two known messages are kept, and the rest become
                // "Unexpected response".
                logger.LogError("LoginController.ChangeCommandCenterPassword(): Exception caught: {0}", ex);
                if (ex is DeviceControllerTimeoutException)
                {
                    throw new DeviceControllerTimeoutException("Could not connect to device");
                }
                if (ex.Message == "Authentication error" || ex.Message == "The old command center password is incorrect")
                {
                    throw ex;
                }
                throw new Exception("Unexpected response");
            }

            logger.LogDebug("LoginController.ChangeCommandCenterPassword(): Finished. Command center password was changed.");
        }

        /// <summary>
        /// True only when the HTTP URL list has exactly one entry equal to "[MISSING]". A null list
        /// or a list with several entries counts as supported.
        /// </summary>
        public bool IsCCPasswordNotSupported()
        {
            string[] urls = this.GetAllHttpUrls();
            return ((urls != null) && (urls.Length == 1) && (urls[0] == "[MISSING]"));
        }

        /// <summary>
        /// Reflects the last branch taken, including fallbacks inside LoginByUsers, LoginBySNMP and
        /// the SOAP login.
        /// </summary>
        public LoginStyle DeviceLoginStyle
        {
            get
            {
                return this._loginStyle;
            }
        }

        /// <summary>
        /// Null until a SOAP login path runs. After that it holds one entry for each failed
        /// login_system result of the latest such path.
        /// </summary>
        public List<string> LoginErrors
        {
            get
            {
                return _loginErrors;
            }
            private set
            {
                _loginErrors = value;
            }
        }

        /// <summary>
        /// Called only after a failed login, so SUCCESS never reaches it. Any code not listed,
        /// including codes added later, becomes InternalError.
        /// </summary>
        private LoginResult.LoginResultCodeType MapResultCode(RESULT_CODE_TYPE codeType)
        {
            switch (codeType)
            {
                case RESULT_CODE_TYPE.INVALID_PASSWORD_ERROR:
                    return LoginResult.LoginResultCodeType.InvalidPasswordError;
                case RESULT_CODE_TYPE.INVALID_PASSWORD_OR_USERID_ERROR:
                    return LoginResult.LoginResultCodeType.InvalidPasswordOrUserError;
                case RESULT_CODE_TYPE.INVALID_USERID_ERROR:
                    return LoginResult.LoginResultCodeType.InvalidUserIdError;
                case RESULT_CODE_TYPE.PASSWORD_POLICY_ERROR:
                    return LoginResult.LoginResultCodeType.PasswordPolicyError;
                case RESULT_CODE_TYPE.ACCOUNT_LOCKOUT_ERROR:
                    return LoginResult.LoginResultCodeType.AccountLockoutError;
                case RESULT_CODE_TYPE.DEEP_SLEEP_NOW_ERROR:
                    return LoginResult.LoginResultCodeType.DeepSleepNowError;
                case RESULT_CODE_TYPE.DOMAIN_NAME_ERROR:
                    return LoginResult.LoginResultCodeType.DomainNameError;
                case RESULT_CODE_TYPE.PASSWORD_EXPIRED_ERROR:
                    return LoginResult.LoginResultCodeType.PasswordExpiredError;
                case RESULT_CODE_TYPE.OUT_OF_LOGIN_SESSION_ERROR:
                    return LoginResult.LoginResultCodeType.OutOfLoginSessionError;
                case RESULT_CODE_TYPE.NOT_SUPPORTED_ERROR:
                    return LoginResult.LoginResultCodeType.NotSupportedError;
                case RESULT_CODE_TYPE.KERBEROS_SKEW_ERROR:
                    return LoginResult.LoginResultCodeType.KerberosSkewError;
                case RESULT_CODE_TYPE.INVALID_TOKEN_ERROR:
                    return LoginResult.LoginResultCodeType.InvalidTokenError;
                case RESULT_CODE_TYPE.INVALID_AUTHENTICATION_TYPE_ERROR:
                    return LoginResult.LoginResultCodeType.InvalidAuthenticationTypeError;
                default:
                    return LoginResult.LoginResultCodeType.InternalError;
            }
        }

        public bool CheckValidationResult(object sender, System.Security.Cryptography.X509Certificates.X509Certificate certificate,
            System.Security.Cryptography.X509Certificates.X509Chain chain,
            System.Net.Security.SslPolicyErrors errors)
        {
            return true;
        }
        /// <summary>
        /// Level2 switches to the accounting administration code over SNMP. Other levels probe over
        /// HTTP: WC3 uses its strategy, and everything else uses the URL probe with FTP fallback.
        /// </summary>
        private bool LoginByCommandCenterPassword(LoginLevel loginLevel)
        {
            if (loginLevel == LoginLevel.Level2)
            {
                this._loginStyle = LoginStyle.ACC_CODE;
                return this.LoginByAccountingAdministratorCode();
            }
            bool loginResult;
            if (this._devGen.Equals("WC3"))
            {
                loginResult = this.LoginByCommandCenterPasswordHttpWc3();
            }
            else
            {
                loginResult = this.LoginByCommandCenterPasswordHttp(this._adaptorParams.AdaptorSoapParams.IsUseSSL);
            }
            return loginResult;
        }

        /// <summary>
        /// Passes WC3 login to HttpAuthentificationStrategy, together with whether the
        /// command-center password is unsupported and the shared parameters.
        /// </summary>
        private bool LoginByCommandCenterPasswordHttpWc3()
        {
            return HttpAuthentificationStrategy.Authenticate(
               IsCCPasswordNotSupported(),
               _adaptorParams);
        }

        /// <summary>
        /// Sends a GET with the FTP credentials to each listed HTTP page; the first page that
        /// answers without an error proves the password. A 404 sets the flag and moves on to the
        /// next page. Other web failures end the attempt, as a timeout exception for connection
        /// failures and as false otherwise. When no page succeeds, or there is no list, the FTP
        /// login decides.
        /// </summary>
        private bool LoginByCommandCenterPasswordHttp(bool useSSL)
        {
            HttpWebResponse httpResponse = null;

            try
            {
                string[] urls = this.GetAllHttpUrls();
                if (urls == null)
                {
                    logger.LogDebug("LoginController.LoginByCommandCenterPasswordHttp(): urls is null. Login by ftp.");
                    return this.LoginByCommandCenterPasswordFTP();
                }

                // Example: with the list "[MISSING]", "/a", "/b" and /a returning 404, the loop
                // skips the marker, flags /a and then succeeds or fails on /b. FTP is tried only
                // if /b also fails with a 404 or with a non-web exception.
                foreach (var url in urls)
                {
                    if (url != "[MISSING]")
                    {
                        try
                        {
                            logger.LogDebug("LoginController.LoginByCommandCenterPasswordHttp(): url = {0}", url);

                            var protocol = useSSL ? "https://" : "http://";
                            var port     = useSSL ? ":443" : ":80";

                            HttpWebRequest httpWebRequest;
                            IPAddress clientIPAddr;
                            if (IPAddress.TryParse(this._adaptorParams.AdaptorSoapParams.Address, out clientIPAddr) && clientIPAddr.AddressFamily == AddressFamily.InterNetworkV6)
                            {
                                httpWebRequest = (HttpWebRequest)(WebRequest.Create((new Uri(protocol + "[" + this._adaptorParams.AdaptorSoapParams.Address.Replace("%" + clientIPAddr.ScopeId, "") + "]" + port)) + url));
                            }
                            else
                            {
                                httpWebRequest = (HttpWebRequest)(WebRequest.Create(new Uri(protocol + this._adaptorParams.AdaptorSoapParams.Address + port + url)));
                            }
                            httpWebRequest.Proxy = null;

                            httpWebRequest.Credentials = new NetworkCredential(this._adaptorParams.AdaptorFtpParams.User, this._adaptorParams.AdaptorFtpParams.Pass);
                            httpWebRequest.Method      = "GET";

                            httpResponse = (HttpWebResponse)httpWebRequest.EndGetResponse(httpWebRequest.BeginGetResponse(null, null));
                            httpResponse.Dispose();

                            return true;
                        }
                        catch (Exception ex)
                        {
                            logger.LogError($"LoginByCommandCenterPasswordHttp() has  failed. Exception: {ex}");
                            // Any exception whose message mentions 404 sets the flag. For non-web
                            // exceptions the loop then continues to the next URL.
                            if (ex.Message.Contains("404"))
                            {
                                this._isExceptionOccurredDuringLoginViaCc = true;
                            }
                            if (ex is WebException)
                            {
                                logger.LogError("LoginController.LoginByCommandCenterPasswordHttp(): WebException.Status = {0}", ((WebException)ex).Status);
                                if (((WebException)ex).Status == WebExceptionStatus.ProtocolError && ex.Message.Contains("404"))
                                {
                                    this._isExceptionOccurredDuringLoginViaCc = true;
                                }
                                else
                                {
                                    // Connection failures become a timeout exception, which the
                                    // outer catch rethrows. Other web errors, such as 401, mean
                                    // the password was rejected.
                                    if (((WebException)ex).Status == WebExceptionStatus.Timeout || ((WebException)ex).Status == WebExceptionStatus.ConnectFailure || ((WebException)ex).Status == WebExceptionStatus.ProxyNameResolutionFailure)
                                    {
                                        throw new DeviceControllerTimeoutException("Timeout was expired.");
                                    }
                                    return false;
                                }
                            }
                        }
                        finally
                        {
                            if (httpResponse != null)
                            {
                                httpResponse.Dispose();
                            }
                        }
                    }
                }

                // Reached when every entry was the marker or failed with a 404 or a non-web
                // exception.
                return this.LoginByCommandCenterPasswordFTP();
            }

            catch (Exception ex)
            {
                logger.LogError($"LoginByCommandCenterPasswordHttp() has  failed. Exception: {ex}");
                if (ex is DeviceControllerTimeoutException)
                {
                    throw ex;
                }
                return false;
            }
        }

        /// <summary>
        /// Connects over FTP with the shared FTP parameters; a successful connection counts as a
        /// valid password.
        /// </summary>
        private bool LoginByCommandCenterPasswordFTP()
        {
            logger.LogDebug("LoginController.LoginByCommandCenterPasswordFTP(): Started");

            var ftpAdap = AdaptorFactory.Instance.GetFtpAdaptor();

            // Values below 1000 are multiplied by 1000, so 30 becomes 30000. The change stays on
            // the shared parameters until the calling Login's finally block restores it.
            if (this._adaptorParams.AdaptorFtpParams.Timeout < 1000)
            {
                this._adaptorParams.AdaptorFtpParams.Timeout = this._adaptorParams.AdaptorFtpParams.Timeout * 1000;
            }

            logger.LogDebug("LoginController.LoginByCommandCenterPasswordFTP(): Trying to connect...");
            var result = ftpAdap.TryConnect(this._adaptorParams.AdaptorFtpParams);
            logger.LogDebug("LoginController.LoginByCommandCenterPasswordFTP(): TryConnect() finished. Result = {0}", result);

            logger.LogDebug("LoginController.LoginByCommandCenterPasswordFTP(): Finished. Returning {0}", result);
            return result;
        }

        /// <summary>
        /// Chooses the mechanism for user-capable devices. SOAP is used when it is enabled and the
        /// NetworkSettings feature version qualifies, and then only wsdlLoginLevel counts.
        /// Otherwise loginLevel decides: SNMP when the lock OID is supported, and the
        /// command-center password at Level1 as the last resort.
        /// </summary>
        private bool LoginByUsers(LoginLevel loginLevel, LoginLevel wsdlLoginLevel)
        {
            if (this._adaptorParams.AdaptorSoapParams.IsUseSoap && this._adaptorParams.AdaptorSoapParams.CheckSystemVersion(SoapParams.FeatureList.NetworkSettings) == true)
            {
                if (wsdlLoginLevel == LoginLevel.NotSecure)
                {
                    return true;
                }

                logger.LogDebug("LoginController.LoginByUsers(): Login By wsdl");
                this._loginStyle = LoginStyle.WC_WSDL;
                return this.LoginByBRAVALIA(wsdlLoginLevel);
            }

            if (loginLevel == LoginLevel.NotSecure)
            {
                return true;
            }

            if (this.IsSupporAccountOID())
            {
                logger.LogDebug("LoginController.LoginByUsers(): Login By snmp");
                this._loginStyle = LoginStyle.WC_SNMP;
                return this.LoginBySNMP(loginLevel);
            }
            else
            {
                logger.LogDebug("LoginController.LoginByUsers(): Login By CommandCenter");
                this._loginStyle = LoginStyle.SF;
                return this.LoginByCommandCenterPassword(LoginLevel.Level1);
            }
        }

        /// <summary>
        /// Checks whether the configured SOAP user can act as administrator, with no session cache
        /// and no timeout floor. It returns LoginNotRequired when SOAP or the needed feature is
        /// missing or device authentication is off, Success when the admin check passes, and Failed
        /// otherwise.
        /// </summary>
        public DirectLoginResult LoginDirect()
        {
            // Check required condition

            // #1.Check SOAP API is not supported
            if (!this._adaptorParams.AdaptorSoapParams.IsUseSoap)
            {
                return DirectLoginResult.LoginNotRequired;
            }

            // #2.Check NetworkSettings feature version     
            if (!this._adaptorParams.AdaptorSoapParams.CheckSystemVersion(SoapParams.FeatureList.NetworkSettings)) 
            {
                return DirectLoginResult.LoginNotRequired;
            }

    bool isAuthenticationOff        = false;
            // Any mode text other than "DeviceSetting" means local authentication.
            LoginController.AuthenticateModeValues authMode      = this._adaptorParams.AdaptorLoginParams.AuthenticationMode.Equals("DeviceSetting") ? AuthenticateModeValues.DeviceSetting : AuthenticateModeValues.LocalAuthentication;
            var             authenticationType              = AUTHENTICATION_TYPE.LOCAL_AUTHENTICATION;
            var             authenticationAuthorizationService = new AuthenticationAuthorizationService();

            authenticationAuthorizationService.Url = authenticationAuthorizationService.Url.Replace("http://127.0.0.1:9090", this._adaptorParams.AdaptorSoapParams.Uri);
            authenticationAuthorizationService.Timeout = this._adaptorParams.AdaptorSoapParams.SoapTimeout;
            // New list, so FillLoginErrors records only this call's failure.
            this.LoginErrors = new List<string>();

            try
            {
                var authStatusRequest  = new get_authentication_statusRequest();
                var authStatusResponse = authenticationAuthorizationService.get_authentication_status(authStatusRequest);

                // Up to 12 more status requests 5 seconds apart, about 60 seconds in total.
                for (int i = 12; authStatusResponse.result == RESULT_CODE_TYPE.DEEP_SLEEP_NOW_ERROR && i > 0; i--)
                {
                    Thread.Sleep(TimeSpan.FromSeconds(5));

                    authStatusResponse = authenticationAuthorizationService.get_authentication_status(authStatusRequest);
                }

                // This exception is thrown inside the try, so the catch below turns it into Failed
                // like any other error.
                if (authStatusResponse.result == RESULT_CODE_TYPE.DEEP_SLEEP_NOW_ERROR)
                {
                    throw new DeviceControllerException("Connection error");
                }
                else if (authStatusResponse.result != RESULT_CODE_TYPE.SUCCESS)
                {
                    logger.LogError("LoginController.LoginByBRAVALIA(): statusResponse.result = {0}", authStatusResponse.result);
                    return DirectLoginResult.Failed;
                }

                // Authentication off still maps to a local type, but the flag makes the method
                // return before any login.
                switch (authStatusResponse.authentication_method)
                {
                    case AUTHENTICATION_STATUS_TYPE.OFF:
                        authenticationType = AUTHENTICATION_TYPE.LOCAL_AUTHENTICATION;
                        isAuthenticationOff       = true;
                        break;
                    case AUTHENTICATION_STATUS_TYPE.LOCAL_AUTHENTICATION:
                        authenticationType = AUTHENTICATION_TYPE.LOCAL_AUTHENTICATION;
                        break;
                    case AUTHENTICATION_STATUS_TYPE.NETWORK_AUTHENTICATION:
                        authenticationType = authMode == AuthenticateModeValues.LocalAuthentication ? AUTHENTICATION_TYPE.LOCAL_AUTHENTICATION : AUTHENTICATION_TYPE.NETWORK_AUTHENTICATION;
                        break;
                }
            }
            catch (Exception ex)
            {
                logger.LogError($"LoginByBRAVALIA() fails. Exception {ex}");
                return DirectLoginResult.Failed;
            }

            if (isAuthenticationOff)
            {
                logger.LogDebug("LoginController.LoginByBRAVALIA(): isAuthenticationOff true");

                return DirectLoginResult.LoginNotRequired;
            }

            // Always uses the uncached check. The token is logged out afterwards unless UseCache
            // is set.
            return (this.CheckUserIsAdminByWSDL(authenticationAuthorizationService, authenticationType)) ? DirectLoginResult.Success : DirectLoginResult.Failed;
        }
        /// <summary>
        /// SOAP login for a level. It reads the authentication status, chooses the login type and
        /// runs the admin check (cached when UseCache is set). If that check fails on a device with
        /// authentication off at Level1, it falls back to the command-center password when that
        /// password is supported.
        /// </summary>
        private bool LoginByBRAVALIA(LoginLevel loginLevel)
        {
            bool isAuthenticationOff        = false;
            LoginController.AuthenticateModeValues authMode      = this._adaptorParams.AdaptorLoginParams.AuthenticationMode.Equals("DeviceSetting") ? AuthenticateModeValues.DeviceSetting : AuthenticateModeValues.LocalAuthentication;
            var             authenticationType              = AUTHENTICATION_TYPE.LOCAL_AUTHENTICATION;
            var             authenticationAuthorizationService = new AuthenticationAuthorizationService();

            authenticationAuthorizationService.Url = authenticationAuthorizationService.Url.Replace("http://127.0.0.1:9090", this._adaptorParams.AdaptorSoapParams.Uri);
            authenticationAuthorizationService.Timeout = this._adaptorParams.AdaptorSoapParams.SoapTimeout;
            // New list for this call's failure reasons.
            this.LoginErrors = new List<string>();

            try
            {
                var authStatusRequest  = new get_authentication_statusRequest();
                var authStatusResponse = authenticationAuthorizationService.get_authentication_status(authStatusRequest);

                // Up to 12 retries 5 seconds apart.
                for (int i = 12; authStatusResponse.result == RESULT_CODE_TYPE.DEEP_SLEEP_NOW_ERROR && i > 0; i--)
                {
                    Thread.Sleep(TimeSpan.FromSeconds(5));

                    authStatusResponse = authenticationAuthorizationService.get_authentication_status(authStatusRequest);
                }

                // Thrown inside the try. It is not a web, deserialization or HTTPS exception, so
                // the catch returns false.
                if (authStatusResponse.result == RESULT_CODE_TYPE.DEEP_SLEEP_NOW_ERROR)
                {
                    throw new DeviceControllerException("Connection error");
                }

                if (authStatusResponse.result != RESULT_CODE_TYPE.SUCCESS)
                {

                    logger.LogError("LoginController.LoginByBRAVALIA(): statusResponse.result = {0}", authStatusResponse.result);
                    return false;
                }

                switch (authStatusResponse.authentication_method)
                {
                    case AUTHENTICATION_STATUS_TYPE.OFF:
                        authenticationType = AUTHENTICATION_TYPE.LOCAL_AUTHENTICATION;
                        isAuthenticationOff       = true;
                        break;
                    case AUTHENTICATION_STATUS_TYPE.LOCAL_AUTHENTICATION:
                        authenticationType = AUTHENTICATION_TYPE.LOCAL_AUTHENTICATION;
                        break;
                    case AUTHENTICATION_STATUS_TYPE.NETWORK_AUTHENTICATION:
                        authenticationType = authMode == AuthenticateModeValues.LocalAuthentication ? AUTHENTICATION_TYPE.LOCAL_AUTHENTICATION : AUTHENTICATION_TYPE.NETWORK_AUTHENTICATION;
                        break;
                }
            }
            catch (Exception ex)
            {
                logger.LogError($"LoginByBRAVALIA() has  failed. Exception: {ex}");
                // Connection failures become a timeout exception. A deserialization error whose
                // XML mentions HTTP Error 307 becomes a connection error, and HTTPS client
                // failures propagate. Everything else reads as a failed login.
                if (ex is WebException)
                {
                    if (((WebException)ex).Status == WebExceptionStatus.Timeout || ((WebException)ex).Status == WebExceptionStatus.ConnectFailure || ((WebException)ex).Status == WebExceptionStatus.ProxyNameResolutionFailure)
                    {
                        throw new DeviceControllerTimeoutException("Timeout was expired.");
                    }
                }

                var bravaliaException = ex as BravaliaDeserializationException;
                if (bravaliaException != null && bravaliaException.Xml != null)
                {
                    if (bravaliaException.Xml.Contains("HTTP Error: 307"))
                    {
                        logger.LogError("LoginController.LoginByBRAVALIA(): Exception.XML = {0}", bravaliaException.Xml);
                        throw new DeviceControllerException("Connection error", bravaliaException);
                    }
                }

                if (ex is HTTPSSoapClientException)
                {
                    logger.LogError("LoginController.LoginByBRAVALIA(): exception is caught. Failed to send data with HTTPS. {0}", ex.Message);
                    throw ex;
                }
                return false;
            }
            logger.LogDebug("LoginController.LoginByBRAVALIA(): Checking whether user is admin: authType = {0}", authenticationType);
            // With UseCache the cached check may succeed without any request; otherwise a full
            // login, admin probe and logout run.
            bool loginRes = this._adaptorParams.AdaptorSoapParams.UseCache ? this.CheckUserIsAdminByWsdlWithCache(authenticationAuthorizationService, authenticationType) : this.CheckUserIsAdminByWSDL(authenticationAuthorizationService, authenticationType);
            logger.LogDebug("LoginController.LoginByBRAVALIA(): Checking whether user is admin: loginRes = {0}", loginRes);

            if (!loginRes)
            {
                // Only an authentication-off device at Level1 falls back, and only when the
                // command-center password is supported. The login style is switched to SF first.
                if (isAuthenticationOff && loginLevel == LoginLevel.Level1 && !this.IsCCPasswordNotSupported())
                {
                    logger.LogDebug("LoginController.LoginByBRAVALIA(): It's LoginLevel.Level1 and device supports CommandCenter password. So trying to login with CommandCenter password...");
                    this._loginStyle = LoginStyle.SF;
                    loginRes = this.LoginByCommandCenterPassword(LoginLevel.Level1);
                }
            }

            logger.LogDebug("LoginController.LoginByBRAVALIA(): Finished. Returning {0}", loginRes);
            return loginRes;
        }

        /// <summary>
        /// Logs in with the SOAP credentials and decides admin rights. A null token is a failure.
        /// If the device reports get_user_information support, that call must succeed and the
        /// access level must not be USER. Otherwise a get_network_setting call for WSD_PRINT serves
        /// as the probe, and finishing without an exception means admin. The finally block logs the
        /// token out unless caching is on.
        /// </summary>
        private bool CheckUserIsAdminByWSDL(AuthenticationAuthorizationService authenticationAuthorizationService, AUTHENTICATION_TYPE authenticationType)
        {
            USERTOKEN_ENTRY userToken = null;

            try
            {
                var loginRequest  = new login_systemRequest();
                loginRequest.authentication_method = authenticationType;
                loginRequest.authentication_methodSpecified = true;

                loginRequest.userid   = this._adaptorParams.AdaptorSoapParams.User;
                loginRequest.password = new PasswordEncrypt().getPasswordString(this._adaptorParams.AdaptorSoapParams.User, this._adaptorParams.AdaptorSoapParams.Password);

                var loginResponse = authenticationAuthorizationService.login_system(loginRequest);

                logger.LogDebug("LoginController.CheckUserIsAdminByWSDL(): loginResponse.result = {0}", loginResponse.result);

                // Records a failure reason from the result code; SUCCESS adds nothing.
                this.FillLoginErrors(loginResponse.result);

                if (loginResponse.usertoken == null)
                {
                    return false;
                }

                // Stored before any further call, so the finally block can log the token out
                // whatever happens next.
                userToken = loginResponse.usertoken;

                bool isSupportGetUserInformation = false;
                // A failed support query is logged and treated as unsupported, which leads to the
                // network-setting probe.
                try
                {
                    RequestResult reqResult = (RequestResult)((IDeviceController)DeviceController.GetController(this._modelName)).GetProperty(DeviceControllerProperty.XML_KMWS_IS_SUPPORT_GET_USER_INFORMATION_PARAM);
                    if (reqResult != null && !reqResult.isError() && reqResult.VectorValue != null)
                    {
                        // Only the first vector element is read, and it must be exactly "Yes".
                        isSupportGetUserInformation = reqResult.VectorValue[0].ToString() == "Yes";
                    }
                }
                catch (Exception ex)
                {
                    logger.LogError("LoginController.LoginByBRAVALIA() :XML_KMWS_IS_SUPPORT_GET_USER_INFORMATION_PARAM Exeption caught: {0}", ex);
                }

                if (isSupportGetUserInformation)
                {
                    var userInformationRequest = new get_user_informationRequest();
                    userInformationRequest.usertoken = loginResponse.usertoken;

                    var userInformationResponse = authenticationAuthorizationService.get_user_information(userInformationRequest);

                    if (userInformationResponse.result != RESULT_CODE_TYPE.SUCCESS)
                    {
                        logger.LogError("LoginController.LoginByBRAVALIA(): statusResponse.result = {0}", userInformationResponse.result);
                        return false;
                    }

                    // Only USER access is refused; any other access level passes.
                    if (userInformationResponse.user_information.access_level == ACCESS_LEVEL_TYPE.USER)
                    {
                        return false;
                    }
                }
                else
                {
                    var deviceSettingService  = new DeviceSettingService();
                    deviceSettingService.Url = deviceSettingService.Url.Replace("http://127.0.0.1:9090", this._adaptorParams.AdaptorSoapParams.Uri);
                    deviceSettingService.Timeout = this._adaptorParams.AdaptorSoapParams.SoapTimeout;

                    deviceSettingService.UserToken = loginResponse.usertoken;

                    var networkSettingRequest = new get_network_settingRequest();
                    networkSettingRequest.type = NETWORK_SETTING_ENTRY_TYPE.WSD_PRINT;
                    // The response is discarded because the call only tests permission. Any
                    // exception it raises reaches the catch and becomes false, or a timeout.
                    deviceSettingService.get_network_setting(networkSettingRequest);
                }

                return true;
            }
            catch (Exception ex)
            {
                logger.LogError($"LoginByBRAVALIA() has  failed. Exception: {ex}");
                // Connection failures become a timeout exception; every other error returns false
                // after logging.
                var wex = ex as WebException;
                if (wex != null)
                {
                    logger.LogError($"LoginByBRAVALIA(): WebException.Status = {wex.Status}");
                    if (wex.Status == WebExceptionStatus.Timeout || wex.Status == WebExceptionStatus.ConnectFailure || wex.Status == WebExceptionStatus.ProxyNameResolutionFailure)
                    {
                        throw new DeviceControllerTimeoutException("Timeout was expired.");
                    }
                }
                return false;
            }
            finally
            {
                // UseCache decides whether the token is released here or left for the session
                // cache.
                this.Logout(userToken, this._adaptorParams.AdaptorSoapParams.UseCache);
            }
        }

        /// <summary>
        /// Logs in over SNMP by writing a credential message to the lock OID and reading the lock
        /// state back. The authentication OID picks local or network mode. The method waits up to
        /// 10 seconds for an existing unlocked state to clear, unlocks, relocks on success, and for
        /// authentication-off devices below Level2 falls back to the command-center password.
        /// </summary>
        private bool LoginBySNMP(LoginLevel loginLevel)
        {
            bool isAuthenticationOff         =  false;

            string userLogin        = this._adaptorParams.AdaptorLoginParams.UserAccessLogin;
            string userPassword     = this._adaptorParams.AdaptorLoginParams.UserAccessPassword;

            LoginController.AuthenticateModeValues authMode = this._adaptorParams.AdaptorLoginParams.AuthenticationMode.Equals("DeviceSetting") ? AuthenticateModeValues.DeviceSetting : AuthenticateModeValues.LocalAuthentication;

            SnmpTarget target = new SnmpTarget(this._adaptorParams.AdaptorSnmpParams.ToHashtable());

            bool isLocalAuth = true;
            int securityAuthentication = this.SendGetIntMessage(target, SECURITY_AUTHENTICATION_OID);

            string devGen = DeviceController.GetDeviceGeneration(_modelName);
            // Value 4, or -1 when nothing was read, means authentication off, except on GDI3,
            // where these values fall through to the mode setting. For example, a GDI3 device
            // returning -1 with mode "DeviceSetting" gets isLocalAuth false, so the message has no
            // trailing local byte.
            if (((securityAuthentication == SECURITY_AUTHENTICATION_OFF_MASK) || (securityAuthentication == -1)) && !"GDI3".Equals(devGen))
            {
                isLocalAuth = true;
                isAuthenticationOff = true;
            }
            else if (securityAuthentication == SECURITY_AUTHENTICATION_LOCAL_MASK)
            {
                isLocalAuth = true;
            }
            else
            {
                isLocalAuth = authMode == AuthenticateModeValues.LocalAuthentication;
            }

            // Polls the lock state once a second, at most 10 times, while it already reads
            // unlocked. The login goes ahead after that even if the state still reads unlocked.
            for (int i = 10; this.IsSecurityUnlocked(target) && i > 0; i--)
            {
                logger.LogDebug("LoginController.LoginBySNMP(): isOtherUserLoggedIn = true");

                Thread.Sleep(TimeSpan.FromSeconds(1));
            }

            logger.LogDebug("LoginController.LoginBySNMP(): isOtherUserLoggedIn = false");



            // The SET result is not used; success is judged by reading the lock state back.
            this.UnLockSecurity(target, userLogin, userPassword, isLocalAuth);

            bool isSuccess = this.IsSecurityUnlocked(target);
            logger.LogDebug("LoginController.LoginBySNMP(): isSuccess = {0}", isSuccess);

            if (isSuccess)
            {
                logger.LogDebug("LoginController.LoginBySNMP(): Locking security...");
                // Relocking right after a successful check leaves the device locked again; only
                // the result of the check is returned.
                this.LockSecurity(target);
            }


            if (!isSuccess)
            {
                // The fallback uses Level1 whatever level was requested.
                if (isAuthenticationOff && loginLevel != LoginLevel.Level2 && !this.IsCCPasswordNotSupported())
                {
                    this._loginStyle = LoginStyle.SF;
                    logger.LogDebug("LoginController.LoginBySNMP(): It's not LoginLevel.Level2 and device supports CommandCenter password. So trying to login with CommandCenter password...");
                    return this.LoginByCommandCenterPassword(LoginLevel.Level1);
                }
            }

            logger.LogDebug("LoginController.LoginBySNMP(): Finished. Returning {0}", isSuccess);
            return isSuccess;
        }

        /// <summary>
        /// Sends the accounting administration code to the lock OID. A SET error status of zero
        /// counts as success, and then the lock value is written back.
        /// </summary>
        private bool LoginByAccountingAdministratorCode()
        {
            string userPassword = this._adaptorParams.AdaptorLoginParams.AccountAdministrationCode;

            SnmpTarget target = new SnmpTarget(this._adaptorParams.AdaptorSnmpParams.ToHashtable());

            logger.LogDebug("LoginController.LoginByAccountingAdministratorCode(): isOtherUserLoggedIn = false");

            bool isSuccess = this.UnLockSecurity(target, userPassword);

            if (!isSuccess)
            {
                return false;
            }

            logger.LogDebug("LoginController.LoginByAccountingAdministratorCode(): isSuccess = {0}", isSuccess);

            if (isSuccess)
            {
                logger.LogDebug("LoginController.LoginByAccountingAdministratorCode(): Locking security...");
                this.LockSecurity(target);
            }

            logger.LogDebug("LoginController.LoginByAccountingAdministratorCode(): Finished. Returning {0}", isSuccess);
            return isSuccess;
        }
        /// <summary>
        /// Firmware whose NetworkSettings feature version qualifies is asked over SOAP; other
        /// firmware is asked over SNMP.
        /// </summary>
        private AUTHENTICATION_STATUS_TYPE GetAuthenticationType()
        {
            if (this._adaptorParams.AdaptorSoapParams.CheckSystemVersion(SoapParams.FeatureList.NetworkSettings))
            {
                return this.GetAuthenticationTypeByWSDL();
            }
            else
            {
                return this.GetAuthenticationTypeBySNMP();
            }
        }

        /// <summary>
        /// Retries deep sleep up to 5 times, 5 seconds apart. Connection problems, and an HTTP 307
        /// inside a deserialization error, become DeviceControllerTimeoutException. Anything else,
        /// including a non-success status, becomes "Unexpected response".
        /// </summary>
        private AUTHENTICATION_STATUS_TYPE GetAuthenticationTypeByWSDL()
        {
            var soapClient = new AuthenticationAuthorizationService();
            soapClient.Url = soapClient.Url.Replace("http://127.0.0.1:9090", this._adaptorParams.AdaptorSoapParams.Uri);
            soapClient.Timeout = this._adaptorParams.AdaptorSoapParams.SoapTimeout;
            try
            {
                get_authentication_statusRequest authStatusRequest = new get_authentication_statusRequest();
                get_authentication_statusResponse authStatusResponse = soapClient.get_authentication_status(authStatusRequest);

                for (int i = 5; authStatusResponse.result == RESULT_CODE_TYPE.DEEP_SLEEP_NOW_ERROR && i > 0; i--)
                {
                    Thread.Sleep(TimeSpan.FromSeconds(5));

                    authStatusResponse = soapClient.get_authentication_status(authStatusRequest);
                }


                if (authStatusResponse.result != RESULT_CODE_TYPE.SUCCESS)
                {
                    logger.LogError("LoginController.GetAuthenticationTypeByWSDL(): statusResponse.result = {0}", authStatusResponse.result);
                    throw new Exception("Unexpected response");
                }

                return authStatusResponse.authentication_method;
            }
            catch (Exception ex)
            {
                logger.LogError($"GetAuthenticationTypeByWSDL() has  failed. Exception: {ex}");
                WebException wex = ex as WebException;
                if (wex != null)
                {
                    if (wex.Status == WebExceptionStatus.Timeout || wex.Status == WebExceptionStatus.ConnectFailure || wex.Status == WebExceptionStatus.ProxyNameResolutionFailure)
                    {
                        throw new DeviceControllerTimeoutException("Could not connect to device");
                    }
                }

                var bravaliaException = ex as BravaliaDeserializationException;
                if (bravaliaException != null && bravaliaException.Xml != null)
                {
                    if (bravaliaException.Xml.Contains("HTTP Error: 307"))
                    {
                        logger.LogError("LoginController.GetAuthenticationTypeByWSDL(): Exception.XML = {0}", bravaliaException.Xml);
                        throw new DeviceControllerTimeoutException("Could not connect to device");
                    }
                }

                throw new Exception("Unexpected response");
            }
        }

        /// <summary>
        /// Reads the value the same way as LoginBySNMP but without the GDI3 exception: 4 or -1
        /// gives OFF, 3 gives LOCAL, and any other value gives NETWORK.
        /// </summary>
        private AUTHENTICATION_STATUS_TYPE GetAuthenticationTypeBySNMP()
        {
            try
            {
                SnmpTarget target = new SnmpTarget(this._adaptorParams.AdaptorSnmpParams.ToHashtable());

                int errorStatus = this.SendGetIntMessage(target, SECURITY_AUTHENTICATION_OID);

                if ((errorStatus == SECURITY_AUTHENTICATION_OFF_MASK) || (errorStatus == -1))
                {
                    return AUTHENTICATION_STATUS_TYPE.OFF;
                }

                if (errorStatus == SECURITY_AUTHENTICATION_LOCAL_MASK)
                {
                    return AUTHENTICATION_STATUS_TYPE.LOCAL_AUTHENTICATION;
                }

                return AUTHENTICATION_STATUS_TYPE.NETWORK_AUTHENTICATION;
            }
            catch (Exception ex)
            {
                // Timeouts from the SNMP read are wrapped again with a fixed message; other
                // failures become "Unexpected response".
                if (ex is DeviceControllerTimeoutException)
                {
                    throw new DeviceControllerTimeoutException("Could not connect to device");
                }
                throw new Exception("Unexpected response");
            }
        }

        /// <summary>
        /// Returns the HTTP URL property as a string array, or null on an error or an empty list.
        /// Callers read null differently: the HTTP probe falls back to FTP, and
        /// IsCCPasswordNotSupported treats it as supported.
        /// </summary>
        private string[] GetAllHttpUrls()
        {
            var reqResult = (RequestResult)((IDeviceController)DeviceController.GetController(this._modelName, this._adaptorParams)).GetProperty(DeviceControllerProperty.XML_HTTPURL_PARAM);
            logger.LogDebug("LoginController.GetAllHttpUrls(): reqResult.ErrorString = {0}", reqResult.ErrorString);
            if (!reqResult.isError() && reqResult.VectorValue != null && reqResult.VectorValue.Count > 0)
            {

                return (string[])reqResult.VectorValue.ToArray(Type.GetType("System.String"));
            }

            logger.LogDebug("LoginController.GetAllHttpUrls(): (!reqResult.isError() && reqResult.VectorValue != null && reqResult.VectorValue.Count > 0) == false");
            logger.LogDebug("LoginController.GetAllHttpUrls(): Result = Empty.");
            return null;
        }

        /// <summary>
        /// Picks one HTTP URL. With a single entry it returns that entry. With several it returns
        /// the first, or the second when the NIC version text contains "IB-". If the NIC version
        /// cannot be read, it returns null.
        /// </summary>
        private string GetHttpUrl()
        {
            var dev    = DeviceController.GetController(this._modelName, this._adaptorParams);
            var reqResult = (RequestResult)dev.GetProperty(DeviceControllerProperty.XML_HTTPURL_PARAM);
            logger.LogDebug("LoginController.GetHttpUrl(): reqResult.ErrorString = {0}", reqResult.ErrorString);
            if (!reqResult.isError() && reqResult.VectorValue != null && reqResult.VectorValue.Count > 0)
            {

                if (reqResult.VectorValue.Count == 1)
                {
                    return (string)reqResult.VectorValue[0];
                }
                logger.LogDebug("LoginController.GetHttpUrl(): reqResult.VectorValue.Count = {0}", reqResult.VectorValue.Count);

                var firstIndex = 0;

                var reqNic = (RequestResult)dev.GetProperty(DeviceControllerProperty.XML_NIC_VERSION_PARAM);
                if (reqNic.StringValue == null)
                {
                    logger.LogDebug("LoginController.GetHttpUrl(): reqNic.StringValue = Null");
                    return null;
                }

                logger.LogDebug("LoginController.GetHttpUrl(): reqNic.StringValue = {0}", reqNic.StringValue);
                if (reqNic.StringValue.Contains("IB-"))
                {
                    firstIndex = 1;
                }

                logger.LogDebug("LoginController.GetHttpUrl(): Result = {0}", reqResult.VectorValue[firstIndex]);
                return (string)reqResult.VectorValue[firstIndex];
            }

            logger.LogDebug("LoginController.GetHttpUrl(): (!reqResult.isError() && reqResult.VectorValue != null && reqResult.VectorValue.Count > 0) == false");

            logger.LogDebug("LoginController.GetHttpUrl(): Result = Empty.");
            return null;
        }

        /// <summary>
        /// Probes the lock OID. Only SNMP error status 2 marks the account OID as unsupported; any
        /// other status, including other errors, counts as supported. Connection problems throw a
        /// timeout exception from the helper.
        /// </summary>
        private Boolean IsSupporAccountOID()
        {
            var result = true;
            var target = new SnmpTarget(this._adaptorParams.AdaptorSnmpParams.ToHashtable());

            logger.LogDebug("LoginController.IsSupporAccountOID(): Getting {0}", SECURITY_LOCK_OID);

            var errorStatus = this.SendGetErrorStatusMessage(target, SECURITY_LOCK_OID);
            if (errorStatus == 2)
            {
                result = false;
            }

            return result;
        }

        /// <summary>
        /// Unlocked means the GET decodes to exactly the unlocked mask. Read errors give an empty
        /// string and so report locked.
        /// </summary>
        private Boolean IsSecurityUnlocked(SnmpTarget target)
        {
            var result = false;
            logger.LogDebug("LoginController.IsSecurityUnlocked(): Getting {0}", SECURITY_LOCK_OID);
            var securityLock = this.SendGetMessage(target, SECURITY_LOCK_OID);

            logger.LogDebug("LoginController.IsSecurityUnlocked(): Response is '{0}'", securityLock);
            if (securityLock.Equals(SECURITY_UNLOCKED_MASK))
            {
                result = true;
            }

            logger.LogDebug("LoginController.IsSecurityUnlocked(): Finished. Returning {0}", result);
            return result;
        }

        /// <summary>
        /// Sends GET-NEXT on the account-number OID. The state counts as unlocked when the helper
        /// returns 0, meaning no error and the next OID still starts with the queried one.
        /// </summary>
        private Boolean IsSecurityUnlockedAcc(SnmpTarget target)
        {
            var result = false;
            logger.LogDebug("LoginController.IsSecurityUnlockedAcc(): Getting {0}", SECURITY_LOCK_OID);
            var errorStatus = this.SendGetNextErrorStatusMessage(target, ACCOUNT_NUMBER_OID);

            logger.LogDebug("LoginController.IsSecurityUnlocked(): Response is '{0}'", errorStatus);
            if (errorStatus == 0)
            {
                result = true;
            }

            logger.LogDebug("LoginController.IsSecurityUnlockedAcc(): Finished. Returning {0}", result);
            return result;
        }

        /// <summary>
        /// Relocks by writing a fixed 15-byte value to the lock OID; the SET result is not checked.
        /// </summary>
        private void LockSecurity(SnmpTarget target)
        {
            logger.LogDebug("LoginController.LockSecurity(): Started");
            var message = new Byte[] { 70, 70, 70, 70, 70, 70, 70, 70, 70, 70, 70, 70, 70, 70, 70 };

            this.SendSetMessage(target, SECURITY_LOCK_OID, message);
            logger.LogDebug("LoginController.LockSecurity(): Finished");
        }

        /// <summary>
        /// Builds the length-prefixed credential message and writes it to the lock OID; the SET
        /// status is not returned.
        /// </summary>
        private void UnLockSecurity(SnmpTarget target, string userLogin, string userPassword, Boolean isLocalAuth)
        {
            logger.LogDebug("LoginController.UnLockSecurity(): Started");
            var message = LoginController.GenerateSecurityMessage(userLogin, userPassword, isLocalAuth);

            this.SendSetMessage(target, SECURITY_LOCK_OID, message);
            logger.LogDebug("LoginController.UnLockSecurity(): Finished");
        }

        /// <summary>
        /// Writes the raw UTF-8 bytes of the code with no length prefix and returns whether the SET
        /// error status was zero.
        /// </summary>
        private bool UnLockSecurity(SnmpTarget target, string userPassword)
        {
            logger.LogDebug("LoginController.UnLockSecurity(): Started");
            var utf8 = new UTF8Encoding();
            var message = utf8.GetBytes(userPassword);

            var result = this.SendSetMessage(target, SECURITY_LOCK_OID, message);
            logger.LogDebug("LoginController.UnLockSecurity(): Finished. Result {0}", result);
            return result;
        }

        /// <summary>
        /// Layout: login length byte, login bytes, password length byte, password bytes, then the
        /// local-authentication byte when isLocalAuth is true. For example, login "adm" and
        /// password "pw12" with local authentication give 1+3+1+4+1 = 10 bytes: 3, a, d, m, 4, p,
        /// w, 1, 2, 1. Without local authentication the last byte is left off and the length is 9.
        /// </summary>
        private static byte[] GenerateSecurityMessage(string userLogin, string userPassword, Boolean isLocalAuth)
        {
            var utf8 = new System.Text.UTF8Encoding();

            var arrLogin    = utf8.GetBytes(userLogin);
            var arrPassword = utf8.GetBytes(userPassword);

            // Each length is stored in one byte, and the cast keeps only the low byte. Login and
            // password must therefore each fit in 255 UTF-8 bytes for the offsets below to match.
            var dataLen    = (byte)arrLogin.Length;
            var passwdLen  = (byte)arrPassword.Length;
            var byteMsgLen = isLocalAuth ? 1 + dataLen + 1 + passwdLen + 1 : 1 + dataLen + 1 + passwdLen;

            var retVal = new byte[byteMsgLen];
            new[] { dataLen }.CopyTo(retVal, 0);
            arrLogin.CopyTo(retVal, 1);
            new[] { passwdLen }.CopyTo(retVal, 1 + dataLen);
            arrPassword.CopyTo(retVal, 1 + dataLen + 1);

            if (isLocalAuth)
            {
                retVal[retVal.Length - 1] = LOCAL_AUTHENTICATION;
            }

            return retVal;
        }

        /// <summary>
        /// Sends a GET and decodes an octet-string value as UTF-8. Connection problems throw; any
        /// other error or a missing value returns an empty string.
        /// </summary>
        private string SendGetMessage(SnmpTarget target, String oid)
        {
            logger.LogDebug("LoginController.SendGetMessage(): Started.");

            logger.LogDebug("LoginController.SendGetMessage(): OID is {0}", oid);
            var result = String.Empty;
            var utf8   = new UTF8Encoding();

            var responseData = AdaptorFactory.Instance.GetSnmpAdaptor().SendGet(target, oid);

            logger.LogDebug("LoginController.SendGetMessage(): responseData.OpStatus = {0}", responseData.OpStatus);
            if (responseData.OpStatus == OperationStatus.ConnectionProblem)
            {
                throw new DeviceControllerTimeoutException("Timeout was expired.");
            }

            logger.LogDebug("LoginController.SendGetMessage(): responseData.ErrorStatus = {0}", responseData.ErrorStatus);
            if (responseData.ErrorStatus == 0)
            {
                var temp = responseData.ToValue(0);
                if (temp != null)
                {
                    var datas = temp.Octet;
                    if (datas != null)
                    {
                        result = utf8.GetString(datas);
                    }
                }
            }
            logger.LogDebug("LoginController.SendGetMessage(): Finished. Returning {0}", result);
            return result;
        }

        /// <summary>
        /// Returns the raw SNMP error status of a GET so callers can test specific codes; only
        /// connection problems throw.
        /// </summary>
        private int SendGetErrorStatusMessage(SnmpTarget target, String oid)
        {
            logger.LogDebug("LoginController.SendGetErrorStatusMessage(): Started.");
            logger.LogDebug("LoginController.SendGetErrorStatusMessage(): OID is {0}", oid);

            var responseData = AdaptorFactory.Instance.GetSnmpAdaptor().SendGet(target, oid);

            logger.LogDebug("LoginController.SendGetErrorStatusMessage(): responseData.OpStatus = {0}", responseData.OpStatus);
            if (responseData.OpStatus == OperationStatus.ConnectionProblem)
            {
                throw new DeviceControllerTimeoutException("Timeout was expired.");
            }

            logger.LogDebug("LoginController.SendGetErrorStatusMessage(): responseData.ErrorStatus = {0}", responseData.ErrorStatus);
            var result = responseData.ErrorStatus;
            logger.LogDebug("LoginController.SendGetErrorStatusMessage(): Finished. Returning {0}", result);
            return result;
        }

        /// <summary>
        /// Returns a nonzero error status unchanged. With no error, it returns 0 when the next OID
        /// still starts with the queried one and 1 otherwise. For example, querying 1.2 and getting
        /// 1.2.5 back gives 0; getting another subtree, or failing to read the returned OID, gives
        /// 1.
        /// </summary>
        private int SendGetNextErrorStatusMessage(SnmpTarget target, String oid)
        {
            logger.LogDebug("LoginController.SendGetNextErrorStatusMessage(): Started.");
            logger.LogDebug("LoginController.SendGetNextErrorStatusMessage(): OID is {0}", oid);
            int result;
            var responseData = AdaptorFactory.Instance.GetSnmpAdaptor().SendGetNext(target, oid);

            logger.LogDebug("LoginController.SendGetErrorStatusMessage(): responseData.OpStatus = {0}", responseData.OpStatus);
            if (responseData.OpStatus == OperationStatus.ConnectionProblem)
            {
                throw new DeviceControllerTimeoutException("Timeout was expired.");
            }

            logger.LogDebug("LoginController.SendGetErrorStatusMessage(): responseData.ErrorStatus = {0}", responseData.ErrorStatus);
            if (responseData.ErrorStatus != 0)
            {
                result = responseData.ErrorStatus;
            }
            else
            {
                try
                {
                    result = responseData.GetOid(0).StartsWith(oid)?0:1;
                }
                catch
                {
                    result = 1;
                }
            }
            logger.LogDebug("LoginController.SendGetErrorStatusMessage(): Finished. Returning {0}", result);
            return result;
        }

        /// <summary>
        /// Returns the numeric value of a GET, or -1 when the device reports an error or gives no
        /// value. Callers treat -1 like authentication off.
        /// </summary>
        private int SendGetIntMessage(SnmpTarget target, String oid)
        {
            logger.LogDebug("LoginController.SendGetIntMessage(): Started.");
            logger.LogDebug("LoginController.SendGetIntMessage(): OID is {0}", oid);
            var result = -1;
            var responseData = AdaptorFactory.Instance.GetSnmpAdaptor().SendGet(target, oid);
            logger.LogDebug("CheckLogin.SendGetIntMessage(): responseData.OpStatus = {0}", responseData.OpStatus);
            if (responseData.OpStatus == OperationStatus.ConnectionProblem)
            {
                throw new DeviceControllerTimeoutException("Timeout was expired.");
            }

            logger.LogDebug("CheckLogin.SendGetIntMessage(): responseData.ErrorStatus = {0}", responseData.ErrorStatus);
            if (responseData.ErrorStatus == 0)
            {
                var temp = responseData.ToValue(0);
                if (temp != null)
                {
                    result = (int)temp.Num;
                }
            }
            logger.LogDebug("CheckLogin.SendGetIntMessage(): Finished. Returning {0}", result);
            return result;
        }

        /// <summary>
        /// Wraps the bytes in an SnmpValue of type 4 and sends it with SET. It throws on connection
        /// problems and returns whether the error status was zero.
        /// </summary>
        private Boolean SendSetMessage(SnmpTarget target, String oid, byte[] message)
        {
            logger.LogDebug("LoginController.SendSetMessage(): Started.");
            logger.LogDebug("LoginController.SendSetMessage(): OID is {0}", oid);

            var value = new SnmpValue();
            value.Type = 4;
            value.SetValue(message);
            var responseData = AdaptorFactory.Instance.GetSnmpAdaptor().SendSet(target, oid, value);

            logger.LogDebug("CheckLogin.SendSetMessage(): responseData.OpStatus = {0}", responseData.OpStatus);
            if (responseData.OpStatus == OperationStatus.ConnectionProblem)
            {
                throw new DeviceControllerTimeoutException("Timeout was expired.");
            }

            logger.LogDebug("CheckLogin.SendSetMessage(): responseData.ErrorStatus = {0}", responseData.ErrorStatus);
            logger.LogDebug("CheckLogin.SendSetMessage(): Finished. Returning {0}", (responseData.ErrorStatus == 0));
            return (responseData.ErrorStatus == 0);
        }

        /// <summary>
        /// Skips logout when caching is on, so a token kept by the session cache stays usable, and
        /// when there is no token. Logout errors are only logged, never thrown.
        /// </summary>
        private void Logout(USERTOKEN_ENTRY userToken, Boolean isCacheAllowed)
        {
            logger.LogDebug("LoginController.Logout(): Started");

            if (isCacheAllowed)
            {
                logger.LogWarning("LoginController.Logout(): User token caching is active. Skipped logout_system request");
                return;
            }


            if (userToken == null)
            {
                return;
            }

            try
            {
                var soapClient = new AuthenticationAuthorizationService();
                soapClient.Url = soapClient.Url.Replace("http://127.0.0.1:9090", this._adaptorParams.AdaptorSoapParams.Uri);
                soapClient.Timeout = this._adaptorParams.AdaptorSoapParams.SoapTimeout;

                var logoutRequest = new logout_systemRequest();
                logoutRequest.usertoken = userToken;
                soapClient.logout_system(logoutRequest);
            }
            catch(Exception ex)
            {
                logger.LogError("LoginController.Logout(): Exception caught: {0}", ex);
            }
            logger.LogDebug("LoginController.Logout(): Finished");
        }

        /// <summary>
        /// Changes the password through the form flow used for IB-23 cards. It posts the old and
        /// new passwords with the FTP credentials, treats "0*1000" in the reply as an
        /// authentication failure, then requests the reboot page and waits 35 seconds. Errors map
        /// as in ChangeCommandCenterPassword, except that 401 becomes "Authentication error" and
        /// 404 becomes "Unexpected response".
        /// </summary>
        public void ChangeCommandCenterPasswordIB23(string newPassword)
        {
            logger.LogDebug("LoginController.ChangeCommandCenterPasswordIB23(): Started");

            var isUseSSL = this._adaptorParams.AdaptorSoapParams.IsUseSSL;
            _password = this._adaptorParams.AdaptorFtpParams.Pass;

            HttpWebResponse httpResponse = null;
            try
            {
                string url = String.Empty;
                try
                {
                    // Logs the empty initial value; the real path is assigned below.
                    logger.LogDebug("LoginController.ChangeCommandCenterPasswordIB23(): url = {0}", url);

                    var protocol = isUseSSL ? "https://" : "http://";
                    var port = isUseSSL ? ":443" : ":80";

                    HttpWebRequest httpWebRequest;

                    url = "/eng/basic/BasicApply.htm";

                    IPAddress clientIPAddr;
                    if (IPAddress.TryParse(this._adaptorParams.AdaptorSoapParams.Address, out clientIPAddr) && clientIPAddr.AddressFamily == AddressFamily.InterNetworkV6)
                    {
                        httpWebRequest = (HttpWebRequest)(WebRequest.Create((new Uri(protocol + "[" + this._adaptorParams.AdaptorSoapParams.Address.Replace("%" + clientIPAddr.ScopeId, "") + "]" + port)) + url));
                    }
                    else
                    {
                        httpWebRequest = (HttpWebRequest)(WebRequest.Create(new Uri(protocol + this._adaptorParams.AdaptorSoapParams.Address + port + url)));
                    }
                    httpWebRequest.Proxy = null;

                    httpWebRequest.Credentials = new NetworkCredential(this._adaptorParams.AdaptorFtpParams.User, this._adaptorParams.AdaptorFtpParams.Pass);
                    httpWebRequest.Method = "POST";
                    httpWebRequest.ContentType = "application/x-www-form-urlencoded";

                    // The form fields carry the old password and then the new password twice, each
                    // URL-encoded; the last field is a fixed value.
                    string postData = "CTX1802__0000=" + WebUtility.UrlEncode(_password) + "&NEWPASS=" + WebUtility.UrlEncode(newPassword) + "&PASSWORD=" + WebUtility.UrlEncode(newPassword) + "&CTX180B__0000=1";
                    

                    byte[] data = new UTF8Encoding().GetBytes(postData);
                    httpWebRequest.EndGetRequestStream(httpWebRequest.BeginGetRequestStream(null, null)).Write(data, 0, data.Length);
                    httpResponse = (HttpWebResponse)httpWebRequest.EndGetResponse(httpWebRequest.BeginGetResponse(null, null));

                    var result = string.Empty;

                    var responseStream = httpResponse.GetResponseStream();

                    byte[] readBuff = new byte[64 * 1024];
                    responseStream.Read(readBuff, 0, 64 * 1024);
                    result = Encoding.UTF8.GetString(readBuff);

                    // This text anywhere in the first 64 KiB of the reply is treated as an
                    // authentication failure, and the reboot request is then skipped.
                    if (result.Contains("0*1000"))
                    {
                          throw new Exception("Authentication error");

                    }                  

                    // The second request reuses the address logic but sends no credentials and no
                    // body.
                    url = "/reboot.htm";                   

                    if (IPAddress.TryParse(this._adaptorParams.AdaptorSoapParams.Address, out clientIPAddr) && clientIPAddr.AddressFamily == AddressFamily.InterNetworkV6)
                    {
                        httpWebRequest = (HttpWebRequest)(WebRequest.Create((new Uri(protocol + "[" + this._adaptorParams.AdaptorSoapParams.Address.Replace("%" + clientIPAddr.ScopeId, "") + "]" + port)) + url));
                    }
                    else
                    {
                        httpWebRequest = (HttpWebRequest)(WebRequest.Create(new Uri(protocol + this._adaptorParams.AdaptorSoapParams.Address + port + url)));
                    }

                    httpWebRequest.Method = "GET";
                    httpWebRequest.Proxy = null;
                    httpResponse = (HttpWebResponse)httpWebRequest.EndGetResponse(httpWebRequest.BeginGetResponse(null, null));
                    httpResponse.Dispose();
                    logger.LogDebug("LoginController.ChangeCommandCenterPasswordIB23(): Start wainting 35 seconds...");
                    // Blocks the calling thread for 35 seconds after the reboot request before
                    // reporting success.
                    Thread.Sleep(TimeSpan.FromSeconds(35));
                    logger.LogDebug("LoginController.ChangeCommandCenterPasswordIB23(): Wainting completed.");
                }

                catch (Exception e)
                {
                    logger.LogError($"ChangeCommandCenterPasswordIB23() has  failed. Exception: {e}");

                    var ex = e as WebException;
                    if (ex != null)
                    {
                        if (ex.Status == WebExceptionStatus.Timeout || ex.Status == WebExceptionStatus.ConnectFailure || ex.Status == WebExceptionStatus.ProxyNameResolutionFailure)
                        {
                            throw new DeviceControllerTimeoutException("Could not connect to device");
                        }
                        else if (ex.Status == WebExceptionStatus.ProtocolError)
                        {
                            if (e.Message.Contains("401"))
                            {
                                throw new Exception("Authentication error");
                            }
                        }
                    }

                    // Only the authentication message passes through; every other failure becomes
                    // "Unexpected response".
                    if (e.Message == "Authentication error")
                    {
                        throw e;
                    }
                    throw new Exception("Unexpected response");
                }
                finally
                {
                    if (httpResponse != null)
                    {
                        httpResponse.Dispose();
                    }
                }
            }
            catch (Exception e)
            {
                logger.LogError($"ChangeCommandCenterPasswordIB23() has  failed. Exception: {e}");

                // Timeouts are wrapped again with a fixed message; the authentication message is
                // kept and everything else becomes "Unexpected response".
                if (e is DeviceControllerTimeoutException)
                {
                    throw new DeviceControllerTimeoutException("Could not connect to device");
                }
                if (e.Message == "Authentication error")
                {
                    throw e;
                }

                throw new Exception("Unexpected response");
            }
            logger.LogDebug("LoginController.ChangeCommandCenterPasswordIB23(): Finished. Command center password was changed.");
        }



        /// <summary>
        /// Same login and admin probe as CheckUserIsAdminByWSDL, but it returns the token instead
        /// of a bool, or null on any failure. Its only caller runs when UseCache is on, so the
        /// Logout in the finally block returns early and the token stays valid for the cache.
        /// </summary>
        private USERTOKEN_ENTRY GetAdminUserTokenByWsdl(AuthenticationAuthorizationService authenticationAuthorizationService, AUTHENTICATION_TYPE authenticationType)
        {
            USERTOKEN_ENTRY userToken = null;

            try
            {
                login_systemRequest loginRequest = new login_systemRequest();
                loginRequest.authentication_method = authenticationType;
                loginRequest.authentication_methodSpecified = true;

                loginRequest.userid   = this._adaptorParams.AdaptorSoapParams.User;
                loginRequest.password = new PasswordEncrypt().getPasswordString(this._adaptorParams.AdaptorSoapParams.User, this._adaptorParams.AdaptorSoapParams.Password);


                login_systemResponse loginResponse = authenticationAuthorizationService.login_system(loginRequest);

                logger.LogDebug("LoginController.CheckUserIsAdminByWSDL(): loginResponse.result == {0}", loginResponse.result);

                FillLoginErrors(loginResponse.result);

                if (loginResponse.usertoken == null)
                {
                    return null;
                }

                bool isSupportGetUserInformation = false;
                try
                {
                    RequestResult reqResult = (RequestResult)((IDeviceController)DeviceController.GetController(this._modelName)).GetProperty(DeviceControllerProperty.XML_KMWS_IS_SUPPORT_GET_USER_INFORMATION_PARAM);
                    if (reqResult != null && !reqResult.isError() && reqResult.VectorValue != null)
                    {
                        isSupportGetUserInformation = reqResult.VectorValue[0].ToString() == "Yes";
                    }
                }
                catch (Exception ex)
                {
                    logger.LogError("LoginController.LoginByBRAVALIA(): XML_KMWS_IS_SUPPORT_GET_USER_INFORMATION_PARAM Exception caught: {0}", ex);
                }

                if (isSupportGetUserInformation)
                {
                    var userInformationRequest = new get_user_informationRequest();
                    userInformationRequest.usertoken = loginResponse.usertoken;

                    var userInformationResponse = authenticationAuthorizationService.get_user_information(userInformationRequest);

                    if (userInformationResponse.result != RESULT_CODE_TYPE.SUCCESS)
                    {
                        logger.LogError("LoginController.LoginByBRAVALIA(): statusResponse.result = {0}", userInformationResponse.result);
                        return null;
                    }
                    if (userInformationResponse.user_information.access_level == ACCESS_LEVEL_TYPE.USER)
                    {
                        return null;
                    }
                }
                else
                {
                    var soapService  = new DeviceSettingService();
                    soapService.Url = soapService.Url.Replace("http://127.0.0.1:9090", this._adaptorParams.AdaptorSoapParams.Uri);
                    soapService.Timeout = this._adaptorParams.AdaptorSoapParams.SoapTimeout;

                    userToken = loginResponse.usertoken;
                    soapService.UserToken = loginResponse.usertoken;

                    var networkSettingRequest = new get_network_settingRequest();
                    networkSettingRequest.type = NETWORK_SETTING_ENTRY_TYPE.WSD_PRINT;
                    soapService.get_network_setting(networkSettingRequest);
                }

                return loginResponse.usertoken;
            }
            catch (Exception ex)
            {
                logger.LogError($"LoginByBRAVALIA() has  failed. Exception: {ex}");
                var wex = ex as WebException;
                if (wex != null)
                {
                    logger.LogError($"LoginByBRAVALIA(): WebException.Status = {wex.Status}");
                    if (wex.Status == WebExceptionStatus.Timeout || wex.Status == WebExceptionStatus.ConnectFailure || wex.Status == WebExceptionStatus.ProxyNameResolutionFailure)
                    {
                        throw new DeviceControllerTimeoutException("Timeout was expired.");
                    }
                }
                return null;
            }
            finally
            {
                this.Logout(userToken, this._adaptorParams.AdaptorSoapParams.UseCache);
            }
        }

        /// <summary>
        /// Admin check backed by SessionCacheManager and keyed by device address. A usable cached
        /// session means admin with no request at all. Otherwise, while the session still has
        /// retries, a new token is fetched and cached on success. Each failure uses up one of the 2
        /// retries, and once they are gone the method returns false without contacting the device.
        /// </summary>
        private bool CheckUserIsAdminByWsdlWithCache(AuthenticationAuthorizationService authenticationAuthorizationService, AUTHENTICATION_TYPE authenticationType)
        {
            var isAdmin = false;
            string address = this._adaptorParams.AdaptorSoapParams.Address;

            SessionCacheManager.Instance.DestroyExpiredSessions(true);
            var session = this.Cache(address);

            if (!SessionCacheManager.Instance.CanUseSession(session))
            {
                if (session.RetriesCount > 0)
                {
                    USERTOKEN_ENTRY userToken = null;
                    try
                    {
                        userToken = this.GetAdminUserTokenByWsdl(authenticationAuthorizationService, authenticationType);
                        isAdmin = IsUserTokenValid(userToken);
                    }
                    finally
                    {
                        // Runs even when the fetch throws, so an exception also uses up a retry
                        // because the token is still null.
                        this.CacheResult(session, userToken);
                    }
                }
            }
            else
            {
                isAdmin = true;
            }

            return isAdmin;
        }

        /// <summary>
        /// A token counts only when the entry exists and its token string is not empty.
        /// </summary>
        private static bool IsUserTokenValid(USERTOKEN_ENTRY userToken)
        {
            return userToken != null && !string.IsNullOrEmpty(userToken.token);
        }

        /// <summary>
        /// Returns the existing session for the address, or creates one with no session id, Base64
        /// encoding, a callback that logs a token out, and a retry count of 2. Without UseCache it
        /// returns SessionRecord.Empty.
        /// </summary>
        private SessionRecord Cache(string address)
        {
            var session = SessionRecord.Empty;

            if (this._adaptorParams.AdaptorSoapParams.UseCache)
            {
                if (SessionCacheManager.Instance.SessionExists(address))
                {
                    session = SessionCacheManager.Instance.GetSession(address);
                    logger.LogDebug("LoginController.Cache(): use cached session. Session info {0}", session);
                }
                else
                {
                    session = SessionCacheManager.Instance.CreateNewSession(
                        address,
                        string.Empty, // No Session Id for Login service
                        EncodingType.Base64,
                        (token) => this.LogoutCallBack(token),
                        2u);
                    logger.LogDebug("LoginController.Cache(): create new session. Session info {0}", session);
                }                
            }
            return session;
        }

        /// <summary>
        /// On success, stores the token text and its encoding in the session. Otherwise it uses up
        /// one retry, for example 2 becomes 1.
        /// </summary>
        private void CacheResult(SessionRecord session, USERTOKEN_ENTRY userToken)
        {
            if (IsUserTokenValid(userToken))
            {
                session.UserToken.Access = userToken.token;
                session.UserToken.EncodingType = (EncodingType)userToken.encode;
                logger.LogDebug("LoginController.CacheResult(): cached retrieved user token");
            }
            else
            {
                session.DecrementRetryCount();
                logger.LogDebug("LoginController.CacheResult(): decrement retry count");
            }

        }

        /// <summary>
        /// Rebuilds a SOAP token from the cached record and logs it out with caching forced off, so
        /// the logout request is really sent.
        /// </summary>
        private void LogoutCallBack(TokenRecord tokenRecord)
        {
            var token = new USERTOKEN_ENTRY
            {
                token  = tokenRecord.Access,
                encode = (ENCODE_TYPE)tokenRecord.EncodingType
            };

            this.Logout(token, false);
        }

        /// <summary>
        /// Adds one reason per failure. Lockout, password policy, expired password and deep sleep
        /// have their own names, and every other code becomes "authenticationError". LoginErrors
        /// must already be a list; the SOAP login paths assign one before they call this.
        /// </summary>
        private void FillLoginErrors(RESULT_CODE_TYPE result)
        {
            if (result == RESULT_CODE_TYPE.SUCCESS)
            {
                return;
            }

            switch (result)
            {
                case RESULT_CODE_TYPE.ACCOUNT_LOCKOUT_ERROR:
                    this.LoginErrors.Add("AccountLockoutError");
                    break;
                case RESULT_CODE_TYPE.PASSWORD_POLICY_ERROR:
                    this.LoginErrors.Add("PasswordPolicyError");
                    break;
                case RESULT_CODE_TYPE.PASSWORD_EXPIRED_ERROR:
                    this.LoginErrors.Add("PasswordExpiredError");
                    break;
                case RESULT_CODE_TYPE.DEEP_SLEEP_NOW_ERROR:
                    this.LoginErrors.Add("DeepSleepNowError");
                    break;
                default:
                    this.LoginErrors.Add("authenticationError");
                    break;
            }
        }

        /// <summary>
        /// Maps a status to a login type: NETWORK stays NETWORK, LOCAL and OFF become LOCAL, and
        /// any other value defaults to LOCAL.
        /// </summary>
        private AUTHENTICATION_TYPE ToAuthenticationType(AUTHENTICATION_STATUS_TYPE authStatusType)
        {
            AUTHENTICATION_TYPE authType = AUTHENTICATION_TYPE.LOCAL_AUTHENTICATION;

            switch (authStatusType)
            {
                case AUTHENTICATION_STATUS_TYPE.NETWORK_AUTHENTICATION:
                    authType = AUTHENTICATION_TYPE.NETWORK_AUTHENTICATION;
                    break;
                case AUTHENTICATION_STATUS_TYPE.LOCAL_AUTHENTICATION:
                case AUTHENTICATION_STATUS_TYPE.OFF:
                    authType = AUTHENTICATION_TYPE.LOCAL_AUTHENTICATION;
                    break;
            }

            return authType;
        }
    }
}
