/*
 * Checks a user's login against a device over one of two routes, FTP or SNMP, using the parameters
 * held by the given SnmpDeviceController. Validate reads a controller property to pick the route:
 * the "SF" route writes the credentials into the controller's shared FTP parameters and tries to
 * connect. The other route first reads an authentication-mode OID, then writes a length-prefixed
 * credential message to a lock OID and reads the lock status back, relocking if the device was
 * locked beforehand. Each SNMP helper turns a connection problem into a
 * DeviceControllerTimeoutException. ValidateAsMFP wraps these checks and reports any exception as
 * false.
 */
using System;
using System.Text;
using Microsoft.Extensions.Logging;
using OBROVIK.AccessDevice.DeviceController.Core.Adaptors;
using OBROVIK.AccessDevice.DeviceController.Core.Adaptors.Interfaces;
using OBROVIK.Utility.Common.Log;
using OBROVIK.Utility.DomainModel.TaskManager.Enum;
using OBROVIK.AccessDevice.DeviceController.Core.Adaptors.Ftp;
using OBROVIK.AccessDevice.DeviceController.Core.Adaptors.Snmp;
using OperationStatus = OBROVIK.AccessDevice.DeviceController.Core.Adaptors.Snmp.OperationStatus;

namespace OBROVIK.AccessDevice.DeviceController
{
    internal class CheckLogin
    {
        /// <summary>
        /// One logger shared by all instances.
        /// </summary>
        private static readonly ILogger<CheckLogin> logger = Logger.Create<CheckLogin>();

        /// <summary>
        /// Appended as the final byte of the credential message when the local-authentication retry
        /// is made.
        /// </summary>
        private const byte LOCAL_AUTHENTICATION = 1;
        private const string SECURITY_LOCK_OID = "1.3.6.1.4.1.1347.42.24.1.6.0";
        /// <summary>
        /// IsSecurityUnlocked treats the device as unlocked only when the decoded status string
        /// equals this exactly.
        /// </summary>
        private const string SECURITY_UNLOCKED_MASK = "F"; //Hexadecimal F = 15.
        private const string SECURITY_AUTHENTICATION_OID = ".1.3.6.1.4.1.1347.42.23.1.8.0";
        /// <summary>
        /// Authentication counts as off only when the mode reads exactly this value, so a failed
        /// read (-1) counts as on.
        /// </summary>
        private const int SECURITY_AUTHENTICATION_OFF_MASK = 4;

        /// <summary>
        /// Supplies the parameters and GetProperty; CheckSF writes back into its FTP parameters.
        /// </summary>
        private SnmpDeviceController _controller;

        public CheckLogin(SnmpDeviceController dc)
        {
            _controller = dc;
        }

        /// <summary>
        /// check login when something Execute.
        /// </summary>
        public bool ValidateAsMFP(string userName, string userPassword, bool checkAuthentication)
        {
            // Starts false, so it stays false if ValidateWC is never reached.
            bool isValidateOk = false;

            // When true, credentials are checked only if the device reports authentication on;
            // when false, they are always checked.
            if (checkAuthentication)
            {
                try
                {
                    if (IsWCAuthenticationOn())
                    {
                        isValidateOk = ValidateWC(userName, userPassword);
                    }
                    else
                    {
                        // Authentication off means the login is accepted without looking at the
                        // credentials.
                        isValidateOk = true;
                    }
                }
                catch (Exception ex)
                {
                    // Any failure, including a timeout or the ArgumentNullException from null
                    // credentials, ends as false rather than propagating.
                    logger.LogError("ValidateAsMFP: checkAuthentication: Exception caught:", ex);
                    isValidateOk = false;
                }
            }
            else
            {
                try
                {
                    isValidateOk = ValidateWC(userName, userPassword);
                }
                catch (Exception ex)
                {
                    logger.LogError("ValidateAsMFP: ValidateWC: Exception caught:", ex);
                    isValidateOk = false;
                }
            }

            return isValidateOk;
        }

        /// <summary>
        /// Unlike ValidateAsMFP, exceptions propagate here, and a failed FTP login throws rather
        /// than returning false.
        /// </summary>
        public bool Validate(string userName, string userPassword)
        {
            bool isValidateOk = false;
            if (_controller.AllParams.AdaptorLoginParams == null)
                ThrowDCException(typeof(DeviceControllerAuthenticationException), "Authentication fail. Authentication parameters are not set.");

            string tmp = "";
            // An error result selects the "SF" route; otherwise the first vector element's text
            // decides, and "WC1" forces the credential check.
            RequestResult reqRes = (RequestResult)_controller.GetProperty(2105152, null);
            if (reqRes.isError())
                tmp = "SF";
            else
                tmp = reqRes.VectorValue[0].ToString();
            // check for task state
            _controller.GetProperty(2104325, null);

            if (tmp == "SF")
            {
                // SF requires check the password even if the flag is false.
                if (_controller.AllParams.AdaptorLoginParams.CommandCenterPassword == null)
                {
                    ThrowDCException(typeof(DeviceControllerAuthenticationException), "Authentication fail. Command center is not set.");
                }
                if (userPassword == null)
                {
                    // A null password falls back to the configured CommandCenterPassword; the FTP
                    // user is always "admin".
                    userPassword = _controller.AllParams.AdaptorLoginParams.CommandCenterPassword;
                }
                // These writes stay in the controller's shared FTP parameters after the check.
                _controller.AllParams.AdaptorFtpParams.User = "admin";
                _controller.AllParams.AdaptorFtpParams.Pass = userPassword;
                isValidateOk = CheckSF(_controller.AllParams.AdaptorFtpParams);
            }
            else
            {
                SnmpTarget target = new SnmpTarget(_controller.AllParams.AdaptorSnmpParams.ToHashtable());
                // The SNMP mode read in IsAuthenticationOn happens only when tmp is not "WC1".
                if (tmp == "WC1" || IsAuthenticationOn(target))
                {
                    // WC with user management
                    if (userName == null)
                    {
                        // Null arguments fall back to the configured user-access login and
                        // password before the null checks below.
                        userName = _controller.AllParams.AdaptorLoginParams.UserAccessLogin;
                    }
                    if (userPassword == null)
                    {
                        userPassword = _controller.AllParams.AdaptorLoginParams.UserAccessPassword;
                    }
                    if (userName == null)
                        ThrowDCException(typeof(DeviceControllerAuthenticationException), "Authentication fail. User login is not set.");
                    if (userPassword == null)
                        ThrowDCException(typeof(DeviceControllerAuthenticationException), "Authentication fail. User password is not set.");

                    isValidateOk = CheckWC(_controller.AllParams.AdaptorSnmpParams, userName, userPassword);
                }
                else
                {
                    // WC without user management
                    isValidateOk = true;
                }
            }
            return isValidateOk;
        }

        /// <summary>
        /// Unlike Validate, there is no fallback to configured credentials; both must be supplied.
        /// </summary>
        public bool ValidateWC(string user, string password)
        {
            if (user == null || password == null)
            {
                throw new ArgumentNullException();
            }

            return CheckWC(_controller.AllParams.AdaptorSnmpParams, user, password);
        }

        public bool IsWCAuthenticationOn()
        {
            SnmpTarget target = new SnmpTarget(_controller.AllParams.AdaptorSnmpParams.ToHashtable());

            var securityModeValue = SendGetIntMessage(target, SECURITY_AUTHENTICATION_OID);

            // The -1 returned for a failed read differs from the off value, so it reports
            // authentication as on.
            var returnData = securityModeValue != SECURITY_AUTHENTICATION_OFF_MASK;

            return returnData;
        }

        /// <summary>
        /// Sets the same shared FTP parameters as Validate's "SF" route; a failed connection throws
        /// rather than returning false.
        /// </summary>
        public bool ValidateSF(string password)
        {
            _controller.AllParams.AdaptorFtpParams.User = "admin";
            _controller.AllParams.AdaptorFtpParams.Pass = password;

            return CheckSF(_controller.AllParams.AdaptorFtpParams);
        }

        /// <summary>
        /// Reads the lock state before and after the unlock attempt; the result is the state read
        /// afterwards.
        /// </summary>
        private bool CheckWC(SnmpParams parameters, string userLogin, string userPassword)
        {
            SnmpTarget target = new SnmpTarget(parameters.ToHashtable());
            bool oldLockStatus = IsSecurityUnlocked(target);

            UnLockSecurity(target, userLogin, userPassword);

            bool returnData = IsSecurityUnlocked(target);
            // Relocks only when the device was locked before and is now unlocked, leaving it as it
            // was found.
            if ((!oldLockStatus) & returnData)
            {
                LockSecurity(target);
            }

            return returnData;
        }

        /// <summary>
        /// Execute login check by FTP and return the result.
        /// </summary>
        /// <param name="parameters">the data to login check</param>
        /// <returns>if result is success return true ,else return false</returns>
        private bool CheckSF(FtpParams parameters)
        {
            IFtpAdaptor ftp = AdaptorFactory.Instance.GetFtpAdaptor();
            // A timeout under 1000 is scaled by 1000, so 30 becomes 30000, while 5000 is left as
            // it is.
            if (parameters.Timeout < 1000)
            {
                parameters.Timeout = parameters.Timeout * 1000;
            }
            var isSuccesful = ftp.TryConnect(parameters);

            // A false result always throws, so this method only ever returns true.
            if (!isSuccesful)
                ThrowDCException(typeof(DeviceControllerAuthenticationException), "Authentication fail.");
            return isSuccesful;
        }

        /// <summary>
        /// Picks the exception class by comparing the simple type name; any other name gives a
        /// plain DeviceControllerException. It always throws, so code after a call to it runs only
        /// when the call is skipped.
        /// </summary>
        private void ThrowDCException(Type exType, String message)
        {
            DeviceControllerException dcex = null;
            if (exType.Name.Equals("DeviceControllerAuthenticationException"))
            {
                dcex = new DeviceControllerAuthenticationException(message, OperationStatusInfo.AuthenticationError);
            }
            else if (exType.Name.Equals("DeviceControllerSystemErrorException"))
            {
                dcex = new DeviceControllerSystemErrorException(message);
            }
            else if (exType.Name.Equals("DeviceControllerTimeoutException"))
            {
                dcex = new DeviceControllerTimeoutException(message);
            }
            else
            {
                dcex = new DeviceControllerException(message );
            }

            throw dcex;
        }

        private void LockSecurity(SnmpTarget target)
        {
            // A fixed 15-byte message written to the lock OID.
            byte[] securityMessage = {0x46, //F
				                      0x46,
				                      0x46,
				                      0x46,
				                      0x46,
				                      0x46,
				                      0x46,
				                      0x46,
				                      0x46,
				                      0x46,
				                      0x46,
				                      0x46,
				                      0x46,
				                      0x46,
				                      0x46};
            SendSetMessage(target, SECURITY_LOCK_OID, securityMessage);
        }

        /// <summary>
        /// The set results are ignored; success is judged only by reading the lock status back.
        /// </summary>
        private void UnLockSecurity(SnmpTarget target, string userLogin, string userPassword)
        {
            //Try to unlock the criteria without specifying the use of Local Authentication
            byte[] securityMessage = GenerateSecurityMessage(userLogin, userPassword, false);
            SendSetMessage(target, SECURITY_LOCK_OID, securityMessage);

            // The local-authentication retry is made only when the first attempt did not leave the
            // device unlocked.
            if (!IsSecurityUnlocked(target))
            {
                //Try again using Local Authentication
                securityMessage = GenerateSecurityMessage(userLogin, userPassword, true);
                SendSetMessage(target, SECURITY_LOCK_OID, securityMessage);
            }
        }

        private bool IsSecurityUnlocked(SnmpTarget target)
        {
            bool isUnlocked = false;
            // A failed read yields an empty string, which counts as locked.
            string securityStatus = SendGetMessage(target, SECURITY_LOCK_OID);
            if (securityStatus.Equals(SECURITY_UNLOCKED_MASK))
            {
                isUnlocked = true;
            }

            return isUnlocked;
        }

        private bool IsAuthenticationOn(SnmpTarget target)
        {
            var securityModeValue = SendGetIntMessage(target, SECURITY_AUTHENTICATION_OID);
            return securityModeValue != SECURITY_AUTHENTICATION_OFF_MASK;
        }

        /// <summary>
        /// Builds [login length][login bytes][password length][password bytes], plus one trailing
        /// LOCAL_AUTHENTICATION byte when isLocalAuth. For "ab" and "xyz" the result is
        /// 2,'a','b',3,'x','y','z' (7 bytes), or 8 bytes ending in 1 with local authentication.
        /// </summary>
        private static byte[] GenerateSecurityMessage(string userLogin, string userPassword, bool isLocalAuth)
        {
            UTF8Encoding unicode = new UTF8Encoding();

            byte[] securityMessage;

            // Lengths are UTF-8 byte counts, so a multibyte character adds more than one to the
            // prefix.
            byte[] uidBytes = unicode.GetBytes(userLogin);
            byte[] passBytes = unicode.GetBytes(userPassword);
            byte uidLength = (byte)uidBytes.Length;
            byte passLength = (byte)passBytes.Length;

            if (isLocalAuth)
            {
                securityMessage = new byte[1 + uidLength + 1 + passLength + 1];
            }
            else
            {
                securityMessage = new byte[1 + uidLength + 1 + passLength];
            }

            new byte[] { uidLength }.CopyTo(securityMessage, 0);
            uidBytes.CopyTo(securityMessage, 1);
            new byte[] { passLength }.CopyTo(securityMessage, 1 + uidLength);
            passBytes.CopyTo(securityMessage, 1 + uidLength + 1);

            if (isLocalAuth)
            {
                securityMessage[securityMessage.Length - 1] = LOCAL_AUTHENTICATION;
            }

            return securityMessage;
        }

        private string SendGetMessage(SnmpTarget target, string oid)
        {
            // Stays empty unless the reply has ErrorStatus 0 and a non-null octet value.
            string result = string.Empty;

            var unicode = new UTF8Encoding();

            var ans = AdaptorFactory.Instance.GetSnmpAdaptor().SendGet(target, oid);

            // Only a connection problem throws; other SNMP errors just leave the empty result.
            if (ans.OpStatus == OperationStatus.ConnectionProblem)
                throw new DeviceControllerTimeoutException("Timeout was expired.");

            if (ans.ErrorStatus == 0)
            {
                SnmpValue value = ans.ToValue(0);
                if (value != null)
                {
                    byte[] b = value.Octet;
                    if (b != null)
                    {
                        result = unicode.GetString(b, 0, b.Length);
                    }
                }
            }

            return result;
        }

        private int SendGetIntMessage(SnmpTarget target, string oid)
        {
            // Returned when the reply carries an error status or no value.
            int result = -1;

            var ans = AdaptorFactory.Instance.GetSnmpAdaptor().SendGet(target, oid);
            if (ans.OpStatus == OperationStatus.ConnectionProblem)
                throw new DeviceControllerTimeoutException("Timeout was expired.");

            if (ans.ErrorStatus == 0)
            {
                SnmpValue value = ans.ToValue(0);
                if (value != null)
                {
                    // The numeric value is narrowed to int before the caller compares it with the
                    // off value.
                    result = (int)value.Num;
                }
            }

            return result;
        }

        private bool SendSetMessage(SnmpTarget target, string oid, byte[] message)
        {
            SnmpValue value = new SnmpValue();
            // Type 4 marks the value as an octet string, matching the byte message.
            value.Type = 4;// octet string
            value.SetValue(message);
            var ans = AdaptorFactory.Instance.GetSnmpAdaptor().SendSet(target, oid, value);
            if (ans.OpStatus == OperationStatus.ConnectionProblem)
                throw new DeviceControllerTimeoutException("Timeout was expired.");

            // Reports whether the device accepted the set; the callers in this class ignore it.
            return ans.ErrorStatus == 0;
        }
    }
}
