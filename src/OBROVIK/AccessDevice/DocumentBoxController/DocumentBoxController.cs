/*
 * Routes document-box operations to one of two back ends, chosen at construction from the device's
 * generation string. A WC2 helper is called with stored user credentials, and a WC3 helper is
 * driven by request and response objects plus a user token. Callers set the endpoint with
 * setServer or setServerSsl, the working folder with setTempPath, and the credentials or token
 * with login before box and document calls, because later calls read what those store. Almost
 * every WC3 call resends its request while the device reports a busy result, and list reads follow
 * a create-enumeration, read, destroy-enumeration sequence. SNMP queries answer the
 * authentication, fax and user-level questions. Downloads share a status field with
 * cancelDownload, so a cancel issued on another thread can stop the polling loops.
 */
using System;
using System.Text;
using System.Threading;
using System.Collections.Generic;
using OBROVIK.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.DocumentBoxInformation;
using OBROVIK.Utility.DomainModel.DeviceController;
using OBROVIK.Utility.DomainModel.TaskManager.Enum;
using System.IO;
using OBROVIK.AccessDevice.DeviceController.Core.Services;
using OBROVIK.AccessDevice.DeviceController.LoginController;
using OBROVIK.Utility.Common;
using OBROVIK.Utility.Ioc;
using Microsoft.Extensions.Logging;
using OBROVIK.AccessDevice.DocumentBoxController.ModelHandling;
using OBROVIK.AccessDevice.DeviceController.Core.Adaptors.Soap;
using OBROVIK.AccessDevice.DeviceController.Core.Services.Messaging;
using OBROVIK.AccessDevice.DocumentBoxController.ValueObjects;
using OBROVIK.AccessDevice.DocumentBoxController.Exceptions;
using System.Diagnostics;
using OBROVIK.AccessDevice.DeviceController.Core.Adaptors.Snmp;
using BoxInfoSoap = OBROVIK.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.DocumentBoxInformation;
using UserListSoap = OBROVIK.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.UserList;
using StoredDataSoap = OBROVIK.AccessDevice.DeviceController.Core.Services.Soap.JobOperation.StoredDataOperation;
using BOX_TYPE = OBROVIK.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.PanelSettings.BOX_TYPE;
using FILE_SEPARATION_TYPE = OBROVIK.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.FaxSettings.FILE_SEPARATION_TYPE;
using ON_OFF_TYPE = OBROVIK.AccessDevice.DeviceController.Core.Services.Soap.AuthenticationAuthorization.ON_OFF_TYPE;
using AVAILABLE_BOX_TYPE = OBROVIK.AccessDevice.DeviceController.Core.Services.Soap.DeviceInformationManagement.DeviceInformation.AVAILABLE_BOX_TYPE;
using AUTHENTICATION_TYPE = OBROVIK.AccessDevice.DeviceController.Core.Services.Soap.AuthenticationAuthorization.AUTHENTICATION_TYPE;
using USERTOKEN_ENTRY = OBROVIK.AccessDevice.DeviceController.Core.Services.Soap.AuthenticationAuthorization.USERTOKEN_ENTRY;
namespace OBROVIK.AccessDevice.DocumentBoxController
{
    /// <summary>
    /// Document Box Controller
    /// </summary>
    public class DocumentBoxController : IDocumentBoxController
    {

        #region public enum

        /// <summary>
        /// Public DLStatus
        /// </summary>
        #region public enum DLStatus
        /// <summary>
        /// Download Status
        /// </summary>
        public enum DLStatus
        {
            /// <summary>
            /// None
            /// </summary>
            None = 0,

            /// <summary>
            /// Running
            /// </summary>
            Running = 1,

            /// <summary>
            /// Canceling
            /// </summary>
            Canceling = 2,
        }
        #endregion

        /// <summary>
        /// Device Generations
        /// </summary>
        public enum DeviceGenerations
        {
            /// <summary>
            /// Unknown
            /// </summary>
            Unknown,

            /// <summary>
            /// Desk Top Model
            /// </summary>
            SF,

            /// <summary>
            /// WC1
            /// </summary>
            WC1,

            /// <summary>
            /// WC2
            /// </summary>
            WC2,

            /// <summary>
            /// WC3
            /// </summary>
            WC3
        }

        /// <summary>
        /// Device type for setting
        /// </summary>
        public enum DeviceType
        {
            /// <summary>
            /// WC2
            /// </summary>
            typeWC2,

            /// <summary>
            /// WC3
            /// </summary>
            typeWC3,

            /// <summary>
            /// Others
            /// </summary>
            typeUnknown
        }

        #endregion

        #region static loggers
        /// <summary>
        /// Resolved from the IoC container only when log is first read. It is shared by every
        /// controller instance because the field is static, so the first access from any instance
        /// fixes the logger for all of them.
        /// </summary>
        private static readonly Lazy<ILogger<DocumentBoxController>> lazyLogger = IoC.Instance().GetLazy<ILogger<DocumentBoxController>>();
        private static ILogger<DocumentBoxController> log
        {
            get
            {
                return lazyLogger.Value;
            }
        }
        #endregion

        #region private fields

        /// <summary>
        /// Appended as the very last byte of the security message when local-authentication framing
        /// is requested. GenerateSecurityMessage allocates one extra slot only in that case, so a
        /// message with this marker is exactly one byte longer than one without it.
        /// </summary>
        private const byte LOCAL_AUTHENTICATION = 0x01;

        /// <summary>
        /// Sent as the number field of the user enumeration request in getUserList. The page reads
        /// that follow are repeated until the device stops answering BUSY or NOERROR, so this value
        /// does not cap the total number of users returned.
        /// </summary>
        private const int maxReadUsersAtATime = 25;

        /// <summary>
        /// Shared download state. download and preview set it to Running, and cancelDownload sets
        /// it to Canceling. The polling loops in download, preview and GetNextFile set it back to
        /// None when they see the cancel, which is the change cancelDownload waits for before
        /// reporting success.
        /// </summary>
        private DocumentBoxController.DLStatus downloadStatus;

        /// <summary>
        /// Obtained in the constructor for every device type. Only the WC3 branches use it: login
        /// takes the user token from it and logout ends the session through it.
        /// </summary>
        private ILoginController loginController = null;

        bool _isDataChanged = false;

        /// <summary>
        /// Event manager from the factory. download registers a file-store-completed handler on it
        /// for the WC3 path and removes that handler when the download ends; GetNextFile also
        /// removes it on a cancel or a non-success result.
        /// </summary>
        private OBROVIK.AccessDevice.DeviceController.Core.Services.Messaging.IEventManager em = OBROVIK.AccessDevice.DeviceController.Core.Services.Messaging.EventManagerFactory.GetEventManager();

        private bool _stopLoginThread = true;

        /// <summary>
        /// Only the helper that matches the device type is created in the constructor, and the
        /// other stays null. Every method reaches a helper only inside a switch on _deviceType,
        /// which keeps calls away from the helper that was not built.
        /// </summary>
        private readonly DocumentBoxControllerWC2 _docBoxControllerWC2;
        private readonly DocumentBoxControllerWC3 _docBoxControllerWC3;

        /// <summary>
        /// Decides which branch each public method takes. typeUnknown makes most methods return
        /// null, false, zero or an empty value without contacting the device.
        /// </summary>
        private DeviceType _deviceType = DeviceType.typeUnknown;

        /// <summary>
        /// Set only by the WC2 branch of login and passed as the account to every WC2 helper call.
        /// GetUserLevel replaces a null value with an empty string before building its security
        /// message, and that replacement stays in the field afterwards.
        /// </summary>
        private string UserName = null;
        private string UserPassword = null;
        private string EncryptedUserPassword = null;
        /// <summary>
        /// Compared with LOCAL_AUTHENTICATION in GetUserLevel to decide whether the first security
        /// message carries the local-authentication byte. GetUserAuthenticationType returns it as
        /// held.
        /// </summary>
        private AUTHENTICATION_TYPE _authenticationType;
        private AUTHENTICATION_TYPE _deviceAuthenticationType;

        private Thread _loginThread;

        /// <summary>
        /// Raw address given to setServer or setServerSsl. The WC2 download and preview paths pass
        /// it to the HTTP file reader together with the job path, without any scheme or port added.
        /// </summary>
        private string ipAddress = null;
        /// <summary>
        /// Token from the WC3 login, also handed to the WC3 helper. logout uses it only when it is
        /// not null and leaves it in place afterwards.
        /// </summary>
        private USERTOKEN_ENTRY _userToken = null;
        /// <summary>
        /// Working folder that ends in a backslash once setTempPath has run. Thumbnails and
        /// previews are written beneath it, and preview builds its default and generated file names
        /// by plain string concatenation onto this value.
        /// </summary>
        private string tempPath = null;

        /// <summary>
        /// SNMP connection settings taken from the adaptor parameters. Every SNMP query builds a
        /// new SnmpTarget from them.
        /// </summary>
        private readonly SnmpParams _snmpParams;

        #endregion
        /// <summary>
        /// DocumentBoxController Constructor
        /// </summary>
        /// <param name="deviceName">Device Name</param>
        /// <param name="adaptorParams">Adaptor Params</param>
        public DocumentBoxController(string deviceName, OBROVIK.AccessDevice.DeviceController.Core.Adaptors.AdaptorParams adaptorParams)
        {
            
            downloadStatus = DocumentBoxController.DLStatus.None;
            _deviceType = DeviceType.typeUnknown;
            _snmpParams = adaptorParams.AdaptorSnmpParams;
            // The generation is looked up by device name and compared below by exact,
            // case-sensitive string equality. Only "WC2" and "WC3" select a back end; any other
            // value, including null, leaves the type unknown.
            String deviceGeneration = OBROVIK.AccessDevice.DeviceController.DeviceController.GetDeviceGeneration(deviceName);

            // Created for every device type with an empty third argument, although only the WC3
            // branches of login and logout call it.
            loginController = OBROVIK.AccessDevice.DeviceController.LoginController.LoginController.GetLoginController(adaptorParams, deviceName, string.Empty);

            if (deviceGeneration == "WC2")
            {
                _deviceType = DeviceType.typeWC2;
            }
            else if (deviceGeneration == "WC3")
            {
                _deviceType = DeviceType.typeWC3;
            }
            else
            {
                _deviceType = DeviceType.typeUnknown;
            }

            // Builds only the helper for the chosen type. With an unknown type neither helper
            // exists, which is why every method switches on _deviceType before touching one.
            switch (_deviceType)
            {
                case DeviceType.typeWC2:
                    _docBoxControllerWC2 = new DocumentBoxControllerWC2();
                    break;
                case DeviceType.typeWC3:
                    _docBoxControllerWC3 = new DocumentBoxControllerWC3();
                    break;
            }

        }

        /// <summary>
        /// DownloadStatus
        /// </summary>
        public DocumentBoxController.DLStatus DownloadStatus
        {
            get { return downloadStatus; }
        }

        /// <summary>
        /// Check ISDataChanged
        /// </summary>
        public bool isDataChanged
        {
            set
            {
                _isDataChanged = value;
            }
            get
            {
                return _isDataChanged;
            }
        }

        /// <summary>
        /// Get DocumentBox Controller
        /// </summary>
        /// <param name="deviceName">DeviceName</param>
        /// <param name="adaptorParams">Adaptor Params</param>
        /// <returns>IDocumentBoxController</returns>
        public static IDocumentBoxController GetController(string deviceName, OBROVIK.AccessDevice.DeviceController.Core.Adaptors.AdaptorParams adaptorParams)
        {
            // Each call builds a new controller. State such as credentials, token, server address,
            // temp path and download status is therefore not shared between two controllers made
            // for the same device.
            return new DocumentBoxController(deviceName, adaptorParams);
        }

        /// <summary>
        /// Get device Authentication Type
        /// </summary>
        /// <returns>Authentication Type</returns>
        public AUTHENTICATION_TYPE GetDeviceAuthenticationType()
        {
            return _deviceAuthenticationType;
        }

        /// <summary>
        /// GetUserAuthenticationType
        /// </summary>
        /// <returns> Authentication Type</returns>
        public AUTHENTICATION_TYPE GetUserAuthenticationType()
        {
            return _authenticationType;
        }

        /// <summary>
        /// Property access method of the member variable for DeviceType
        /// </summary>
        public DeviceType DeviceTypeValue
        {
            get { return _deviceType; }
            // The setter only changes which branch later calls take. It does not build a helper,
            // so after a change each method still reaches the helper created by the constructor
            // through the branch for the new type.
            set { _deviceType = value; }
        }

        /// <summary>
        /// BoxGroupModel is compared with a device model name, and it is confirmed whether that model is supported.
        /// </summary>
        /// <param name="modelName">Model Name</param>
        /// <returns>True, if it is supported</returns>
        public static bool CheckSupportedModel(string modelName)
        {
            // A static check against the model handler's document-box group list. It needs neither
            // a device connection nor a controller instance.
            return ModelHandler.GetModelHandler().DocBoxGroupModelHandler.CheckModel(modelName);
        }

        /// <summary>
        /// IsAuthenticationMode
        /// </summary>
        /// <returns> Yes / No</returns>
        public bool IsAuthenticationMode()
        {
            // Answers from a single SNMP GET. A numeric value of 4 gives false and any other
            // numeric value gives true; a non-zero error status or a missing value also gives
            // false.
            bool isAuthMode = false;
            // A new target and adaptor are built on each call from _snmpParams, as in the other
            // SNMP methods of this class.
            SnmpTarget snmpTarget = new SnmpTarget(_snmpParams.ToHashtable());
            SnmpAdaptor snmpAdaptor = new SnmpAdaptor();
            SnmpData resultData = null;
            SnmpValue value = null;
            // GetUserLevel reads the same OID for its baseline result, where 4 likewise maps to
            // Anonymous and any other number to User.
            resultData = snmpAdaptor.SendGet(snmpTarget, "1.3.6.1.4.1.1347.42.23.1.8.0");
            if (resultData.ErrorStatus == 0)
            {
                value = resultData.ToValue(0);
                if (value != null)
                {
                    if (value.Num == 4L)
                    {
                        isAuthMode = false;
                    }
                    else
                    {
                        isAuthMode = true;
                    }
                }
            }
            return isAuthMode;
        }

        /// <summary>
        /// Determines whether there is a Fax Option or not.
        /// </summary>
        /// <returns>True, if it is supported</returns>
        public bool IsFaxOption()
        {
            // True only when the SNMP GET succeeds and returns exactly 2. An error status, a
            // missing value or any other number gives false.
            bool isFaxOption = false;
            SnmpTarget snmpTarget = new SnmpTarget(_snmpParams.ToHashtable());
            SnmpAdaptor snmpAdaptor = new SnmpAdaptor();
            SnmpData resultData = null;
            SnmpValue value = null;
            // Reads a different OID from IsAuthenticationMode; only the numeric field of the first
            // returned value is compared.
            resultData = snmpAdaptor.SendGet(snmpTarget, "1.3.6.1.4.1.1347.45.8.1.1.14.4");
            if (resultData.ErrorStatus == 0)
            {
                value = resultData.ToValue(0);
                if (value != null)
                {
                    if (value.Num == 2L)
                    {
                        isFaxOption = true;
                    }
                    else
                    {
                        isFaxOption = false;
                    }
                }
            }
            return isFaxOption;
        }

        /// <summary>
        /// Suppores Overwrite Option
        /// </summary>
        /// <returns>Enable or not</returns>
        public bool get_overwrite_setting_enable()
        {
            // Capability table by device type: WC3 allows the overwrite setting, WC2 does not, and
            // an unknown type keeps the false default.
            bool OverWriteOptionEnable = false;
            switch (_deviceType)
            {
                case DeviceType.typeWC2:
                    OverWriteOptionEnable = false;
                    break;
                case DeviceType.typeWC3:
                    OverWriteOptionEnable = true;
                    break;
            }
            return OverWriteOptionEnable;
        }


        /// <summary>
        /// Suppores Usage Restriction Change Option
        /// </summary>
        /// <returns>Enable or not</returns>
        public bool get_usage_restriction_change_enable()
        {
            // The reverse of get_overwrite_setting_enable: only WC2 reports that the usage
            // restriction can be changed, while WC3 and unknown devices report false.
            bool UsageChangeEnable = false;
            switch (_deviceType)
            {
                case DeviceType.typeWC2:
                    UsageChangeEnable = true;
                    break;
                case DeviceType.typeWC3:
                    UsageChangeEnable = false;
                    break;
            }
            return UsageChangeEnable;
        }


        /// <summary>
        /// Get Max Docuemnt Name length
        /// </summary>
        /// <returns>Length</returns>
        public int get_max_document_name_length()
        {
            // Maximum document name length per type: 30 for WC2, 64 for WC3, and 0 for an unknown
            // device.
            int nLength = 0;

            switch (_deviceType)
            {
                case DeviceType.typeWC2:
                    nLength = 30;
                    break;
                case DeviceType.typeWC3:
                    nLength = 64;
                    break;
            }

            return nLength;
        }

        /// <summary>
        /// Get_device_generationtype
        /// </summary>
        /// <returns> Device generation type</returns>
        public string get_device_generationtype()
        {
            // The reverse of the constructor's mapping, turning the type back into the generation
            // string. The default branch covers typeUnknown.
            switch (_deviceType)
            {
                case DeviceType.typeWC2:
                    return "WC2";
                case DeviceType.typeWC3:
                    return "WC3";
                default:
                    return "Unknown";
            }
        }

        /// <summary>
        /// Generate Security Message
        /// </summary>
        /// <param name="user">User Object</param>
        /// <param name="isLocalAuth">Is LocalAuth or Not</param>
        /// <returns>Message Data</returns>
        private static byte[] GenerateSecurityMessage(UserValue user, bool isLocalAuth)
        {
            // Builds a length-prefixed credential message. It holds one byte with the login
            // length, the UTF-8 login, one byte with the password length and the UTF-8 password,
            // plus one trailing LOCAL_AUTHENTICATION byte for local authentication. For login "ab"
            // and password "xyz" with local authentication, the array is 8 bytes: 2, a, b, 3, x,
            // y, z, 1.
            UTF8Encoding u8 = new UTF8Encoding();
            byte[] securityMessage;
            // UTF8Encoding.GetBytes throws on a null string. This is why GetUserLevel turns null
            // credentials into empty strings before calling this method.
            byte[] userLogin = u8.GetBytes(user.UserLogin);
            byte[] userPassword = u8.GetBytes(user.UserPassword);
            // The lengths are cast to byte, so this layout holds only while each UTF-8 encoding is
            // at most 255 bytes long. Characters outside ASCII take more than one byte each, so
            // the byte count can exceed the character count.
            byte userLoginLen = (byte)userLogin.Length;
            byte userPasswordLen = (byte)userPassword.Length;

            if (isLocalAuth)
            {
                // Total size is one length byte and the data for each field, plus one marker byte
                // for local authentication. Empty login and password give 3 bytes with the marker
                // and 2 without it.
                securityMessage = new byte[1 + userLoginLen + 1 + userPasswordLen + 1];
            }
            else
            {
                securityMessage = new byte[1 + userLoginLen + 1 + userPasswordLen];
            }

            // Offsets follow the layout. The login length goes at 0, the login starts at 1, the
            // password length sits at 1 + login length, and the password starts right after it.
            new byte[] { userLoginLen }.CopyTo(securityMessage, 0);
            userLogin.CopyTo(securityMessage, 1);
            new byte[] { userPasswordLen }.CopyTo(securityMessage, 1 + userLoginLen);
            userPassword.CopyTo(securityMessage, 1 + userLoginLen + 1);
            if (isLocalAuth)
            {
                securityMessage[securityMessage.Length - 1] = LOCAL_AUTHENTICATION;
            }

            return securityMessage;
        }

        /// <summary>
        /// Get available Box type wise
        /// </summary>
        /// <param name="deviceId">Device ID</param>
        /// <param name="modelName">ModelName</param>
        /// <returns>agreed or Not</returns>
        public bool getAvailableBoxType(String deviceId, String modelName)
        {
            // Starts from true. A model whose logic type is not 2, or a WC2 or unknown device,
            // therefore answers true without any device request.
            bool ret = true;

            //
            // for get_available_box_type command
            //
            AVAILABLE_BOX_TYPE[] available_box_type = null;
            // Fixed identifier passed to the model handler together with the model name. Only a
            // returned logic type of 2 leads to the device query and the checks below.
            int Model_ID = 5098;
            int logic_Type = -1;
            // logic_Type starts at -1 and is replaced by the handler's answer. Equals(2) compares
            // the boxed value, which matches only when the integer is exactly 2.
            logic_Type = OBROVIK.AccessDevice.DeviceController.ModelHandler.getModelHandler().getLogicType(Model_ID, modelName);

            if (logic_Type.Equals(2))
            {
                // Only WC3 sends get_available_box_type. On WC2 and unknown devices the array
                // stays null, and the loop below then runs over an empty array.
                switch (_deviceType)
                {
                    case DeviceType.typeWC2:

                        break;

                    case DeviceType.typeWC3:
                        {
                            //
                            // command request
                            //
                            get_available_box_typeRequest get_available_box_typeRequest = new get_available_box_typeRequest
                            {
                            };

                            //
                            // command response
                            //
                            get_available_box_typeResponse get_available_box_typeResponse = new get_available_box_typeResponse();

                            //
                            // send aurora command
                            //
                            get_available_box_typeResponse = this._docBoxControllerWC3.get_available_box_type(get_available_box_typeRequest);

                            // The response's type array may be null, and the loop below
                            // substitutes an empty array in that case, which keeps the answer
                            // true.
                            available_box_type = get_available_box_typeResponse.type;
                        }
                        break;

                    default:
                        break;
                }

                // Traced result rule: an entry named NONE anywhere makes the answer false, and a
                // list holding only USB_BOX is false. USB_BOX together with any other entry that
                // is not NONE stays true, and an empty list stays true.
                foreach (AVAILABLE_BOX_TYPE available_box_typein in available_box_type ?? new AVAILABLE_BOX_TYPE[0])
                {
                    if (!available_box_typein.ToString().Equals("NONE"))
                    {
                        // Entries are compared by their enum member names. The length check looks
                        // at the whole array, so USB_BOX fails only when it is the sole entry.
                        if (available_box_typein.ToString().Equals("USB_BOX") && available_box_type.Length.Equals(1))
                        {
                            ret = false;
                        }
                    }
                    else
                    {
                        ret = false;
                    }
                }
            }

            return ret;
        }


        /// <summary>
        /// Execute Login
        /// </summary>
        /// <param name="userName">User name</param>
        /// <param name="userPassword">User Password</param>
        /// <param name="isLocalAuthMode">Is Local Authentication Mode or not</param>
        /// <exception cref="Exception">Communication with Device is not possible.</exception>
        /// <returns>True or false</returns>
        public bool login(string userName, string userPassword, bool isLocalAuthMode)
        {
            // WC2 keeps the credentials for later helper calls and succeeds without contacting the
            // device. WC3 logs in through the login controller and shares the token with the WC3
            // helper. An unknown type returns false.
            bool ret = false;
            switch (_deviceType)
            {
                case DeviceType.typeWC2:
                    UserName = userName;
                    UserPassword = userPassword;
                    ret = true;
                    break;

                case DeviceType.typeWC3:
                    try
                    {
                        // Any exception from the login controller, including one raised while
                        // reading UserToken, becomes a false return. In that case _userToken keeps
                        // whatever value it held before.
                        _userToken = loginController.Login(false).UserToken;
                        // The same token object is stored both here and in the WC3 helper, so
                        // logout and the helper's requests see one value.
                        _docBoxControllerWC3.UserToken = _userToken;
                    }
                    catch (Exception)
                    {
                        return false;
                    }
                    // Reached only when the login call and both token assignments completed
                    // without throwing.
                    ret = true;
                    break;

                default:
                    break;
            }

            return ret;
        }

        /// <summary>
        /// Execute Logout
        /// </summary>
        /// <exception cref="Exception">Communication with Device is not possible.</exception>
        /// <returns>True or false</returns>
        public bool logout()
        {
            // WC2 only reports success because its login stored credentials and opened nothing.
            // WC3 ends the session through the login controller when a token was obtained.
            bool ret = false;
            switch (_deviceType)
            {
                case DeviceType.typeWC2:
                    ret = true;
                    break;

                case DeviceType.typeWC3:
                    // Without a successful WC3 login the token is null and no logout request is
                    // sent. The token field is not cleared after logout.
                    if (_userToken != null)
                    {
                        loginController.Logout(_userToken);
                    }
                    break;
                default:
                    break;
            }

            return ret;
        }

        /// <summary>
        /// Set IP Address
        /// </summary>
        /// <param name="deviceName">Device Name</param>
        /// <param name="ipAddress">IP Address</param>
        /// <exception cref="Exception">Communication with Device is not possible.</exception>
        /// <returns>True or false</returns>
        public bool setServer(string deviceName, string ipAddress)
        {
            // Builds the service URL for the chosen back end and keeps the raw address for later
            // HTTP downloads. WC2 uses the /SOAP/BoxService path on the default HTTP port; WC3
            // uses the box_information path on port 9090.
            bool ret = false;
            string modifyIP = string.Empty;
            switch (_deviceType)
            {
                case DeviceType.typeWC2:
                    string url = "http://" + ipAddress + "/SOAP/BoxService";
                    // The WC2 address is inserted into the URL exactly as given.
                    _docBoxControllerWC2.SetServer(url);
                    ret = true;
                    break;

                case DeviceType.typeWC3:
                    // An address with a '%' carries a zone index after the IPv6 address. The code
                    // first tries to add an fe80::/64 route on that interface with the ipv6 tool,
                    // falls back to netsh if that throws, and ignores a failure of both.
                    if (ipAddress.Contains("%"))
                    {
                        // Takes everything after the first '%'. For an address ending in %12 the
                        // route is "12", and the bracketed host keeps the whole address, including
                        // the % part, inside the URL.
                        string route = ipAddress.Substring(ipAddress.IndexOf("%") + 1, ipAddress.Length - ipAddress.IndexOf("%") - 1);
                        modifyIP = "[" + ipAddress + "]";
                        try
                        {
                            ipv6rtu(route);
                        }
                        catch (Exception)
                        {
                            try
                            {
                                netshipv6(route);
                            }
                            catch (Exception)
                            {
                            }
                        }
                        string url3 = "http://" + modifyIP + ":9090/ws/km-wsdl/setting/box_information";
                        _docBoxControllerWC3.SetServer(url3);
                    }
                    else if (ipAddress.Contains(":"))
                    {
                        modifyIP = "[" + ipAddress + "]";
                        string url2 = "http://" + modifyIP + ":9090/ws/km-wsdl/setting/box_information";
                        _docBoxControllerWC3.SetServer(url2);
                    }
                    else
                    {
                        // Host names and IPv4 addresses go into the URL unchanged.
                        string url1 = "http://" + ipAddress + ":9090/ws/km-wsdl/setting/box_information";
                        _docBoxControllerWC3.SetServer(url1);
                    }

                    // WC3 reports success whether or not the route commands ran, because their
                    // exceptions are swallowed above.
                    ret = true;
                    break;

                default:
                    break;
            }
            // Stored for every device type, including unknown ones, so WC2 download and preview
            // can reach the device later.
            this.ipAddress = ipAddress;
            return ret;
        }

        /// <summary>
        /// Set IP Address with ssl
        /// </summary>
        /// <param name="deviceName">Device Name</param>
        /// <param name="ipAddress">IP Address</param>
        /// <exception cref="Exception">Communication with Device is not possible.</exception>
        /// <returns>True or false</returns>
        public bool setServerSsl(string deviceName, string ipAddress)
        {
            // Same address handling as setServer, but with https. The WC2 path is unchanged and
            // WC3 uses port 9091 instead of 9090; the zone-index route setup is repeated here as
            // well.
            bool ret = false;
            string modifyIP = string.Empty;
            switch (_deviceType)
            {
                case DeviceType.typeWC2:
                    string url = "https://" + ipAddress + "/SOAP/BoxService";
                    _docBoxControllerWC2.SetServer(url);
                    ret = true;
                    break;

                case DeviceType.typeWC3:

                    if (ipAddress.Contains("%"))
                    {
                        // The same route extraction as setServer: the text after the first '%'
                        // names the interface handed to the route commands.
                        string route = ipAddress.Substring(ipAddress.IndexOf("%") + 1, ipAddress.Length - ipAddress.IndexOf("%") - 1);
                        modifyIP = "[" + ipAddress + "]";
                        try
                        {
                            ipv6rtu(route);
                        }
                        catch (Exception)
                        {
                            try
                            {
                                netshipv6(route);
                            }
                            catch (Exception)
                            {
                            }
                        }
                        string url3 = "https://" + modifyIP + ":9091/ws/km-wsdl/setting/box_information";
                        _docBoxControllerWC3.SetServer(url3);
                    }
                    else if (ipAddress.Contains(":"))
                    {
                        modifyIP = "[" + ipAddress + "]";
                        string url2 = "https://" + modifyIP + ":9091/ws/km-wsdl/setting/box_information";
                        _docBoxControllerWC3.SetServer(url2);
                    }
                    else
                    {
                        string url1 = "https://" + ipAddress + ":9091/ws/km-wsdl/setting/box_information";
                        _docBoxControllerWC3.SetServer(url1);
                    }

                    ret = true;
                    break;

                default:
                    break;
            }

            // As in setServer, the raw address is kept without scheme or port, so a later WC2
            // download fetches over whatever scheme the HTTP file reader uses.
            this.ipAddress = ipAddress;

            return ret;

        }

        /// <summary>
        /// Update IPv6 routing table with the ipv6 tool
        /// </summary>
        /// <param name="route">route to device</param>
        /// <exception cref="Exception">Communication with Device is not possible.</exception>
        private static void ipv6rtu(string route)
        {
            // The route is inserted directly into a process argument string, so only text that
            // passes IsValidRoute is used. Anything else returns without an exception, and
            // setServer then does not try netsh either.
            if (!IsValidRoute(route))
            {
                return;
            }
            // The route is the last token: for route "12" the command run is ipv6 rtu fe80::/64
            // 12.
            string route2 = "rtu fe80::/64 " + route;
            System.Diagnostics.Process process = new System.Diagnostics.Process();
            process.StartInfo.CreateNoWindow = true;
            // Process.Start throws when the program cannot be started, for example when no ipv6
            // executable is found. That exception is what makes setServer fall back to netsh.
            process.StartInfo.FileName = "ipv6";
            process.StartInfo.Arguments = route2;
            process.Start();
            // The process is not waited on. The half-second pause gives it time to run before the
            // URL is used, and Dispose releases the process handle without stopping the process.
            System.Threading.Thread.Sleep(500);
            process.Dispose();

        }

        /// <summary>
        /// Update IPv6 routing table with netsh
        /// </summary>
        /// <param name="route">route to device</param>
        /// <exception cref="Exception">Communication with Device is not possible.</exception>
        private static void netshipv6(string route)
        {
            // Same guard and launch pattern as ipv6rtu, but with netsh. Exceptions propagate to
            // setServer, which ignores them.
            if (!IsValidRoute(route))
            {
                return;
            }
            // For route "12" the command run is netsh interface ipv6 add route fe80::/64 12.
            string route2 = "interface ipv6 add route fe80::/64 " + route;

            System.Diagnostics.Process process = new System.Diagnostics.Process();
            process.StartInfo.CreateNoWindow = true;
            process.StartInfo.FileName = "netsh";
            process.StartInfo.Arguments = route2;
            process.Start();
            System.Threading.Thread.Sleep(500);
            process.Dispose();

        }

        /// <summary>
        /// Checks that the route is a plain interface identifier
        /// </summary>
        /// <param name="route">route to device</param>
        /// <returns>True, if it can be passed as an argument</returns>
        private static bool IsValidRoute(string route)
        {
            // Accepts only letters, digits, '.', '-' and '_', so the route stays one argument
            // token without spaces or quotes. "12" and "eth0" pass, while "12 x", an empty string
            // or null fail. char.IsLetterOrDigit also accepts non-ASCII letters and digits.
            if (string.IsNullOrEmpty(route))
            {
                return false;
            }
            foreach (char c in route)
            {
                if (!char.IsLetterOrDigit(c) && c != '.' && c != '-' && c != '_')
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Converts a document name into a single file name component
        /// </summary>
        /// <param name="name">document name</param>
        /// <returns>File name without directory separators or invalid characters</returns>
        private static string ToFileName(string name)
        {
            // Null and empty names are returned unchanged. The thumbnail and preview callers then
            // build a path that holds only the folder and the suffix.
            if (string.IsNullOrEmpty(name))
            {
                return name;
            }
            // Each character that is a path separator or invalid in a file name on the current
            // platform becomes '_', so the length is kept and the result is a single path
            // component. For example, "a/b\c" becomes "a_b_c".
            char[] invalidChars = Path.GetInvalidFileNameChars();
            StringBuilder fileName = new StringBuilder(name.Length);
            foreach (char c in name)
            {
                if (c == '/' || c == '\\' || Array.IndexOf(invalidChars, c) >= 0)
                {
                    fileName.Append('_');
                }
                else
                {
                    fileName.Append(c);
                }
            }
            return fileName.ToString();
        }

        /// <summary>
        /// Set Temp Path
        /// </summary>
        /// <param name="tempPath">Temp Path</param>
        /// <exception cref="Exception">Communication with Device is not possible.</exception>
        /// <returns>True or false</returns>
        public bool setTempPath(string tempPath)
        {
            // Creates the folder if needed, then passes it to the active helper with a backslash
            // appended and keeps the same form for thumbnails and previews.
            bool ret = false;
            // Directory.CreateDirectory also creates missing parent folders. It throws for invalid
            // paths or missing permission, and then neither helper nor field is updated.
            if (!Directory.Exists(tempPath))
            {
                Directory.CreateDirectory(tempPath);
            }
            switch (_deviceType)
            {
                case DeviceType.typeWC2:
                    // Both helpers receive the same folder with a backslash appended, matching the
                    // value stored at the end.
                    _docBoxControllerWC2.setTempPath(tempPath + "\\");
                    break;

                case DeviceType.typeWC3:
                    _docBoxControllerWC3.setTempPath(tempPath + "\\");
                    break;

                default:
                    break;
            }
            // preview concatenates file names directly onto this value, which is why the trailing
            // backslash is stored with it.
            this.tempPath = tempPath + "\\";
            return ret;
        }

        /// <summary>
        /// Get UserLevel
        /// </summary>
        /// <exception cref="Exception">Communication with Device is not possible.</exception>
        /// <returns>User Level Value</returns>
        public UserLevelType GetUserLevel()
        {
            // Derives the user's level in three SNMP steps. It reads the authentication state,
            // then writes the credential message to an entry OID and reads it back, where "F"
            // means Administrator. If the first read-back was not "F", it retries with the
            // local-authentication marker. Before returning normally, the entry OID is overwritten
            // with a fixed 15-byte value.
            UserLevelType ret = UserLevelType.Anonymous;
            // GenerateSecurityMessage needs non-null strings, so missing credentials become empty
            // strings. On WC3 they are usually empty, because the WC3 branch of login does not
            // store them.
            if (UserName == null)
            {
                // These assignments change the stored fields, so later WC2 helper calls also
                // receive empty strings instead of null.
                UserName = string.Empty;
            }
            if (UserPassword == null)
            {
                UserPassword = string.Empty;
            }
            bool isLocalAuth = _authenticationType == AUTHENTICATION_TYPE.LOCAL_AUTHENTICATION;
            // The first message follows the stored authentication type: the local-authentication
            // byte is added only when _authenticationType is LOCAL_AUTHENTICATION.
            byte[] securityMessage = GenerateSecurityMessage(
                new UserValue(UserName, UserPassword),
                isLocalAuth);

            // The message travels as an SNMP octet string in the SET requests below.
            SnmpValue snmpValue = new SnmpValue(
                SnmpValue.OCTET_STRING,
                securityMessage);

            SnmpTarget target = new SnmpTarget(_snmpParams.ToHashtable());
            SnmpAdaptor adaptor = new SnmpAdaptor();
            // The baseline comes from the same OID as IsAuthenticationMode: 4 gives Anonymous and
            // any other number gives User. An SNMP error or a missing value leaves Anonymous.
            SnmpData data = adaptor.SendGet(target, "1.3.6.1.4.1.1347.42.23.1.8.0");
            if (data.ErrorStatus == 0)
            {
                SnmpValue value = data.ToValue(0);
                if (value != null)
                {
                    ret = value.Num == 4L ? UserLevelType.Anonymous : UserLevelType.User;
                }
            }

            // The SET result is not checked directly. The GET of the same OID that follows decides
            // whether the credentials raised the level.
            adaptor.SendSet(target, "1.3.6.1.4.1.1347.42.24.1.6.0", snmpValue);
            SnmpData checkMIBdata = adaptor.SendGet(target, "1.3.6.1.4.1.1347.42.24.1.6.0");
            // Stays true unless the first read-back equals "F", and it gates the second attempt
            // below.
            bool isServicemanEntryUn = true;
            if (checkMIBdata.ErrorStatus == 0)
            {
                SnmpValue value = checkMIBdata.ToValue(0);
                if (value != null)
                {
                    byte[] optionByte = value.Octet;

                    if (optionByte != null)
                    {
                        // The read-back bytes are decoded as UTF-8 and must equal exactly "F".
                        // Only then does the level become Administrator and the second attempt get
                        // skipped.
                        string entryState = Encoding.UTF8.GetString(optionByte);
                        if (entryState.Equals("F"))
                        {
                            isServicemanEntryUn = false;
                            ret = UserLevelType.Administrator;
                        }
                    }
                }
            }
            // The second attempt runs when the first read-back was not "F" and the read-back
            // status is not an SNMP set failure. It always uses local-authentication framing, so
            // on a local-authentication device it sends the same message again.
            if (isServicemanEntryUn && checkMIBdata.OpStatus != OBROVIK.AccessDevice.DeviceController.Core.Adaptors.Snmp.OperationStatus.SnmpSetFailure)
            {
                securityMessage = GenerateSecurityMessage(
                    new UserValue(UserName, UserPassword),
                    true);

                // Rebuilt with the local-authentication byte regardless of _authenticationType.
                snmpValue = new SnmpValue(
                SnmpValue.OCTET_STRING,
                securityMessage);

                adaptor.SendSet(target, "1.3.6.1.4.1.1347.42.24.1.6.0", snmpValue);
                checkMIBdata = adaptor.SendGet(target, "1.3.6.1.4.1.1347.42.24.1.6.0");
                if (checkMIBdata.ErrorStatus == 0)
                {
                    SnmpValue value = checkMIBdata.ToValue(0);
                    if (value != null)
                    {
                        byte[] optionByte = value.Octet;
                        if (optionByte != null)
                        {
                            string entryState = Encoding.UTF8.GetString(optionByte);
                            if (entryState.Equals("F"))
                            {
                                // A second "F" also gives Administrator; otherwise the level stays
                                // at the baseline read above.
                                ret = UserLevelType.Administrator;
                            }
                        }
                    }
                }
            }
            // Written on every path that reaches the end, after one attempt or both, so the
            // credential message in the entry is replaced before returning. The SET result is not
            // checked.
            byte[] initByte = { 0x46, 0x46, 0x46, 0x46, 0x46, 0x46, 0x46, 0x46, 0x46, 0x46, 0x46, 0x46, 0x46, 0x46, 0x46 };
            SnmpValue initValue = new SnmpValue(
            SnmpValue.OCTET_STRING,
            initByte);
            adaptor.SendSet(target, "1.3.6.1.4.1.1347.42.24.1.6.0", initValue);

            return ret;
        }

        /// <summary>
        /// Get AnonymousUser Value
        /// </summary>
        /// <exception cref="Exception">Communication with Device is not possible.</exception>
        /// <returns>AnonymousUser UserValue</returns>
        public UserValue GetAnonymousUser()
        {
            // Anonymous identity per type. WC2 uses the fixed id "6001" with the name Anonymous
            // and an empty password, WC3 uses empty strings in every field, and an unknown device
            // gets null.
            UserValue user = new UserValue();
            switch (_deviceType)
            {
                case DeviceType.typeWC2:
                    user.UserID = "6001";
                    user.UserLogin = "Anonymous";
                    user.UserName = "Anonymous";
                    user.UserNameKana = "Anonymous";
                    user.UserPassword = "";
                    break;

                case DeviceType.typeWC3:
                    user.UserID = String.Empty;
                    user.UserLogin = String.Empty;
                    user.UserName = String.Empty;
                    user.UserNameKana = String.Empty;
                    user.UserPassword = String.Empty;
                    break;

                default:
                    user = null;
                    break;
            }

            return user;
        }

        /// <summary>
        /// Get User List
        /// </summary>
        /// <exception cref="Exception">Communication with Device is not possible.</exception>
        /// <returns>User List</returns>
        public UserListValue getUserList()
        {
            // WC2 delegates to the helper with the stored credentials. WC3 first calls
            // GetUserLevel, which runs its own SNMP requests, and lists users only for User or
            // Administrator levels. For those levels it creates an enumeration, reads pages,
            // converts numeric login names to ids and destroys the enumeration. Anonymous access
            // and unknown devices get an empty list.
            UserListValue ret;
            switch (_deviceType)
            {
                case DeviceType.typeWC2:
                    ret = _docBoxControllerWC2.getUserList(UserName, UserPassword);
                    break;

                case DeviceType.typeWC3:
                    {
                        // Every WC3 user-list call includes GetUserLevel's SNMP reads and writes,
                        // including the final reset of the entry OID.
                        UserLevelType userLevel = this.GetUserLevel();

                        if ((userLevel == UserLevelType.Administrator) || (userLevel == UserLevelType.User))
                        {
                            //
                            // command request
                            //
                            UserListSoap.create_user_information_enumerationRequest create_user_information_enumerationRequest = new UserListSoap.create_user_information_enumerationRequest();
                            // The page size is passed with the create request; the read loop below
                            // does not limit how many pages it collects.
                            create_user_information_enumerationRequest.number = maxReadUsersAtATime;

                            //
                            // command response
                            //
                            UserListSoap.create_user_information_enumerationResponse create_user_information_enumerationResponse;

                            //
                            // send aurora command
                            //
                            do
                            {
                                //
                                // send request
                                //
                                create_user_information_enumerationResponse = this._docBoxControllerWC3.create_user_information_enumeration(create_user_information_enumerationRequest);

                                //
                                // retry while busy
                                //
                                if (create_user_information_enumerationResponse.result == UserListSoap.RESULT_CODE_TYPE.BUSY_ANOTHER_OPERATION)
                                {
                                    // While the device reports BUSY_ANOTHER_OPERATION, the same
                                    // create request is sent again after five seconds. There is no
                                    // attempt limit, so a device that stays in that state keeps
                                    // this loop running.
                                    TimeSpan busyWait = TimeSpan.FromSeconds(5);
                                    System.Threading.Thread.Sleep(busyWait);
                                }
                            }
                            while (create_user_information_enumerationResponse.result == UserListSoap.RESULT_CODE_TYPE.BUSY_ANOTHER_OPERATION);

                            //
                            // command request
                            //
                            UserListSoap.get_user_information_listRequest get_user_information_listRequest = new UserListSoap.get_user_information_listRequest();
                            // The enumeration handle from the create call ties the page reads and
                            // the later destroy call to the same listing.
                            get_user_information_listRequest.enumeration = create_user_information_enumerationResponse.enumeration;

                            //
                            // command response
                            //
                            UserListSoap.get_user_information_listResponse get_user_information_listResponse = null;
                            // Pages are collected in the list across reads. The array is stored
                            // back into the response only once a NOERROR_REMAIN page arrives.
                            UserListSoap.USER_INFORMATION_ENTRY[] userInfoList = new UserListSoap.USER_INFORMATION_ENTRY[0];
                            List<UserListSoap.USER_INFORMATION_ENTRY> userInfoEntryList = new List<UserListSoap.USER_INFORMATION_ENTRY>();
                            //
                            // send aurora command
                            //
                            do
                            {
                                get_user_information_listResponse = this._docBoxControllerWC3.get_user_information_list(get_user_information_listRequest);

                                if (get_user_information_listResponse == null)
                                {
                                    // A null response ends the call at once with an empty list.
                                    return new UserListValue();
                                }

                                //
                                // get next data while busy
                                //
                                if (get_user_information_listResponse.result == UserListSoap.RESULT_CODE_TYPE.BUSY)
                                {
                                    //
                                    // wait some time
                                    //
                                    System.Threading.Thread.Sleep(300);
                                }

                                //
                                // something success
                                //
                                if (get_user_information_listResponse.result == UserListSoap.RESULT_CODE_TYPE.NOERROR)
                                {
                                    // Per the loop condition below, NOERROR means another read
                                    // follows: its entries are kept and the loop asks again.
                                    userInfoEntryList.AddRange(get_user_information_listResponse.user_information);
                                }

                                // NOERROR_REMAIN ends the loop. Its entries are added, and the
                                // whole collected set replaces this response's own entries. For
                                // example, NOERROR with 25, NOERROR with 25, then NOERROR_REMAIN
                                // with 10 gives 60 entries.
                                if (get_user_information_listResponse.result == UserListSoap.RESULT_CODE_TYPE.NOERROR_REMAIN)
                                {
                                    userInfoEntryList.AddRange(get_user_information_listResponse.user_information);

                                    userInfoList = userInfoEntryList.ToArray();

                                    get_user_information_listResponse.user_information = userInfoList;
                                }
                            }
                            // Only BUSY and NOERROR continue. Any other result, including an
                            // error, ends the reads, and the last response is used as it stands.
                            while (
                                (get_user_information_listResponse.result == UserListSoap.RESULT_CODE_TYPE.BUSY)
                                ||
                                (get_user_information_listResponse.result == UserListSoap.RESULT_CODE_TYPE.NOERROR)
                            );

                            //
                            // convert
                            // login_user_name => id
                            //
                            foreach (UserListSoap.USER_INFORMATION_ENTRY userInfo in get_user_information_listResponse.user_information)
                            {
                                int id;
                                // Login names that parse as integers, such as "1024", become the
                                // entry's id. Other names keep whatever id the device sent.
                                if (int.TryParse(userInfo.login_user_name, out id))
                                {
                                    userInfo.id = id;
                                }
                            }

                            //
                            // command request
                            //
                            UserListSoap.destroy_user_information_enumerationRequest destroy_user_information_enumerationRequest = new UserListSoap.destroy_user_information_enumerationRequest();
                            // Closes the enumeration opened above, using the handle from the
                            // create response; the destroy response is not read.
                            destroy_user_information_enumerationRequest.enumeration = create_user_information_enumerationResponse.enumeration;

                            //
                            // send aurora command
                            //
                            this._docBoxControllerWC3.destroy_user_information_enumeration(destroy_user_information_enumerationRequest);

                            // The final response, with its merged entries and converted ids, is
                            // wrapped as the returned value.
                            ret = new UserListValue(get_user_information_listResponse);
                        }
                        else
                        {
                            // Anonymous access gets an empty list without any user-list request.
                            ret = new UserListValue();
                        }
                    }
                    break;

                default:
                    ret = new UserListValue();
                    break;
            }

            return ret;
        }

        /// <summary>
        /// Get Box List
        /// </summary>
        /// <exception cref="Exception">Communication with Device is not possible.</exception>
        /// <returns>Box List</returns>
        public BoxListValue getBoxList()
        {
            // WC2 asks the helper for boxes of every kind. WC3 runs two enumerations, user boxes
            // first and then fax boxes, and appends the fax boxes to the user result, so the list
            // ends with the fax entries.
            BoxListValue ret = null;
            switch (_deviceType)
            {
                case DeviceType.typeWC2:
                    ret = _docBoxControllerWC2.getBoxList(UserName, UserPassword, BoxKindWithAll.all);
                    break;

                case DeviceType.typeWC3:
                    {
                        //
                        // command request
                        //
                        create_box_enumerationRequest create_box_enumerationRequest;
                        create_box_enumerationRequest = new create_box_enumerationRequest();
                        create_box_enumerationRequest.type = BOX_TYPE.USER;
                        create_box_enumerationRequest.range = 0;

                        //
                        // command response
                        //
                        create_box_enumerationResponse create_box_enumerationResponse = new create_box_enumerationResponse();

                        //
                        // command request
                        //
                        get_box_informationRequest get_box_informationRequest = new get_box_informationRequest();

                        //
                        // command response
                        //
                        get_box_informationResponse get_box_informationResponse;

                        //
                        // command request
                        //
                        destroy_box_enumerationRequest destroy_box_enumerationRequest = new destroy_box_enumerationRequest();

                        // Marks a failed create call, so the finally block skips reading and
                        // destroying for this box type.
                        bool flg = false;
                        try
                        {


                            //
                            // send aurora command
                            //
                            do
                            {
                                //
                                // send request
                                //
                                create_box_enumerationResponse = this._docBoxControllerWC3.create_box_enumeration(create_box_enumerationRequest);
                                // Resent every five seconds while the device reports
                                // BUSY_ANOTHER_OPERATION, with no attempt limit.
                                if (create_box_enumerationResponse.result == BoxInfoSoap.RESULT_CODE_TYPE.BUSY_ANOTHER_OPERATION)
                                {
                                    TimeSpan busyWait = TimeSpan.FromSeconds(5);
                                    System.Threading.Thread.Sleep(busyWait);
                                }
                            }
                            while (create_box_enumerationResponse.result == BoxInfoSoap.RESULT_CODE_TYPE.BUSY_ANOTHER_OPERATION);
                        }
                        catch (Exception ue)
                        {
                            flg = true;
                            // Only exception messages containing "401" or "400" are rethrown.
                            // Other failures leave user boxes out of the result, and the fax pass
                            // below still runs.
                            if (ue.Message.Contains("401") || ue.Message.Contains("400"))
                            {
                                throw ue;
                            }
                        }
                        finally
                        {
                            // Runs after any create call that did not throw, even when it returned
                            // an error code other than BUSY_ANOTHER_OPERATION. The enumeration
                            // handle is passed on as returned.
                            if (!flg)
                            {
                                get_box_informationRequest.enumeration = create_box_enumerationResponse.enumeration;
                                do
                                {
                                    // Resent after a 300 ms pause while the device answers BUSY,
                                    // with no attempt limit.
                                    get_box_informationResponse = this._docBoxControllerWC3.get_box_information(get_box_informationRequest);

                                    //
                                    // get next data while busy
                                    //
                                    if (get_box_informationResponse.result == BoxInfoSoap.RESULT_CODE_TYPE.BUSY)
                                    {
                                        //
                                        // wait some time
                                        //
                                        System.Threading.Thread.Sleep(300);
                                    }
                                }
                                while (get_box_informationResponse.result == BoxInfoSoap.RESULT_CODE_TYPE.BUSY);

                                // The same handle from the create call closes the enumeration
                                // after reading; the destroy response is not read.
                                destroy_box_enumerationRequest.enumeration = create_box_enumerationResponse.enumeration;

                                this._docBoxControllerWC3.destroy_box_enumeration(destroy_box_enumerationRequest);

                                // User boxes become the base list. If this pass failed, ret stays
                                // null until the fax pass creates an empty list.
                                ret = new BoxListValue(get_box_informationResponse);
                            }
                        }

                        // FAX
                        create_box_enumerationRequest = new create_box_enumerationRequest();
                        // The fax pass uses fresh request and response objects, so no value from
                        // the user pass is sent again.
                        create_box_enumerationRequest.type = BOX_TYPE.FAX;
                        create_box_enumerationRequest.range = 0;

                        create_box_enumerationResponse = new create_box_enumerationResponse();

                        flg = false;
                        try
                        {

                            //
                            // send aurora command
                            //
                            do
                            {
                                //
                                // send request
                                //
                                create_box_enumerationResponse = this._docBoxControllerWC3.create_box_enumeration(create_box_enumerationRequest);
                                if (create_box_enumerationResponse.result == BoxInfoSoap.RESULT_CODE_TYPE.BUSY_ANOTHER_OPERATION)
                                {
                                    TimeSpan busyWait = TimeSpan.FromSeconds(5);
                                    System.Threading.Thread.Sleep(busyWait);
                                }
                            }
                            while (create_box_enumerationResponse.result == BoxInfoSoap.RESULT_CODE_TYPE.BUSY_ANOTHER_OPERATION);
                        }
                        catch (Exception fe)
                        {
                            flg = true;

                            // Same rethrow rule as the user pass: only "401" or "400" in the
                            // message propagates, and any other failure drops the fax boxes.
                            if (fe.Message.Contains("401") || fe.Message.Contains("400"))
                            {
                                throw fe;
                            }
                        }
                        finally
                        {
                            if (!flg)
                            {
                                get_box_informationRequest = new get_box_informationRequest();
                                get_box_informationRequest.enumeration = create_box_enumerationResponse.enumeration;

                                do
                                {
                                    get_box_informationResponse = this._docBoxControllerWC3.get_box_information(get_box_informationRequest);

                                    //
                                    // get next data while busy
                                    //
                                    if (get_box_informationResponse.result == BoxInfoSoap.RESULT_CODE_TYPE.BUSY)
                                    {
                                        //
                                        // wait some time
                                        //
                                        System.Threading.Thread.Sleep(300);
                                    }
                                }
                                while (get_box_informationResponse.result == BoxInfoSoap.RESULT_CODE_TYPE.BUSY);

                                destroy_box_enumerationRequest = new destroy_box_enumerationRequest();
                                destroy_box_enumerationRequest.enumeration = create_box_enumerationResponse.enumeration;

                                this._docBoxControllerWC3.destroy_box_enumeration(destroy_box_enumerationRequest);

                                // Fax entries are appended one by one to the user list, or to a
                                // new empty list when the user pass produced none. If both passes
                                // fail without a rethrow, the method returns null.
                                BoxListValue faxBoxList = new BoxListValue(get_box_informationResponse);

                                if (ret == null)
                                {
                                    ret = new BoxListValue();
                                }

                                foreach (BoxValue box in faxBoxList.Boxes)
                                {
                                    ret.Addbox(box);
                                }
                            }
                        }
                    }
                    break;

                default:
                    ret = null;
                    break;
            }

            return ret;
        }

        /// <summary>
        /// Get Box Attribute
        /// </summary>
        /// <param name="boxKind">Box Kind</param>
        /// <param name="boxNumber">Box Number</param>
        /// <param name="boxPassword">Box Password</param>
        /// <exception cref="Exception">Communication with Device is not possible.</exception>
        /// <returns>Box Attribute</returns>
        public BoxValue getBoxAttribute(BoxKind boxKind, string boxNumber, string boxPassword)
        {

            // WC2 delegates. WC3 supports only user and fax boxes and reads their details with
            // get_detail_box_information; any other kind gets an empty BoxValue, and an unknown
            // device gets null.
            BoxValue ret;
            switch (_deviceType)
            {
                case DeviceType.typeWC2:
                    ret = _docBoxControllerWC2.getBoxAttribute(UserName, UserPassword, boxKind, boxNumber, boxPassword);
                    break;

                case DeviceType.typeWC3:
                    if (boxKind == BoxKind.user_box || boxKind == BoxKind.fax_box)
                    {
                        //
                        // command request
                        //
                        get_detail_box_informationRequest get_detail_box_informationRequest = new get_detail_box_informationRequest();
                        // A single identification entry is sent, so only the first detail entry of
                        // the response is used.
                        get_detail_box_informationRequest.identification_information = new BOX_IDENTIFICATION_INFORMATION_ENTRY[1];
                        get_detail_box_informationRequest.identification_information[0] = new BOX_IDENTIFICATION_INFORMATION_ENTRY();
                        switch (boxKind)
                        {
                            case BoxKind.user_box:
                                get_detail_box_informationRequest.identification_information[0].type = BOX_TYPE.USER;
                                break;

                            case BoxKind.fax_box:
                                get_detail_box_informationRequest.identification_information[0].type = BOX_TYPE.FAX;
                                break;

                            default:
                                break;
                        }
                        // Int32.Parse throws FormatException for a non-numeric box number and
                        // OverflowException beyond the int range, before anything is sent.
                        get_detail_box_informationRequest.identification_information[0].number = Int32.Parse(boxNumber);
                        get_detail_box_informationRequest.identification_information[0].password = boxPassword;

                        //
                        // command response
                        //
                        get_detail_box_informationResponse get_detail_box_informationResponse;

                        //
                        // send aurora command
                        //
                        do
                        {
                            //
                            // send request
                            //
                            get_detail_box_informationResponse = this._docBoxControllerWC3.get_detail_box_information(get_detail_box_informationRequest);
                            // Resent every five seconds while the device reports
                            // BUSY_ANOTHER_OPERATION, with no attempt limit.
                            if (get_detail_box_informationResponse.result == BoxInfoSoap.RESULT_CODE_TYPE.BUSY_ANOTHER_OPERATION)
                            {
                                TimeSpan busyWait = TimeSpan.FromSeconds(5);
                                System.Threading.Thread.Sleep(busyWait);
                            }
                        }
                        while (get_detail_box_informationResponse.result == BoxInfoSoap.RESULT_CODE_TYPE.BUSY_ANOTHER_OPERATION);

                        // An access-denied result is reported as an invalid-password exception.
                        // Other results go on to read detail_information.
                        if (get_detail_box_informationResponse.result == BoxInfoSoap.RESULT_CODE_TYPE.ERROR_ACCESS_DENIED)
                        {
                            throw new DocBoxControllerException(OperationStatusInfo.DocumentBox_InvalidPassword);
                        }

                        // Divided by 1024 here, the reverse of createBox and modifyBox, which
                        // multiply the caller's diskQuota by 1024 before sending. A device value
                        // of 102400 becomes 100, and integer division drops any remainder.
                        get_detail_box_informationResponse.detail_information[0].quota_size /= 1024;

                        // Wraps the first detail entry, the one matching the single identification
                        // entry sent.
                        ret = new BoxValue(get_detail_box_informationResponse.detail_information[0]);
                    }
                    else
                    {
                        // Polling and other box kinds get an empty BoxValue without a request.
                        ret = new BoxValue();
                    }
                    break;

                default:
                    ret = null;
                    break;
            }

            return ret;
        }

        /// <summary>
        /// Get Fax Send Box Attribute
        /// </summary>
        /// <param name="boxKind">Box Kind</param>
        /// <param name="boxNumber">Box Number</param>
        /// <exception cref="Exception">Communication with Device is not possible.</exception>
        /// <returns>Polling Box Value</returns>
        public PollingBoxValue getBoxAttribute(BoxKind boxKind, string boxNumber)
        {
            // Reads the fax polling box settings. WC2 gets only the delete setting as a boolean,
            // turned into ON or OFF, and leaves OverWrite at its default. WC3 copies
            // delete_setting and over_write from the device, and an unknown type returns a fresh
            // PollingBoxValue.
            PollingBoxValue ret = new PollingBoxValue();
            switch (_deviceType)
            {
                case DeviceType.typeWC2:
                    bool removeSetting = _docBoxControllerWC2.getBoxAttribute(UserName, UserPassword);
                    ret.DeleteSetting = removeSetting ? ON_OFF_TYPE.ON : ON_OFF_TYPE.OFF;
                    break;

                case DeviceType.typeWC3:
                    {
                        //
                        // command request
                        //
                        get_pollingbox_informationRequest get_pollingbox_informationRequest = new get_pollingbox_informationRequest();

                        //
                        // command response
                        //
                        get_pollingbox_informationResponse get_pollingbox_informationResponse;

                        //
                        // send aurora command
                        //
                        do
                        {
                            //
                            // send request
                            //
                            get_pollingbox_informationResponse = this._docBoxControllerWC3.get_pollingbox_information(get_pollingbox_informationRequest);
                            // Only the busy result is handled; after the loop, the information
                            // block is copied directly.
                            if (get_pollingbox_informationResponse.result == BoxInfoSoap.RESULT_CODE_TYPE.BUSY_ANOTHER_OPERATION)
                            {
                                TimeSpan busyWait = TimeSpan.FromSeconds(5);
                                System.Threading.Thread.Sleep(busyWait);
                            }
                        }
                        while (get_pollingbox_informationResponse.result == BoxInfoSoap.RESULT_CODE_TYPE.BUSY_ANOTHER_OPERATION);

                        ret.DeleteSetting = get_pollingbox_informationResponse.information.delete_setting;
                        ret.OverWrite = get_pollingbox_informationResponse.information.over_write;
                    }
                    break;

                default:
                    break;
            }
            return ret;
        }

        /// <summary>
        /// Create Box
        /// </summary>
        /// <param name="boxKind">Box Kind</param>
        /// <param name="boxName">Box Name</param>
        /// <param name="boxNameKana">Box Name Kana</param>
        /// <param name="boxNumber">Box Number</param>
        /// <param name="boxOwnerId">Box Owner ID</param>
        /// <param name="securityOption">Security Option</param>
        /// <param name="boxPassword">Box Password</param>
        /// <param name="autoDelete">Auto Delete</param>
        /// <param name="diskQuota">Disk Quota</param>
        /// <param name="overwrite">Overwrite</param>
        /// <param name="boxOwnerType">Box Owner Type</param>
        /// <param name="subAddress">Sub Address</param>
        /// <param name="boxDeleteAfterPrint">Box Delete After Print</param>
        /// <param name="boxDeleteAfterPrintSpecified">Box Delete After Print Specified</param>
        /// <param name="domain">Domain</param>
        /// <exception cref="Exception">Communication with Device is not possible.</exception>
        /// <returns>Box Value</returns>
        public BoxValue createBox(BoxKind boxKind, string boxName, string boxNameKana, string boxNumber, string boxOwnerId,
                                  BoxSecurity securityOption, string boxPassword, int autoDelete, int diskQuota,
                                  ON_OFF_TYPE overwrite, OWNER_TYPE boxOwnerType, string subAddress, ON_OFF_TYPE boxDeleteAfterPrint, bool boxDeleteAfterPrintSpecified, string domain)
        {
            // A box number of "0" is first replaced through GenerateAutoBoxNumber. On WC2 that
            // asks the device for its minimum box number; on WC3 it stays 0.
            BoxValue ret;

            boxNumber = GenerateAutoBoxNumber(boxNumber, boxKind);

            switch (_deviceType)
            {
                case DeviceType.typeWC2:
                    // WC2 receives a non-null password string, so null becomes empty.
                    if (String.IsNullOrEmpty(boxPassword))
                    {
                        boxPassword = string.Empty;
                    }
                    // The WC2 helper receives the number after GenerateAutoBoxNumber, so a
                    // requested 0 becomes the minimum box number from the device.
                    ret = _docBoxControllerWC2.createBox(UserName, UserPassword, boxKind, boxName, boxNameKana, boxNumber, boxOwnerId,
                                                 securityOption, boxPassword, autoDelete, diskQuota);
                    // On WC2, when the device is not in authentication mode and the box is
                    // private, the new box is modified right away with the same values. That call
                    // uses private security, the same password and ChangePasswordFlg false, and
                    // its result replaces the create result. The SNMP query runs on every WC2
                    // create because it is evaluated first.
                    if (!IsAuthenticationMode() && securityOption == BoxSecurity.@private)
                    {
                        ret = _docBoxControllerWC2.modifyBox(UserName, UserPassword, boxKind, boxNumber, boxPassword, boxName, boxNameKana, boxNumber, boxOwnerId,
                                                             BoxSecurity.@private, boxPassword, ChangePasswordFlg.@false, autoDelete, diskQuota);
                    }
                    break;

                case DeviceType.typeWC3:
                    {
                        //
                        // command request
                        //
                        add_boxRequest add_boxRequest = new add_boxRequest();
                        // Box kinds other than user and fax leave the request type at its default
                        // value, which is then copied into the common entry as well.
                        switch (boxKind)
                        {
                            case BoxKind.user_box:
                                add_boxRequest.type = BOX_TYPE.USER;
                                break;

                            case BoxKind.fax_box:
                                add_boxRequest.type = BOX_TYPE.FAX;
                                break;

                            default:
                                break;
                        }
                        // One information entry describes the new box, so each call creates
                        // exactly one box.
                        BOX_INFORMATION_ENTRY[] boxInformationList = new BOX_INFORMATION_ENTRY[1];
                        boxInformationList[0] = new BOX_INFORMATION_ENTRY();
                        boxInformationList[0].common = new BOX_COMMON_ENTRY();
                        BOX_COMMON_ENTRY boxCommonEntry = new BOX_COMMON_ENTRY();
                        boxCommonEntry.name = boxName;
                        boxCommonEntry.number = Int32.Parse(boxNumber);
                        // A box number of 0, which GenerateAutoBoxNumber yields on WC3, is marked
                        // unspecified, so the number element is left out of the serialized
                        // request.
                        boxCommonEntry.numberSpecified = boxCommonEntry.number != 0;
                        boxCommonEntry.owner = boxOwnerId;
                        // Owner type is sent only with a non-empty owner; owner_domain is set
                        // either way.
                        if (String.IsNullOrEmpty(boxCommonEntry.owner))
                        {
                            boxCommonEntry.owner_typeSpecified = false;
                        }
                        else
                        {
                            boxCommonEntry.owner_typeSpecified = true;
                            boxCommonEntry.owner_type = boxOwnerType;
                        }
                        boxCommonEntry.owner_domain = domain;
                        switch (securityOption)
                        {
                            case BoxSecurity.@private:
                                boxCommonEntry.permission_setting = BOX_PERMISSION_SETTING_TYPE.PRIVATE;
                                break;

                            case BoxSecurity.@public:
                                boxCommonEntry.permission_setting = BOX_PERMISSION_SETTING_TYPE.PUBLIC;
                                break;

                            default:
                                break;
                        }
                        // Permission is always flagged as specified. A securityOption other than
                        // private or public leaves the enum's default value.
                        boxCommonEntry.permission_settingSpecified = true;
                        boxCommonEntry.type = add_boxRequest.type;
                        boxCommonEntry.typeSpecified = true;
                        boxInformationList[0].common = boxCommonEntry;
                        // Auto delete is on for a positive period, which is stored in
                        // storage_period. Zero or a negative value turns it off and leaves
                        // storage_period at its default.
                        if (autoDelete > 0)
                        {
                            boxInformationList[0].auto_document_delete = ON_OFF_TYPE.ON;
                            boxInformationList[0].storage_period = autoDelete;
                        }
                        else
                        {
                            boxInformationList[0].auto_document_delete = ON_OFF_TYPE.OFF;
                        }
                        boxInformationList[0].over_write = overwrite;
                        // Quota is sent multiplied by 1024, so 100 becomes 102400, and
                        // getBoxAttribute divides it back. In an unchecked context the int product
                        // wraps for a diskQuota above 2097151.
                        boxInformationList[0].quota_size = diskQuota * 1024;
                        // A null or empty password is sent as an empty string.
                        boxInformationList[0].password = String.IsNullOrEmpty(boxPassword) ? string.Empty : boxPassword;
                        add_boxRequest.information = boxInformationList;

                        // Fax boxes clear the Specified flags of the auto delete, overwrite, quota
                        // and storage period fields, so those values set above are not serialized.
                        // A sub-address is added only when one is given.
                        if (add_boxRequest.type == BOX_TYPE.FAX)
                        {
                            boxInformationList[0].auto_document_deleteSpecified = false;
                            boxInformationList[0].over_writeSpecified = false;
                            boxInformationList[0].quota_sizeSpecified = false;
                            boxInformationList[0].storage_periodSpecified = false;
                            if (!string.IsNullOrEmpty(subAddress))
                            {
                                boxInformationList[0].sub_address = subAddress;
                            }
                        }
                        else
                        {
                            // User boxes send all four fields, including storage_period, which
                            // stays at its default when auto delete is off.
                            boxInformationList[0].auto_document_deleteSpecified = true;
                            boxInformationList[0].over_writeSpecified = true;
                            boxInformationList[0].quota_sizeSpecified = true;
                            boxInformationList[0].storage_periodSpecified = true;
                        }

                        // The delete-after-print value is sent only when the caller marks it as
                        // specified.
                        boxInformationList[0].delete_after_printedSpecified = boxDeleteAfterPrintSpecified;
                        if (boxDeleteAfterPrintSpecified)
                            boxInformationList[0].delete_after_printed = boxDeleteAfterPrint;

                        //
                        // command response
                        //
                        add_boxResponse add_boxResponse;

                        //
                        // send aurora command
                        //
                        do
                        {
                            //
                            // send request
                            //
                            add_boxResponse = this._docBoxControllerWC3.add_box(add_boxRequest);
                            // Resent every five seconds while the device reports
                            // BUSY_ANOTHER_OPERATION, with no attempt limit.
                            if (add_boxResponse.result == BoxInfoSoap.RESULT_CODE_TYPE.BUSY_ANOTHER_OPERATION)
                            {
                                TimeSpan busyWait = TimeSpan.FromSeconds(5);
                                System.Threading.Thread.Sleep(busyWait);
                            }
                        }
                        while (add_boxResponse.result == BoxInfoSoap.RESULT_CODE_TYPE.BUSY_ANOTHER_OPERATION);

                        //
                        // box already exists
                        //
                        if (add_boxResponse.result == BoxInfoSoap.RESULT_CODE_TYPE.ERROR_EXIST_SAME_BOX)
                        {
                            // Each listed error result becomes a DocBoxControllerException with
                            // its own status. Any other result leads to the empty BoxValue at the
                            // end.
                            throw new DocBoxControllerException(OperationStatusInfo.DocumentBox_OverlappedId);
                        }

                        //
                        // box storage is full
                        //
                        if (add_boxResponse.result == BoxInfoSoap.RESULT_CODE_TYPE.ERROR_EXCEEDED_LIMIT_USER_BOX_COUNT)
                        {
                            throw new DocBoxControllerException(OperationStatusInfo.DocumentBox_MaximumBoxLimitExceeded);
                        }

                        //
                        // invalid box password
                        //
                        if (add_boxResponse.result == BoxInfoSoap.RESULT_CODE_TYPE.ERROR_INVALID_PASSWORD)
                        {
                            throw new DocBoxControllerException(OperationStatusInfo.DocumentBox_InvalidPassword);
                        }

                        //
                        // invalid box type
                        //
                        if (add_boxResponse.result == BoxInfoSoap.RESULT_CODE_TYPE.ERROR_INVALID_BOX_TYPE)
                        {
                            // Invalid box type, invalid box number and out-of-range box number all
                            // map to the same InvalidValue status, so callers cannot tell them
                            // apart.
                            throw new DocBoxControllerException(OperationStatusInfo.DocumentBox_InvalidValue);
                        }

                        //
                        // invalid box number
                        //
                        if (add_boxResponse.result == BoxInfoSoap.RESULT_CODE_TYPE.ERROR_INVALID_BOX_NO)
                        {
                            throw new DocBoxControllerException(OperationStatusInfo.DocumentBox_InvalidValue);
                        }

                        //
                        // invalid parameter
                        //
                        if (add_boxResponse.result == BoxInfoSoap.RESULT_CODE_TYPE.ERROR_INVALID_PARAMETER)
                        {
                            throw new DocBoxControllerException(OperationStatusInfo.InvalidParameter);
                        }

                        //
                        // box number out of range
                        //
                        if (add_boxResponse.result == BoxInfoSoap.RESULT_CODE_TYPE.ERROR_OUT_OF_RANGE_BOX_NO)
                        {
                            throw new DocBoxControllerException(OperationStatusInfo.DocumentBox_InvalidValue);
                        }

                        //
                        // ret value
                        //
                        ret = new BoxValue();
                    }
                    break;

                default:
                    ret = null;
                    break;
            }

            return ret;
        }

        /// <summary>
        /// Get Box Min No
        /// </summary>
        /// <param name="boxKind">Box Kind</param>
        /// <exception cref="Exception">Communication with Device is not possible.</exception>
        /// <returns>Box No.</returns>
        public int getBoxMinNo(BoxKind boxKind)
        {
            // WC2 asks the helper for the minimum box of this kind and parses its BoxNumber, which
            // throws FormatException for a non-numeric value. WC3 and unknown devices return 0,
            // which keeps createBox's number at 0.
            int ret;

            switch (_deviceType)
            {
                case DeviceType.typeWC2:
                    ret = Int32.Parse(_docBoxControllerWC2.getBoxMinNo(UserName, UserPassword, boxKind).BoxBaseInfo.BoxNumber);
                    break;

                case DeviceType.typeWC3:
                    ret = 0;
                    break;

                default:
                    ret = 0;
                    break;
            }

            return ret;
        }

        /// <summary>
        /// Get User Box Max Quota Size
        /// </summary>
        /// <param name="boxNumber">Box Number</param>
        /// <exception cref="Exception">Communication with Device is not possible.</exception>
        /// <returns>Size</returns>
        public int getUserBoxMaxQuotaSize(string boxNumber)
        {
            // WC2 answers with the fixed value 30000 for any box number. WC3 asks the device and
            // divides its size by 1024, returning -1 when the box number is invalid or the device
            // sends no size.
            int ret;
            switch (_deviceType)
            {
                case DeviceType.typeWC2:
                    ret = 30000;
                    break;

                case DeviceType.typeWC3:
                    {
                        // Parsed first, so a non-numeric number throws FormatException before any
                        // request.
                        int nBoxNumber = Int32.Parse(boxNumber);

                        //
                        // command request
                        //
                        get_user_box_maximum_quota_sizeRequest get_user_box_maximum_quota_sizeRequest = new get_user_box_maximum_quota_sizeRequest();
                        get_user_box_maximum_quota_sizeRequest.number = nBoxNumber;
                        // A box number of 0 or less is sent as unspecified, so the number element
                        // is omitted.
                        get_user_box_maximum_quota_sizeRequest.numberSpecified = nBoxNumber > 0;

                        //
                        // command response
                        //
                        get_user_box_maximum_quota_sizeResponse get_user_box_maximum_quota_sizeResponse;

                        //
                        // send aurora command
                        //
                        do
                        {
                            //
                            // send request
                            //
                            get_user_box_maximum_quota_sizeResponse = this._docBoxControllerWC3.get_user_box_maximum_quota_size(get_user_box_maximum_quota_sizeRequest);
                            // Resent every five seconds while the device reports
                            // BUSY_ANOTHER_OPERATION, with no attempt limit.
                            if (get_user_box_maximum_quota_sizeResponse.result == BoxInfoSoap.RESULT_CODE_TYPE.BUSY_ANOTHER_OPERATION)
                            {
                                TimeSpan busyWait = TimeSpan.FromSeconds(5);
                                System.Threading.Thread.Sleep(busyWait);
                            }
                        }
                        while (get_user_box_maximum_quota_sizeResponse.result == BoxInfoSoap.RESULT_CODE_TYPE.BUSY_ANOTHER_OPERATION);

                        // The cast applies to size before the division: a size of 2097152 gives
                        // 2048. This value is computed first and may then be replaced by -1 below.
                        ret = (int)get_user_box_maximum_quota_sizeResponse.size / 1024;

                        //
                        // no box number or invalid box number
                        //
                        if (
                            (get_user_box_maximum_quota_sizeResponse.result == BoxInfoSoap.RESULT_CODE_TYPE.ERROR_INVALID_BOX_NO)
                            ||
                            (get_user_box_maximum_quota_sizeResponse.sizeSpecified == false)
                        )
                        {
                            // -1 signals that no maximum is available, either for an invalid box
                            // number or when the size is absent.
                            ret = -1;
                        }
                    }
                    break;

                default:
                    ret = 0;
                    break;
            }

            return ret;
        }

        /// <summary>
        /// Remove all boxes by force
        /// </summary>
        /// <param name="boxKind">Box Kind</param>
        /// <param name="callback">Callback</param>
        /// <exception cref="Exception">Communication with Device is not possible.</exception>
        /// <returns>True or False</returns>
        public bool forceRemoveAllBox(BoxKindWithAll boxKind, CallBack callback)
        {
            // Returns true for every type and box kind without contacting the device.
            return true;
        }

        /// <summary>
        /// Remove all boxes by force
        /// </summary>
        /// <param name="removeBoxList">Remove Box List</param>
        /// <param name="callback">Callback</param>
        /// <exception cref="Exception">Communication with Device is not possible.</exception>
        /// <returns>Removed Box List</returns>
        public BOX_REMOVED_LIST forceRemoveAllBox(BoxListValue removeBoxList, CallBack callback)
        {
            switch (_deviceType)
            {
                case DeviceType.typeWC2:
                case DeviceType.typeWC3:
                    {
                        // Both known types build a ForceRemoveAllBoxThread with this controller,
                        // the list and the callback.
                        ForceRemoveAllBoxThread forceRemoveAllBoxThread = new ForceRemoveAllBoxThread(this, removeBoxList, callback);

                        // Without a callback the removal runs synchronously and its removed-box
                        // list is returned. With a callback, or for an unknown type, this method
                        // returns null.
                        if (null == callback)
                        {
                            return forceRemoveAllBoxThread.ForceRemoveAllBox();
                        }
                    }
                    break;
            }
            return null;
        }

        /// <summary>
        /// Remove Box
        /// </summary>
        /// <param name="boxList">Removed Box List</param>
        /// <exception cref="Exception">Communication with Device is not possible.</exception>
        /// <returns>Removed Box List</returns>
        public BOX_REMOVED_LIST removeBox(BoxListValue boxList)
        {
            // The index i fills the per-box arrays in the same order as boxList.Boxes for either
            // back end.
            BOX_REMOVED_LIST ret;
            int i = 0;
            switch (_deviceType)
            {
                case DeviceType.typeWC2:
                    removeBoxList removeList = new removeBoxList();
                    // WC2 packs each box's kind, number as text and password into a BoxInfo array,
                    // and the helper removes them all in one call.
                    BoxInfo[] boxInfos = new BoxInfo[boxList.Boxes.Count];

                    foreach (BoxValue box in boxList.Boxes)
                    {
                        boxInfos[i] = new BoxInfo();
                        boxInfos[i].BoxKind = box.BoxType;
                        boxInfos[i].BoxNumber = box.BoxNumber.ToString();
                        boxInfos[i].BoxPassword = box.BoxPassword;
                        i++;
                    }
                    removeList.BoxInfo = boxInfos;

                    ret = _docBoxControllerWC2.removeBox(UserName, UserPassword, removeList);
                    break;

                case DeviceType.typeWC3:
                    //
                    // command request
                    //
                    delete_boxRequest delete_boxRequest = new delete_boxRequest();
                    // WC3 sends one delete request with one identification entry per box. A box
                    // kind other than user or fax keeps the default type.
                    delete_boxRequest.identification_information = new BOX_IDENTIFICATION_INFORMATION_ENTRY[boxList.Boxes.Count];
                    foreach (BoxValue box in boxList.Boxes)
                    {
                        delete_boxRequest.identification_information[i] = new BOX_IDENTIFICATION_INFORMATION_ENTRY();
                        switch (box.BoxType)
                        {
                            case BoxKind.user_box:
                                delete_boxRequest.identification_information[i].type = BOX_TYPE.USER;
                                break;

                            case BoxKind.fax_box:
                                delete_boxRequest.identification_information[i].type = BOX_TYPE.FAX;
                                break;

                            default:

                                break;
                        }
                        // BoxNumber is copied directly into the integer field, so no parsing
                        // happens on this path.
                        delete_boxRequest.identification_information[i].number = box.BoxNumber;
                        delete_boxRequest.identification_information[i].password = box.BoxPassword;
                        i++;
                    }

                    //
                    // command response
                    //
                    delete_boxResponse delete_boxResponse;

                    //
                    // send aurora command
                    //
                    do
                    {
                        //
                        // send request
                        //
                        delete_boxResponse = this._docBoxControllerWC3.delete_box(delete_boxRequest);
                        // Resent every five seconds while the device reports
                        // BUSY_ANOTHER_OPERATION, with no attempt limit.
                        if (delete_boxResponse.result == BoxInfoSoap.RESULT_CODE_TYPE.BUSY_ANOTHER_OPERATION)
                        {
                            TimeSpan busyWait = TimeSpan.FromSeconds(5);
                            System.Threading.Thread.Sleep(busyWait);
                        }
                    }
                    while (delete_boxResponse.result == BoxInfoSoap.RESULT_CODE_TYPE.BUSY_ANOTHER_OPERATION);

                    // Only failures come back. RemoveInfo is filled from error_information and
                    // stays unset when the error array is null or empty.
                    ret = new BOX_REMOVED_LIST();
                    if (delete_boxResponse.error_information != null && delete_boxResponse.error_information.Length > 0)
                    {
                        i = 0;
                        ret.RemoveInfo = new REMOVE_INFO[delete_boxResponse.error_information.Length];
                        foreach (BOX_ID_ERROR_INFORMATION_ENTRY eachResult in delete_boxResponse.error_information)
                        {
                            ret.RemoveInfo[i] = new REMOVE_INFO();
                            ret.RemoveInfo[i].BoxBaseInfo = new BoxBaseInfo();
                            // A box type other than USER or FAX leaves BoxKind at its default.
                            switch (eachResult.box_id.type)
                            {
                                case BOX_TYPE.USER:
                                    ret.RemoveInfo[i].BoxBaseInfo.BoxKind = BoxKind.user_box;
                                    break;

                                case BOX_TYPE.FAX:
                                    ret.RemoveInfo[i].BoxBaseInfo.BoxKind = BoxKind.fax_box;
                                    break;
                            }
                            // Box numbers are turned back into text for the result entries.
                            ret.RemoveInfo[i].BoxBaseInfo.BoxNumber = eachResult.box_id.number.ToString();
                            // Device result codes map to fixed numeric strings, for example
                            // ERROR_BOX_NOT_EMPTY to "36" and ERROR_ACCESS_DENIED to "35". A
                            // result outside the six listed leaves RemoveResult unset.
                            switch (eachResult.result)
                            {
                                case BoxInfoSoap.RESULT_CODE_TYPE.ERROR_BOX_NOT_EMPTY:
                                    ret.RemoveInfo[i].RemoveResult = "36";
                                    break;

                                case BoxInfoSoap.RESULT_CODE_TYPE.ERROR_ACCESS_DENIED:
                                    ret.RemoveInfo[i].RemoveResult = "35";
                                    break;

                                case BoxInfoSoap.RESULT_CODE_TYPE.ERROR_NOT_SUPPORTED:
                                    ret.RemoveInfo[i].RemoveResult = "6";
                                    break;

                                case BoxInfoSoap.RESULT_CODE_TYPE.ERROR_DUPLICATE_BOX:
                                    ret.RemoveInfo[i].RemoveResult = "2";
                                    break;

                                case BoxInfoSoap.RESULT_CODE_TYPE.BUSY_ANOTHER_OPERATION:
                                    ret.RemoveInfo[i].RemoveResult = "22";
                                    break;

                                case BoxInfoSoap.RESULT_CODE_TYPE.ERROR_INVALID_PARAMETER:
                                    ret.RemoveInfo[i].RemoveResult = "3";
                                    break;

                                default:
                                    break;
                            }
                            i++;
                        }
                    }
                    break;

                default:
                    ret = null;
                    break;
            }

            return ret;
        }

        /// <summary>
        /// Modify Box
        /// </summary>
        /// <param name="boxKind">Box Kind</param>
        /// <param name="oldBoxNumber">Old Box number</param>
        /// <param name="oldBoxPassword">Old Box Password</param>
        /// <param name="boxName">Box Name</param>
        /// <param name="boxNameKana">Box Name Kana</param>
        /// <param name="boxNumber">Box Name</param>
        /// <param name="boxOwnerId">Box Owner ID</param>
        /// <param name="securityOption">Security option</param>
        /// <param name="boxPassword">Box Password</param>
        /// <param name="changePassword">Change password</param>
        /// <param name="autoDelete">Auto Delete</param>
        /// <param name="diskQuota">Disk Quota</param>
        /// <param name="overwrite">Overwrite</param>
        /// <param name="ownerType">OwnerType</param>
        /// <param name="subAddress">Sub Address</param>
        /// <param name="boxDeleteAfterPrint">Box Delete After Print</param>
        /// <param name="boxDeleteAfterPrintSpecified">Box Delete After Print Specified</param>
        /// <param name="domain">Domain</param>
        /// <exception cref="Exception">Communication with Device is not possible.</exception>
        /// <returns>Box Value</returns>
        public BoxValue modifyBox(BoxKind boxKind, string oldBoxNumber, string oldBoxPassword,
                                  string boxName, string boxNameKana, string boxNumber, string boxOwnerId, BoxSecurity securityOption,
                                  string boxPassword, ChangePasswordFlg changePassword, int autoDelete, int diskQuota, ON_OFF_TYPE overwrite, OWNER_TYPE ownerType, string subAddress, ON_OFF_TYPE boxDeleteAfterPrint, bool boxDeleteAfterPrintSpecified, string domain)
        {
            // WC2 passes everything to the helper. WC3 identifies the box by its old number, old
            // password and kind, sends the new settings in one update_box_information request, and
            // maps error results to exceptions.
            BoxValue ret;
            switch (_deviceType)
            {
                case DeviceType.typeWC2:
                    ret = _docBoxControllerWC2.modifyBox(UserName, UserPassword, boxKind, oldBoxNumber, oldBoxPassword, boxName, boxNameKana,
                                                         boxNumber, boxOwnerId, securityOption, boxPassword, changePassword, autoDelete, diskQuota);
                    break;

                case DeviceType.typeWC3:
                    //
                    // command request
                    //
                    update_box_informationRequest update_box_informationRequest = new update_box_informationRequest();
                    update_box_informationRequest.information = new BOX_UPDATE_INFORMATION_ENTRY[1];
                    update_box_informationRequest.information[0] = new BOX_UPDATE_INFORMATION_ENTRY();
                    update_box_informationRequest.information[0].identification = new BOX_IDENTIFICATION_INFORMATION_ENTRY();
                    // Both the old and the new box number are parsed with Int32.Parse, so
                    // non-numeric text throws before the request is sent.
                    update_box_informationRequest.information[0].identification.number = Int32.Parse(oldBoxNumber);
                    update_box_informationRequest.information[0].identification.password = oldBoxPassword;
                    switch (boxKind)
                    {
                        case BoxKind.user_box:
                            update_box_informationRequest.information[0].identification.type = BOX_TYPE.USER;
                            break;

                        case BoxKind.fax_box:
                            update_box_informationRequest.information[0].identification.type = BOX_TYPE.FAX;
                            break;

                        default:
                            break;
                    }
                    update_box_informationRequest.information[0].information = new BOX_INFORMATION_ENTRY();
                    update_box_informationRequest.information[0].information.common = new BOX_COMMON_ENTRY();
                    update_box_informationRequest.information[0].information.common.name = boxName;
                    update_box_informationRequest.information[0].information.common.number = Int32.Parse(boxNumber);
                    // The new number is always marked as specified, unlike createBox where 0 is
                    // left out, so a 0 here is sent as number 0.
                    update_box_informationRequest.information[0].information.common.numberSpecified = true;
                    // Owner type and owner domain are set only for a non-empty owner, while the
                    // owner itself is copied either way.
                    if (String.IsNullOrEmpty(boxOwnerId))
                    {
                        update_box_informationRequest.information[0].information.common.owner_typeSpecified = false;
                    }
                    else
                    {
                        update_box_informationRequest.information[0].information.common.owner_typeSpecified = true;
                        update_box_informationRequest.information[0].information.common.owner_type = ownerType;
                        update_box_informationRequest.information[0].information.common.owner_domain = domain;

                    }
                    update_box_informationRequest.information[0].information.common.owner = boxOwnerId;
                    switch (securityOption)
                    {
                        case BoxSecurity.@private:
                            update_box_informationRequest.information[0].information.common.permission_setting = BOX_PERMISSION_SETTING_TYPE.PRIVATE;
                            break;

                        case BoxSecurity.@public:
                            update_box_informationRequest.information[0].information.common.permission_setting = BOX_PERMISSION_SETTING_TYPE.PUBLIC;
                            break;

                        default:
                            break;
                    }
                    update_box_informationRequest.information[0].information.common.permission_settingSpecified = true;
                    // The common type copies the identification type, so this call cannot move a
                    // box between user and fax.
                    update_box_informationRequest.information[0].information.common.type = update_box_informationRequest.information[0].identification.type;
                    // With ChangePasswordFlg true the new password is sent; otherwise the old
                    // password is sent again, so the box keeps it.
                    if (changePassword == ChangePasswordFlg.@true)
                    {
                        update_box_informationRequest.information[0].information.password = boxPassword;
                    }
                    else
                    {
                        update_box_informationRequest.information[0].information.password = oldBoxPassword;
                    }
                    // Quota, auto delete and overwrite are sent only for user boxes. Quota is
                    // multiplied by 1024 as in createBox, and an autoDelete of 0 turns auto delete
                    // off with a period of 0. Unlike createBox, a negative autoDelete turns it on
                    // with that period.
                    if (boxKind == BoxKind.user_box)
                    {
                        update_box_informationRequest.information[0].information.quota_size = diskQuota * 1024;
                        update_box_informationRequest.information[0].information.quota_sizeSpecified = true;
                        if (autoDelete == 0)
                        {
                            update_box_informationRequest.information[0].information.auto_document_delete = ON_OFF_TYPE.OFF;
                            update_box_informationRequest.information[0].information.storage_period = 0;
                        }
                        else
                        {
                            update_box_informationRequest.information[0].information.auto_document_delete = ON_OFF_TYPE.ON;
                            update_box_informationRequest.information[0].information.storage_period = autoDelete;
                        }
                        update_box_informationRequest.information[0].information.auto_document_deleteSpecified = true;
                        update_box_informationRequest.information[0].information.storage_periodSpecified = true;
                        update_box_informationRequest.information[0].information.over_write = overwrite;
                        update_box_informationRequest.information[0].information.over_writeSpecified = true;
                    }
                    else if (boxKind == BoxKind.fax_box)
                    {
                        // Fax boxes change only the sub-address, and only when one is given; their
                        // other settings are not sent.
                        if (!string.IsNullOrEmpty(subAddress))
                        {
                            update_box_informationRequest.information[0].information.sub_address = subAddress;
                        }

                    }
                    
                    // As in createBox, delete-after-print is included only when the caller marks
                    // it as specified.
                    update_box_informationRequest.information[0].information.delete_after_printedSpecified = boxDeleteAfterPrintSpecified;
                    if (boxDeleteAfterPrintSpecified)
                        update_box_informationRequest.information[0].information.delete_after_printed = boxDeleteAfterPrint;
                    //
                    // command response
                    //
                    update_box_informationResponse update_box_informationResponse;

                    //
                    // send aurora command
                    //
                    do
                    {
                        //
                        // send request
                        //
                        update_box_informationResponse = this._docBoxControllerWC3.update_box_information(update_box_informationRequest);
                        // Resent every five seconds while the device reports
                        // BUSY_ANOTHER_OPERATION, with no attempt limit.
                        if (update_box_informationResponse.result == BoxInfoSoap.RESULT_CODE_TYPE.BUSY_ANOTHER_OPERATION)
                        {
                            TimeSpan busyWait = TimeSpan.FromSeconds(5);
                            System.Threading.Thread.Sleep(busyWait);
                        }
                    }
                    while (update_box_informationResponse.result == BoxInfoSoap.RESULT_CODE_TYPE.BUSY_ANOTHER_OPERATION);

                    // SYSTEM_ERROR checks each error entry and throws OverlappedId when one
                    // reports a duplicate box. Access denied and invalid password both become
                    // InvalidPassword, and same-box and invalid-type errors throw their own
                    // statuses. Every other result returns an empty BoxValue.
                    switch (update_box_informationResponse.result)
                    {
                        //
                        // error
                        //
                        case BoxInfoSoap.RESULT_CODE_TYPE.SYSTEM_ERROR:
                            foreach (BOX_COMMON_ERROR_INFORMATION_ENTRY box_common_error_information in update_box_informationResponse.error_information)
                            {
                                if (box_common_error_information.result == BoxInfoSoap.RESULT_CODE_TYPE.ERROR_DUPLICATE_BOX)
                                {
                                    throw new DocBoxControllerException(OperationStatusInfo.DocumentBox_OverlappedId);
                                }
                            }
                            // A system error without a duplicate-box entry returns an empty value,
                            // the same as success.
                            ret = new BoxValue();
                            break;

                        case BoxInfoSoap.RESULT_CODE_TYPE.ERROR_ACCESS_DENIED:
                            throw new DocBoxControllerException(OperationStatusInfo.DocumentBox_InvalidPassword);

                        case BoxInfoSoap.RESULT_CODE_TYPE.ERROR_EXIST_SAME_BOX:
                            throw new DocBoxControllerException(OperationStatusInfo.DocumentBox_OverlappedId);

                        case BoxInfoSoap.RESULT_CODE_TYPE.ERROR_INVALID_BOX_TYPE:
                            throw new DocBoxControllerException(OperationStatusInfo.DocumentBox_InvalidValue);

                        case BoxInfoSoap.RESULT_CODE_TYPE.ERROR_INVALID_PASSWORD:
                            throw new DocBoxControllerException(OperationStatusInfo.DocumentBox_InvalidPassword);

                        default:
                            ret = new BoxValue();
                            break;
                    }
                    break;

                default:
                    ret = null;
                    break;
            }
            return ret;
        }

        /// <summary>
        /// Modify FaxSendBox
        /// </summary>
        /// <param name="boxKind">Box Kind</param>
        /// <param name="pollingBox">Polling Box Value</param>
        /// <exception cref="Exception">Communication with Device is not possible.</exception>
        /// <returns>Box Value</returns>
        public BoxValue modifyFaxSendBox(BoxKind boxKind, PollingBoxValue pollingBox)
        {
            // WC2 takes only the delete setting, turning ON into FaxSendBoxDocDeleteFlg true and
            // any other value into false. WC3 sends delete_setting and over_write and throws
            // OverlappedId on a duplicate-box result. An unknown type returns null.
            BoxValue ret;
            switch (_deviceType)
            {
                case DeviceType.typeWC2:
                    if (pollingBox.DeleteSetting == ON_OFF_TYPE.ON)
                    {
                        ret = _docBoxControllerWC2.modifyFaxSendBox(UserName, UserPassword, boxKind, FaxSendBoxDocDeleteFlg.@true);
                    }
                    else
                    {
                        ret = _docBoxControllerWC2.modifyFaxSendBox(UserName, UserPassword, boxKind, FaxSendBoxDocDeleteFlg.@false);
                    }
                    break;

                case DeviceType.typeWC3:
                    //
                    // command request
                    //
                    update_pollingbox_informationRequest update_pollingbox_informationRequest = new update_pollingbox_informationRequest();
                    update_pollingbox_informationRequest.information = new POLLINGBOX_INFORMATION_ENTRY();
                    // Both values are copied from the caller's PollingBoxValue as they are.
                    update_pollingbox_informationRequest.information.delete_setting = pollingBox.DeleteSetting;
                    update_pollingbox_informationRequest.information.over_write = pollingBox.OverWrite;
                    update_pollingbox_informationRequest.information.over_writeSpecified = true;
                    //
                    // command response
                    //
                    update_pollingbox_informationResponse update_pollingbox_informationResponse;

                    //
                    // send aurora command
                    //
                    do
                    {
                        //
                        // send request
                        //
                        update_pollingbox_informationResponse = this._docBoxControllerWC3.update_pollingbox_information(update_pollingbox_informationRequest);
                        // Resent every five seconds while the device reports
                        // BUSY_ANOTHER_OPERATION, with no attempt limit.
                        if (update_pollingbox_informationResponse.result == BoxInfoSoap.RESULT_CODE_TYPE.BUSY_ANOTHER_OPERATION)
                        {
                            TimeSpan busyWait = TimeSpan.FromSeconds(5);
                            System.Threading.Thread.Sleep(busyWait);
                        }
                    }
                    while (update_pollingbox_informationResponse.result == BoxInfoSoap.RESULT_CODE_TYPE.BUSY_ANOTHER_OPERATION);

                    switch (update_pollingbox_informationResponse.result)
                    {
                        //
                        // something error
                        //
                        case BoxInfoSoap.RESULT_CODE_TYPE.ERROR_DUPLICATE_BOX:
                            throw new DocBoxControllerException(OperationStatusInfo.DocumentBox_OverlappedId);

                        //
                        // ret value
                        //
                        default:
                            ret = new BoxValue();
                            break;
                    }
                    break;

                default:
                    ret = null;
                    break;
            }

            return ret;
        }

        /// <summary>
        /// Get Document List
        /// </summary>
        /// <param name="boxKind">Box Kind</param>
        /// <param name="boxNumber">Box Number</param>
        /// <param name="boxPassword">Box Password</param>
        /// <exception cref="Exception">Communication with Device is not possible.</exception>
        /// <returns>Document List Value</returns>
        public DocumentListValue getDocList(BoxKind boxKind, string boxNumber, string boxPassword)
        {
            // WC2 delegates. WC3 lists documents with a create, read, destroy enumeration
            // sequence, either for a numbered user or fax box or for the polling box, whose
            // requests carry no box number or password.
            DocumentListValue ret;
            switch (_deviceType)
            {
                case DeviceType.typeWC2:
                    ret = _docBoxControllerWC2.getDocList(UserName, UserPassword, boxKind, boxNumber, boxPassword);
                    break;

                case DeviceType.typeWC3:
                    switch (boxKind)
                    {
                        case BoxKind.user_box:
                        case BoxKind.fax_box:
                            {
                                //
                                // command request
                                //
                                create_document_enumerationRequest create_document_enumerationRequest = new create_document_enumerationRequest();
                                create_document_enumerationRequest.identification_information = new BOX_IDENTIFICATION_INFORMATION_ENTRY();
                                // The box number is parsed before any request. The polling branch
                                // below never parses it.
                                create_document_enumerationRequest.identification_information.number = Int32.Parse(boxNumber);
                                switch (boxKind)
                                {
                                    case BoxKind.user_box:
                                        create_document_enumerationRequest.identification_information.type = BOX_TYPE.USER;
                                        break;

                                    case BoxKind.fax_box:
                                        create_document_enumerationRequest.identification_information.type = BOX_TYPE.FAX;
                                        break;
                                }
                                // The box password goes with the enumeration request, and a
                                // rejection is seen only after the busy loop.
                                create_document_enumerationRequest.identification_information.password = boxPassword;
                                create_document_enumerationRequest.range = 0;

                                //
                                // command response
                                //
                                create_document_enumerationResponse create_document_enumerationResponse;

                                //
                                // send aurora command
                                //
                                do
                                {
                                    //
                                    // send request
                                    //
                                    create_document_enumerationResponse = this._docBoxControllerWC3.create_document_enumeration(create_document_enumerationRequest);
                                    // Resent every five seconds while the device reports
                                    // BUSY_ANOTHER_OPERATION, with no attempt limit.
                                    if (create_document_enumerationResponse.result == BoxInfoSoap.RESULT_CODE_TYPE.BUSY_ANOTHER_OPERATION)
                                    {
                                        TimeSpan busyWait = TimeSpan.FromSeconds(5);
                                        System.Threading.Thread.Sleep(busyWait);
                                    }
                                }
                                while (create_document_enumerationResponse.result == BoxInfoSoap.RESULT_CODE_TYPE.BUSY_ANOTHER_OPERATION);

                                // Only access denied is checked after the create call; it throws
                                // before any read or destroy request.
                                switch (create_document_enumerationResponse.result)
                                {
                                    //
                                    // invalid password
                                    //
                                    case BoxInfoSoap.RESULT_CODE_TYPE.ERROR_ACCESS_DENIED:
                                        throw new DocBoxControllerException(OperationStatusInfo.DocumentBox_InvalidPassword);
                                }

                                //
                                // command request
                                //
                                get_document_informationRequest get_document_informationRequest = new get_document_informationRequest();
                                get_document_informationRequest.enumeration = create_document_enumerationResponse.enumeration;

                                //
                                // command response
                                //
                                get_document_informationResponse get_document_informationResponse;

                                //
                                // send aurora command
                                //
                                do
                                {
                                    //
                                    // send request
                                    //
                                    get_document_informationResponse = this._docBoxControllerWC3.get_document_information(get_document_informationRequest);

                                    //
                                    // get next data while busy
                                    //
                                    if (get_document_informationResponse.result == BoxInfoSoap.RESULT_CODE_TYPE.BUSY)
                                    {
                                        //
                                        // wait some time
                                        //
                                        System.Threading.Thread.Sleep(300);
                                    }
                                }
                                while (get_document_informationResponse.result == BoxInfoSoap.RESULT_CODE_TYPE.BUSY);

                                //
                                // command request
                                //
                                destroy_document_enumerationRequest destroy_document_enumerationRequest = new destroy_document_enumerationRequest();
                                // Closes the enumeration after reading, also when the list is
                                // empty; the destroy response is not read.
                                destroy_document_enumerationRequest.enumeration = create_document_enumerationResponse.enumeration;

                                //
                                // send aurora command
                                //
                                this._docBoxControllerWC3.destroy_document_enumeration(destroy_document_enumerationRequest);

                                // Register dates are shifted before the response is wrapped: 1900
                                // is added to the year and 1 to the month, so a month of 0 becomes
                                // 1. The entries are changed in place, and only for a non-empty
                                // list.
                                if (get_document_informationResponse.document_information != null && get_document_informationResponse.document_information.Length > 0)
                                {
                                    foreach (BOX_DOCUMENT_ENTRY doc in get_document_informationResponse.document_information)
                                    {
                                        doc.common.register_date.year += 1900;
                                        doc.common.register_date.month += 1;
                                    }
                                }
                                // The wrapped response already holds the shifted dates.
                                ret = new DocumentListValue(get_document_informationResponse);
                            }
                            break;

                        // Any box kind other than user or fax, not only fax_polling_box, lists the
                        // polling box.
                        case BoxKind.fax_polling_box:
                        default:
                            {
                                //
                                // command request
                                //
                                create_pollingbox_document_enumerationRequest create_pollingbox_document_enumerationRequest = new create_pollingbox_document_enumerationRequest();
                                create_pollingbox_document_enumerationRequest.range = 0;

                                //
                                // command response
                                //
                                create_pollingbox_document_enumerationResponse create_pollingbox_document_enumerationResponse;

                                //
                                // send aurora command
                                //
                                do
                                {
                                    //
                                    // send request
                                    //
                                    create_pollingbox_document_enumerationResponse = this._docBoxControllerWC3.create_pollingbox_document_enumeration(create_pollingbox_document_enumerationRequest);
                                    // Resent every five seconds while the device reports
                                    // BUSY_ANOTHER_OPERATION, with no attempt limit.
                                    if (create_pollingbox_document_enumerationResponse.result == BoxInfoSoap.RESULT_CODE_TYPE.BUSY_ANOTHER_OPERATION)
                                    {
                                        TimeSpan busyWait = TimeSpan.FromSeconds(5);
                                        System.Threading.Thread.Sleep(busyWait);
                                    }
                                }
                                while (create_pollingbox_document_enumerationResponse.result == BoxInfoSoap.RESULT_CODE_TYPE.BUSY_ANOTHER_OPERATION);

                                //
                                // command request
                                //
                                get_pollingbox_document_informationRequest get_pollingbox_document_informationRequest = new get_pollingbox_document_informationRequest();
                                get_pollingbox_document_informationRequest.enumeration = create_pollingbox_document_enumerationResponse.enumeration;

                                //
                                // command response
                                //
                                get_pollingbox_document_informationResponse get_pollingbox_document_informationResponse;

                                //
                                // send aurora command
                                //
                                do
                                {
                                    //
                                    // send request
                                    //
                                    get_pollingbox_document_informationResponse = this._docBoxControllerWC3.get_pollingbox_document_information(get_pollingbox_document_informationRequest);

                                    //
                                    // get next data while busy
                                    //
                                    if (get_pollingbox_document_informationResponse.result == BoxInfoSoap.RESULT_CODE_TYPE.BUSY)
                                    {
                                        //
                                        // wait some time
                                        //
                                        System.Threading.Thread.Sleep(300);
                                    }
                                }
                                while (get_pollingbox_document_informationResponse.result == BoxInfoSoap.RESULT_CODE_TYPE.BUSY);

                                //
                                // command request
                                //
                                destroy_pollingbox_document_enumerationRequest destroy_pollingbox_document_enumerationRequest = new destroy_pollingbox_document_enumerationRequest();
                                // Closes the polling enumeration with the handle from its create
                                // call.
                                destroy_pollingbox_document_enumerationRequest.enumeration = create_pollingbox_document_enumerationResponse.enumeration;

                                //
                                // send aurora command
                                //
                                this._docBoxControllerWC3.destroy_pollingbox_document_enumeration(destroy_pollingbox_document_enumerationRequest);

                                if (get_pollingbox_document_informationResponse.document_information != null && get_pollingbox_document_informationResponse.document_information.Length > 0)
                                {
                                    foreach (BOX_DOCUMENT_ENTRY doc in get_pollingbox_document_informationResponse.document_information)
                                    {
                                        // Same year and month shift as for numbered boxes.
                                        doc.common.register_date.year += 1900;
                                        doc.common.register_date.month += 1;
                                    }
                                }

                                ret = new DocumentListValue(get_pollingbox_document_informationResponse);
                            }
                            break;
                    }
                    break;

                default:
                    ret = null;
                    break;
            }

            return ret;
        }

        /// <summary>
        /// Get Document Attribute
        /// </summary>
        /// <param name="boxKind">Box Kind</param>
        /// <param name="boxNumber">Box Number</param>
        /// <param name="boxPassword">Box Password</param>
        /// <param name="documentName">Document Name</param>
        /// <exception cref="Exception">Communication with Device is not possible.</exception>
        /// <returns>Document Attribute Value</returns>
        public DocumentValue getDocAttribute(BoxKind boxKind, string boxNumber, string boxPassword, string documentName)
        {
            // Only WC2 reads attributes from the device. WC3 returns an empty DocumentValue, and
            // an unknown device returns null.
            DocumentValue ret;
            switch (_deviceType)
            {
                case DeviceType.typeWC2:
                    ret = _docBoxControllerWC2.getDocAttribute(UserName, UserPassword, boxKind, boxNumber, boxPassword, documentName);
                    break;

                case DeviceType.typeWC3:
                    ret = new DocumentValue();
                    break;

                default:
                    ret = null;
                    break;
            }

            return ret;
        }

        /// <summary>
        /// Download Document.
        /// </summary>
        /// <param name="boxKind">Box Kind</param>
        /// <param name="boxNumber">Box Number</param>
        /// <param name="boxPassword">Box Password</param>
        /// <param name="imageType">Image File Type</param>
        /// <param name="DownloadPath">Download Path</param>
        /// <param name="documentName">Document Name</param>
        /// <param name="pageNo">Page Number</param>
        /// <param name="documentColor">Document Color type</param>
        /// <param name="multiPage">is Multi Page or not</param>
        /// <exception cref="Exception">Communication with Device is not possible.</exception>
        /// <returns>Download File List</returns>
        public DownloadFileListValue download(BoxKind boxKind, string boxNumber, string boxPassword, DocumentFormat imageType, string DownloadPath, string documentName, int pageNo, bool multiPage, Color_Type documentColor)
        {
            // WC2 runs a download job: it starts the job, polls its status, fetches the finished
            // file over HTTP and saves it, splitting JPEG pages out of a TIFF when JPG with
            // multiPage was requested. WC3 prepares the data and then pulls files one by one
            // through GetNextFile, while file-store events start extra pulls on worker threads. It
            // returns after those threads have finished.
            DownloadFileListValue ret = new DownloadFileListValue();

            {
                // Page counter for JPEG file names, starting at 1. It is used by the WC2 split
                // loop and by every GetNextFile call on the WC3 path, including calls from event
                // threads.
                int page_number = 1;
                switch (_deviceType)
                {
                    case DeviceType.typeWC2:
                        this.downloadStatus = DLStatus.Running;
                        // Multi-page JPG is requested from the device as TIFF and split into one
                        // JPEG file per page below. Every other combination is requested in the
                        // format asked for.
                        DocumentFormat documentFormat = imageType == DocumentFormat.JPG && multiPage == true ? DocumentFormat.TIFF : imageType;

                        // This local DOWNLOAD_STATUS has the same name as the field, so inside
                        // this branch the field is reached only as this.downloadStatus.
                        DOWNLOAD_STATUS downloadStatus = _docBoxControllerWC2.download(UserName, UserPassword, boxKind, boxNumber, boxPassword, documentFormat, documentName, 0);

                        do
                        {
                            // Status is polled every two seconds while the job reports running. A
                            // cancel seen here closes the job as cancelled, sets the field to None
                            // and leaves the loop.
                            downloadStatus = _docBoxControllerWC2.getDownloadStatus(UserName, UserPassword, downloadStatus.JobInfo.JobID);

                            if (this.downloadStatus == DLStatus.Canceling)
                            {
                                _docBoxControllerWC2.finishDownload(UserName, UserPassword, downloadStatus.JobInfo.JobID, JobResult.cancel);

                                this.downloadStatus = DLStatus.None;

                                break;
                            }
                            TimeSpan busyWait = System.TimeSpan.FromSeconds(2);
                            System.Threading.Thread.Sleep(busyWait);
                        }
                        while (downloadStatus.JobInfo.JobStatus == JobStatus.running);

                        // Only a finished job is fetched. A job reported as cancelled is closed
                        // with JobResult.cancel, and any other status gets no finish call before
                        // the field is reset.
                        if (downloadStatus.JobInfo.JobStatus == JobStatus.finish)
                        {
                            SimpleHttpFileReader httpFileReader = new SimpleHttpFileReader();
                            // Fetched from the address stored by setServer or setServerSsl, using
                            // the job's PATH.
                            Stream reader = httpFileReader.downloadFile(ipAddress, downloadStatus.JobInfo.PATH);

                            byte[] longByte = new byte[4];
                            byte[] shortByte = new byte[2];

                            // Reads the first two header bytes without checking them. Every number
                            // below is decoded with the low byte first, whatever those bytes say.
                            reader.Read(shortByte, 0, 2);
                            if ((imageType == DocumentFormat.JPG) && (multiPage == true))
                            {
                                // Multi-page branch: skips two more bytes and reads the four-byte
                                // offset of the first image directory into longByte.
                                reader.Read(shortByte, 0, 2);
                                reader.Read(longByte, 0, 4);

                                long position;
                                long restNo;
                                do
                                {
                                    int entryCount;

                                    position = 0;
                                    // Little-endian decode: bytes 08 00 00 00 give 8 + 0*256 +
                                    // 0*65536 + 0*16777216 = 8. The same pattern decodes every
                                    // 2-byte and 4-byte field below.
                                    for (int i = 0; i < 4; i++)
                                    {
                                        Int64 bytePoint = (byte)longByte.GetValue(i);

                                        position = position + (bytePoint * (long)Math.Pow(256, (double)i));
                                    }

                                    restNo = 0;
                                    // Jumps to the directory; the two-byte entry count read next
                                    // goes into Counter.
                                    position = reader.Seek(position, SeekOrigin.Begin);

                                    position = reader.Read(shortByte, 0, 2);
                                    Int64 Counter = 0;
                                    for (int i = 0; i < 2; i++)
                                    {
                                        Int64 bytePoint = (byte)shortByte.GetValue(i);
                                        Counter += (short)((bytePoint) * (long)Math.Pow(256, (double)i));
                                    }

                                    int compression = 0, jpegOffset = 0, jpegLength = 0;
                                    // Each directory entry is read as 12 bytes: a 2-byte tag, a
                                    // 2-byte data type, a 4-byte value count and a 4-byte value or
                                    // offset. Only tags 259, 513 and 514 are kept, in compression,
                                    // jpegOffset and jpegLength, and a later entry with the same
                                    // tag overwrites an earlier one.
                                    for (entryCount = 1; entryCount <= Counter; entryCount++)
                                    {
                                        reader.Read(shortByte, 0, 2);

                                        short tagOffs = 0;
                                        for (int i = 0; i < 2; i++)
                                        {
                                            Int64 bytePoint = (byte)shortByte.GetValue(i);
                                            tagOffs += (short)((bytePoint) * (long)Math.Pow(256, (double)i));
                                        }

                                        reader.Read(shortByte, 0, 2);

                                        short dataType = 0;
                                        for (int i = 0; i < 2; i++)
                                        {
                                            Int64 bytePoint = (byte)shortByte.GetValue(i);
                                            dataType += (short)((bytePoint) * (long)Math.Pow(256, (double)i));
                                        }

                                        reader.Read(longByte, 0, 4);
                                        int valueNo = 0;
                                        for (int i = 0; i < 4; i++)
                                        {
                                            Int64 bytePoint = (byte)longByte.GetValue(i);
                                            valueNo += (int)((bytePoint) * (long)Math.Pow(256, (double)i));
                                        }

                                        reader.Read(longByte, 0, 4);
                                        int valueOffset = 0;
                                        for (int i = 0; i < 4; i++)
                                        {
                                            Int64 bytePoint = (byte)longByte.GetValue(i);
                                            valueOffset += (int)(bytePoint * (long)Math.Pow(256, (double)i));
                                        }

                                        switch (tagOffs)
                                        {
                                            case 259:
                                                compression = valueOffset;
                                                break;
                                            case 513:
                                                jpegOffset = valueOffset;
                                                break;
                                            case 514:
                                                jpegLength = valueOffset;
                                                break;
                                            default:
                                                break;
                                        }
                                    }

                                    // Only a page whose compression value is 6 is written, as JPEG
                                    // data taken from jpegOffset with jpegLength bytes. Any other
                                    // value writes nothing and ends the loop, because restNo stays
                                    // 0.
                                    if (compression == 6)
                                    {
                                        // A trailing ".jpg" is removed once, so that the page
                                        // number and extension can be appended: scan.jpg becomes
                                        // scan0001.jpg for page 1.
                                        if (DownloadPath.EndsWith(".jpg"))
                                        {
                                            DownloadPath = DownloadPath.Remove(DownloadPath.Length - 4, 4);
                                        }
                                        // The four bytes after the last entry hold the next
                                        // directory's offset. They stay in longByte, so the next
                                        // pass decodes its position from them, and a value of 0
                                        // ends the loop.
                                        reader.Read(longByte, 0, 4);
                                        for (int i = 0; i < 4; i++)
                                        {
                                            Int64 bytePoint = (byte)longByte.GetValue(i);
                                            restNo += (bytePoint * (long)Math.Pow(256, (double)i));
                                        }

                                        // Reads exactly jpegLength bytes from jpegOffset into a
                                        // buffer, then writes them to a file that FileMode.Create
                                        // replaces if it exists.
                                        byte[] tagData = new byte[jpegLength];
                                        // Four-digit, zero-padded page numbers: 1 becomes 0001 and
                                        // 12 becomes 0012.
                                        string strpageno = string.Format("{0:0000}", page_number);
                                        reader.Seek((long)jpegOffset, SeekOrigin.Begin);
                                        reader.Read(tagData, 0, jpegLength);
                                        StreamWriter fileWriter = new StreamWriter((new FileStream(
                                            DownloadPath + strpageno + ".jpg", FileMode.Create)));
                                        fileWriter.BaseStream.Write(tagData, 0, tagData.Length);
                                        fileWriter.Dispose();
                                        DownloadFileValue tmp = new DownloadFileValue();
                                        // Each page is listed with the document name plus its page
                                        // number, such as report0002, and the file path written
                                        // above.
                                        tmp.DocumentName = documentName + strpageno;
                                        tmp.FilePath = DownloadPath + strpageno + ".jpg";
                                        ret.AddDownload(tmp);
                                    }
                                    page_number++;

                                } while (restNo != 0);
                                // The downloaded stream is disposed once, after the last
                                // directory.
                                reader.Dispose();
                            }
                            else
                            {   
                                // Single-file branch: TIFF, PDF and JPG get .tif, .pdf and .jpg.
                                // Other formats get no extension; EndsWith with an empty string is
                                // true, but the Remove call then removes nothing.
                                string fileExt = string.Empty;
                                if (imageType == DocumentFormat.TIFF)
                                    fileExt = ".tif";
                                else if (imageType == DocumentFormat.PDF)
                                    fileExt = ".pdf";
                                else if (imageType == DocumentFormat.JPG)
                                    fileExt = ".jpg";

                                if (DownloadPath.EndsWith(fileExt))
                                {
                                    DownloadPath = DownloadPath.Remove(DownloadPath.Length - fileExt.Length, fileExt.Length);
                                }
                                StreamWriter fileWriter = new StreamWriter((new FileStream(DownloadPath + fileExt, FileMode.Create)));
                                // The whole stream is read into one array of reader.Length bytes
                                // from position 0 and written out in one call.
                                byte[] fileBytes = new byte[reader.Length];
                                reader.Seek(0L, SeekOrigin.Begin);
                                reader.Read(fileBytes, 0, (int)reader.Length);

                                fileWriter.BaseStream.Write(fileBytes, 0, (int)reader.Length);
                                fileWriter.Dispose();
                                reader.Dispose();
                            }

                            // The job is closed as finished once the file has been written.
                            _docBoxControllerWC2.finishDownload(UserName, UserPassword, downloadStatus.JobInfo.JobID, JobResult.finish);
                        }
                        else if (downloadStatus.JobInfo.JobStatus == JobStatus.cancel)
                        {
                            // A job the device reports as cancelled is closed with
                            // JobResult.cancel and produces no file.
                            _docBoxControllerWC2.finishDownload(UserName, UserPassword, downloadStatus.JobInfo.JobID, JobResult.cancel);
                        }

                        // Reset on every WC2 path that reaches this point, so a cancelDownload
                        // waiting for the status to leave Canceling can return.
                        this.downloadStatus = DLStatus.None;

                        break;

                    case DeviceType.typeWC3:
                        // Set before any request, so cancelDownload can switch it to Canceling,
                        // which GetNextFile checks after every start_downloading_data call.
                        this.downloadStatus = DLStatus.Running;
                        //
                        // command request
                        //
                        StoredDataSoap.prepare_downloading_dataRequest prepare_downloading_dataRequest = new StoredDataSoap.prepare_downloading_dataRequest();
                        prepare_downloading_dataRequest.identification_information = new StoredDataSoap.BOX_IDENTIFICATION_INFORMATION_ENTRY();
                        prepare_downloading_dataRequest.identification_information.indicator = new StoredDataSoap.FILE_INDICATOR_ENTRY();
                        // The box number is parsed with Int32.Parse, which throws for non-numeric
                        // text.
                        prepare_downloading_dataRequest.identification_information.indicator.Item = Int32.Parse(boxNumber);
                        prepare_downloading_dataRequest.identification_information.password = boxPassword;
                        // Only user and fax boxes set a type; other kinds keep the default.
                        switch (boxKind)
                        {
                            case BoxKind.user_box:
                                prepare_downloading_dataRequest.identification_information.type = BOX_TYPE.USER;
                                break;

                            case BoxKind.fax_box:
                                prepare_downloading_dataRequest.identification_information.type = BOX_TYPE.FAX;
                                break;
                        }
                        prepare_downloading_dataRequest.file_name = documentName;
                        // Single-file output is the default. The JPG case below switches to MULTI,
                        // and GetNextFile numbers pages only under MULTI.
                        prepare_downloading_dataRequest.file_separation = FILE_SEPARATION_TYPE.SINGLE;
                        // Mixed color is requested as MIXED_CM. Any other Color_Type leaves
                        // color_selection at its default.
                        switch (documentColor)
                        {
                            case Color_Type.color:
                                prepare_downloading_dataRequest.color_selection = StoredDataSoap.COLOR_SELECTION_TYPE.COLOR;
                                break;

                            case Color_Type.grayscale:
                                prepare_downloading_dataRequest.color_selection = StoredDataSoap.COLOR_SELECTION_TYPE.GRAYSCALE;
                                break;

                            case Color_Type.monochrome:
                                prepare_downloading_dataRequest.color_selection = StoredDataSoap.COLOR_SELECTION_TYPE.MONOCHROME;
                                break;

                            case Color_Type.mixed:
                                prepare_downloading_dataRequest.color_selection = StoredDataSoap.COLOR_SELECTION_TYPE.MIXED_CM;
                                break;
                        }


                        string extention = string.Empty;
                        // Each format sets the device file type and the extension that GetNextFile
                        // appends. A format outside these five leaves the type at its default and
                        // the extension empty.
                        switch (imageType)
                        {
                            case DocumentFormat.JPG:
                                // JPG is requested with MULTI separation, so each page is pulled
                                // as its own file.
                                prepare_downloading_dataRequest.file_separation = FILE_SEPARATION_TYPE.MULTI;
                                prepare_downloading_dataRequest.type = StoredDataSoap.FILE_TYPE.JPEG;
                                extention = ".jpg";
                                break;

                            case DocumentFormat.PDF:
                                prepare_downloading_dataRequest.type = StoredDataSoap.FILE_TYPE.PDF;
                                extention = ".pdf";
                                break;

                            case DocumentFormat.TIFF:
                                prepare_downloading_dataRequest.type = StoredDataSoap.FILE_TYPE.TIFF;
                                extention = ".tif";
                                break;

                            case DocumentFormat.XPS:
                                prepare_downloading_dataRequest.type = StoredDataSoap.FILE_TYPE.XPS;
                                extention = ".xps";
                                break;

                            case DocumentFormat.OPEN_XPS:
                                prepare_downloading_dataRequest.type = StoredDataSoap.FILE_TYPE.OPEN_XPS;
                                extention = ".oxps";
                                break;
                        }

                        //
                        // command response
                        //
                        StoredDataSoap.prepare_downloading_dataResponse prepare_downloading_dataResponse;

                        //
                        // send aurora command
                        //
                        do
                        {
                            //
                            // send request
                            //
                            prepare_downloading_dataResponse = this._docBoxControllerWC3.prepare_downloading_data(prepare_downloading_dataRequest);
                            // Resent every five seconds while the device reports
                            // BUSY_ANOTHER_OPERATION, with no attempt limit.
                            if (prepare_downloading_dataResponse.result == StoredDataSoap.RESULT_CODE_TYPE.BUSY_ANOTHER_OPERATION)
                            {
                                TimeSpan busyWait = TimeSpan.FromSeconds(5);
                                System.Threading.Thread.Sleep(busyWait);
                            }
                        }
                        while (prepare_downloading_dataResponse.result == StoredDataSoap.RESULT_CODE_TYPE.BUSY_ANOTHER_OPERATION);

                        //
                        // command request
                        //
                        StoredDataSoap.start_downloading_dataRequest start_downloading_dataRequest = new StoredDataSoap.start_downloading_dataRequest();
                        // The same start request, carrying the prepared operation id, is reused
                        // for every file pulled, from the main loop and from event threads.
                        start_downloading_dataRequest.operation_id = prepare_downloading_dataResponse.operation_id;

                        // Counts the running event threads, always changed under syncObj, so the
                        // wait loop below can tell when none is left.
                        int threadNumber = 0;

                        Object syncObj = new Object();
                        GlobalEventHandler fileStoredEventHandler = null;
                        // Each file-store-completed event starts a new thread. The thread raises
                        // the count, pulls one more file through GetNextFile, waits one second and
                        // lowers the count. The handler passes itself so that GetNextFile can
                        // unregister it when pulling stops.
                        fileStoredEventHandler += (senderE, e) =>
                        {
                            Thread thread = new Thread(() =>
                            {
                                lock (syncObj)
                                {
                                    threadNumber++;
                                }
                                log.LogDebug("fileStoredEventHandler enter {0}", threadNumber);

                                // Event threads pull with the same request objects, result list
                                // and page counter as the main loop.
                                GetNextFile(start_downloading_dataRequest, prepare_downloading_dataRequest, DownloadPath, extention, multiPage, ref page_number, documentName, boxNumber, boxKind, ret, fileStoredEventHandler);

                                Thread.Sleep(1000);

                                lock (syncObj)
                                {
                                    threadNumber--;
                                }
                                log.LogDebug("fileStoredEventHandler exit {0}", threadNumber);
                            });
                            thread.Start();
                        };
                        // Registered before the first pull, so events raised while the main loop
                        // runs start extra pulls.
                        em.AddHandler(SoapResponseParser.FileStoreCompletedEvent, fileStoredEventHandler);

                        StoredDataSoap.RESULT_CODE_TYPE getNextFileResult;
                        do
                        {
                            // The main thread keeps pulling until any result other than NOERROR,
                            // including the ERROR_INVALID_OPERATION that a cancel returns.
                            getNextFileResult = GetNextFile(start_downloading_dataRequest, prepare_downloading_dataRequest, DownloadPath, extention, multiPage, ref page_number, documentName, boxNumber, boxKind, ret, fileStoredEventHandler);
                        }
                        while (getNextFileResult != StoredDataSoap.RESULT_CODE_TYPE.ERROR_INVALID_OPERATION && getNextFileResult == StoredDataSoap.RESULT_CODE_TYPE.NOERROR);

                        // wait until the file handler threads have finished
                        while (true)
                        {
                            // Checks the count under the lock every three seconds and stops
                            // waiting once no event thread is running.
                            lock (syncObj)
                            {
                                if (threadNumber == 0)
                                {
                                    break;
                                }
                            }
                            Thread.Sleep(3000);
                        }
                        // RemoveHandler is called here as well, after GetNextFile may already have
                        // removed the handler on a cancel or a non-success result.
                        em.RemoveHandler(SoapResponseParser.FileStoreCompletedEvent, fileStoredEventHandler);

                        break;

                    default:
                        // An unknown device type returns null instead of the empty list.
                        ret = null;
                        break;
                }
            }

            return ret;
        }

        /// <summary>
        /// Get next downloaded file.
        /// </summary>
        /// <param name="start_downloading_dataRequest">start downloading data request</param>
        /// <param name="prepare_downloading_dataRequest">prepare downloading data request</param>
        /// <param name="DownloadPath">the path to save downloaded files</param>
        /// <param name="extention">extention of the file</param>
        /// <param name="multiPage">true if the file is scan data</param>
        /// <param name="page_number">page number</param>
        /// <param name="DocumentName">document name</param>
        /// <param name="BoxNumber">box number</param>
        /// <param name="BoxKind">box kind</param>
        /// <param name="ret">downloaded file list</param>
        ///<param name="fileStoredEventHandler">fileStoredEventHandler</param>
        private StoredDataSoap.RESULT_CODE_TYPE GetNextFile(StoredDataSoap.start_downloading_dataRequest start_downloading_dataRequest,
                                            StoredDataSoap.prepare_downloading_dataRequest prepare_downloading_dataRequest,
                                            string DownloadPath, string extention, bool multiPage, ref int page_number,
                                            string DocumentName, string BoxNumber, BoxKind BoxKind, DownloadFileListValue ret,
                                            GlobalEventHandler fileStoredEventHandler)
        {
            //
            // command response
            //
            StoredDataSoap.start_downloading_dataResponse start_downloading_dataResponse;

            //
            // send aurora command
            //
            do
            {
                //
                // send request
                //
                start_downloading_dataResponse = this._docBoxControllerWC3.start_downloading_data(start_downloading_dataRequest);
                // Each start_downloading_data call is followed by a one-second pause and a cancel
                // check, and the call is repeated while the device answers BUSY. A cancel sets the
                // status to None, unregisters the event handler and returns
                // ERROR_INVALID_OPERATION, which stops the main pull loop in download.
                System.Threading.Thread.Sleep(1000);
                if (this.downloadStatus == DLStatus.Canceling)
                {
                    this.downloadStatus = DLStatus.None;
                    em.RemoveHandler(SoapResponseParser.FileStoreCompletedEvent, fileStoredEventHandler);
                    return StoredDataSoap.RESULT_CODE_TYPE.ERROR_INVALID_OPERATION;
                }
            }
            while (start_downloading_dataResponse.result == StoredDataSoap.RESULT_CODE_TYPE.BUSY);

            // Any result other than NOERROR also sets the status to None, unregisters the handler
            // and is returned to the caller, which ends its pull loop.
            if (start_downloading_dataResponse.result == StoredDataSoap.RESULT_CODE_TYPE.ERROR_INVALID_OPERATION || start_downloading_dataResponse.result != StoredDataSoap.RESULT_CODE_TYPE.NOERROR)
            {
                this.downloadStatus = DLStatus.None;
                em.RemoveHandler(SoapResponseParser.FileStoreCompletedEvent, fileStoredEventHandler);
                return start_downloading_dataResponse.result;
            }

            //
            // ret value
            //
            DownloadFileValue downloadFile = new DownloadFileValue();

            // The extension is stripped once and added back at the end, so both "scan" and
            // "scan.jpg" lead to the same file names.
            if (DownloadPath.EndsWith(extention))
            {
                DownloadPath = DownloadPath.Remove(DownloadPath.Length - extention.Length, extention.Length);
            }
            string currentFilePath = DownloadPath;

            //if the download document is scan
            if (prepare_downloading_dataRequest.file_separation == FILE_SEPARATION_TYPE.MULTI)
            {
                // Under MULTI separation with multiPage, a four-digit page number is appended
                // unless the base already ends with it: page 3 turns "scan" into "scan0003".
                // page_number advances for every MULTI file, with or without multiPage, through
                // the ref to the caller's counter.
                if (multiPage == true)
                {
                    string strpageno = string.Format("{0:0000}", page_number);
                    if (!DownloadPath.EndsWith(strpageno))
                    {
                        currentFilePath += strpageno;
                    }
                }
                page_number += 1;
            }

            // The extension is appended unless the name already ends with it in any letter case,
            // so "scan.JPG" under single-file output is kept as given.
            if (!currentFilePath.EndsWith(extention, StringComparison.CurrentCultureIgnoreCase))
            {
                currentFilePath += extention;
            }

            try
            {
                // The device data is first treated as the UTF-8 text of a local file path. That
                // file is copied over the target, replacing any existing one, and then deleted. If
                // any of these steps throws, the bytes themselves are written to the target as
                // file content.
                string filePath = Encoding.UTF8.GetString(start_downloading_dataResponse.data.binary_data.Value);
                FileInfo oFileInfo = new FileInfo(filePath);
                oFileInfo.CopyTo(currentFilePath, true);
                File.Delete(filePath);
            }
            catch (Exception)
            {
                // FileMode.Create replaces an existing file, so the fallback also overwrites the
                // target.
                StreamWriter fileWriter = new StreamWriter((new FileStream(currentFilePath, FileMode.Create)));
                fileWriter.BaseStream.Write(start_downloading_dataResponse.data.binary_data.Value, 0, start_downloading_dataResponse.data.binary_data.Value.Length);
                fileWriter.Dispose();
            }

            // Each pulled file is listed with the caller's document name, box kind and number, and
            // its final path.
            downloadFile.FilePath = currentFilePath;
            downloadFile.DocumentName = DocumentName;
            downloadFile.BoxType = BoxKind;
            downloadFile.BoxNumber = BoxNumber;
            // Added to the list shared by every pull of this download, including pulls from event
            // threads.
            ret.AddDownload(downloadFile);

            return start_downloading_dataResponse.result;
        }

        /// <summary>
        /// Get Download Status
        /// </summary>
        /// <param name="jobId">Job ID</param>
        /// <exception cref="Exception">Communication with Device is not possible.</exception>
        /// <returns>Download Status</returns>
        public DOWNLOAD_STATUS getDownloadStatus(int jobId)
        {
            // Only WC2 polls the job. WC3 returns an empty DOWNLOAD_STATUS, and an unknown device
            // returns null.
            DOWNLOAD_STATUS ret;
            switch (_deviceType)
            {
                case DeviceType.typeWC2:
                    ret = _docBoxControllerWC2.getDownloadStatus(UserName, UserPassword, jobId);
                    break;

                case DeviceType.typeWC3:
                    ret = new DOWNLOAD_STATUS();
                    break;

                default:
                    ret = null;
                    break;
            }

            return ret;
        }

        /// <summary>
        /// Finish Download
        /// </summary>
        /// <param name="jobId">Job ID</param>
        /// <param name="jobResult">Job Result</param>
        /// <exception cref="Exception">Communication with Device is not possible.</exception>
        public void finishDownload(int jobId, JobResult jobResult)
        {
            // On WC2, a job id of 0 is ignored and the status is left as it was; any other id is
            // finished with the given result and the status is reset. WC3 only resets the status,
            // without a device request.
            switch (_deviceType)
            {
                case DeviceType.typeWC2:
                    if (jobId != 0)
                    {
                        _docBoxControllerWC2.finishDownload(UserName, UserPassword, jobId, jobResult);
                        downloadStatus = DLStatus.None;
                    }

                    break;

                case DeviceType.typeWC3:
                    downloadStatus = DLStatus.None;
                    break;

                default:
                    break;
            }
        }

        /// <summary>
        /// Cancel Download
        /// </summary>
        /// <exception cref="Exception">Communication with Device is not possible.</exception>
        /// <returns>True or false</returns>
        public bool cancelDownload()
        {
            // A running download is switched to Canceling and given five seconds. The loops in
            // download, preview and GetNextFile see the flag, stop their job and set the status
            // back to None.
            if (this.downloadStatus == DLStatus.Running)
            {
                this.downloadStatus = DLStatus.Canceling;
                System.TimeSpan busyWait = System.TimeSpan.FromSeconds(5);
                System.Threading.Thread.Sleep(busyWait);
            }

            // Then waits in 50 ms steps. It returns false on the hundredth step, about five more
            // seconds, if the status is still Canceling, and true as soon as it is not. A call
            // without a running download still sleeps one step and then returns true.
            int count = 0;
            do
            {
                System.Threading.Thread.Sleep(50);
                count++;
                if (count == 100)
                {
                    return false;
                }
            }
            while (this.downloadStatus == DLStatus.Canceling);

            return true;
        }


        /// <summary>
        /// Modify Document Attribute
        /// </summary>
        /// <param name="boxKind">Box Kind</param>
        /// <param name="boxNumber">Box Number</param>
        /// <param name="boxPassword">Box Password</param>
        /// <param name="oldDocumentName">Old Document Name</param>
        /// <param name="documentName">Document Name</param>
        /// <exception cref="Exception">Communication with Device is not possible.</exception>
        /// <returns>Document Value</returns>
        public DocumentValue modifyDocAttribute(BoxKind boxKind, string boxNumber, string boxPassword, string oldDocumentName, string documentName)
        {
            // Renames one document from oldDocumentName to documentName. WC2 delegates. WC3 sends
            // update_document_information for user and fax boxes, or
            // update_pollingbox_document_information for the polling box, and returns an empty
            // DocumentValue.
            DocumentValue ret;
            switch (_deviceType)
            {
                case DeviceType.typeWC2:
                    ret = _docBoxControllerWC2.modifyDocAttribute(UserName, UserPassword, boxKind, boxNumber, boxPassword, oldDocumentName, documentName);
                    break;

                case DeviceType.typeWC3:
                    {
                        switch (boxKind)
                        {
                            case BoxKind.user_box:
                            case BoxKind.fax_box:
                                //
                                // command request
                                //
                                update_document_informationRequest update_document_informationRequest = new update_document_informationRequest();
                                update_document_informationRequest.identification_information = new BOX_IDENTIFICATION_INFORMATION_ENTRY();
                                switch (boxKind)
                                {
                                    case BoxKind.user_box:
                                        update_document_informationRequest.identification_information.type = BOX_TYPE.USER;
                                        break;

                                    case BoxKind.fax_box:
                                        update_document_informationRequest.identification_information.type = BOX_TYPE.FAX;
                                        break;
                                }
                                // The box number is parsed with Int32.Parse, so non-numeric text
                                // throws before the request is sent.
                                update_document_informationRequest.identification_information.number = Int32.Parse(boxNumber);
                                update_document_informationRequest.identification_information.password = boxPassword;
                                update_document_informationRequest.document_update_information = new BOX_DOCUMENT_UPDATE_INFORMATION_ENTRY[1];
                                update_document_informationRequest.document_update_information[0] = new BOX_DOCUMENT_UPDATE_INFORMATION_ENTRY();
                                update_document_informationRequest.document_update_information[0].now = oldDocumentName;
                                update_document_informationRequest.document_update_information[0].@new = documentName;

                                //
                                // command response
                                //
                                update_document_informationResponse update_document_informationResponse;

                                //
                                // send aurora command
                                //
                                do
                                {
                                    //
                                    // send request
                                    //
                                    update_document_informationResponse = this._docBoxControllerWC3.update_document_information(update_document_informationRequest);
                                    // Resent every five seconds while the device reports
                                    // BUSY_ANOTHER_OPERATION, with no attempt limit.
                                    if (update_document_informationResponse.result == BoxInfoSoap.RESULT_CODE_TYPE.BUSY_ANOTHER_OPERATION)
                                    {
                                        TimeSpan busyWait = TimeSpan.FromSeconds(5);
                                        System.Threading.Thread.Sleep(busyWait);
                                    }
                                }
                                while (update_document_informationResponse.result == BoxInfoSoap.RESULT_CODE_TYPE.BUSY_ANOTHER_OPERATION);

                                // Only a same-name result becomes an exception; other results
                                // return normally.
                                switch (update_document_informationResponse.result)
                                {
                                    //
                                    // name already exists
                                    //
                                    case BoxInfoSoap.RESULT_CODE_TYPE.ERROR_EXIST_SAME_BOX:
                                        throw new DocBoxControllerException(OperationStatusInfo.DocumentBox_OverlappedId);
                                }
                                break;

                            case BoxKind.fax_polling_box:
                                //
                                // command request
                                //
                                update_pollingbox_document_informationRequest update_pollingbox_document_informationRequest = new update_pollingbox_document_informationRequest();
                                // The polling box request carries no box number or password and is
                                // sent once, without a busy retry or a result check.
                                update_pollingbox_document_informationRequest.document_update_information = new BOX_DOCUMENT_UPDATE_INFORMATION_ENTRY[1];
                                update_pollingbox_document_informationRequest.document_update_information[0] = new BOX_DOCUMENT_UPDATE_INFORMATION_ENTRY();
                                update_pollingbox_document_informationRequest.document_update_information[0].now = oldDocumentName;
                                update_pollingbox_document_informationRequest.document_update_information[0].@new = documentName;

                                //
                                // send aurora command
                                //
                                this._docBoxControllerWC3.update_pollingbox_document_information(update_pollingbox_document_informationRequest);
                                break;
                        }
                        // Reached for every WC3 box kind, including kinds for which no request was
                        // sent.
                        ret = new DocumentValue();
                    }
                    break;

                default:
                    ret = null;
                    break;
            }

            return ret;
        }

        /// <summary>
        /// Remove Document
        /// </summary>
        /// <param name="boxKind">Box Kind</param>
        /// <param name="boxNumber">Box Number</param>
        /// <param name="boxPassword">Box Password</param>
        /// <param name="docNameList">Document Name List</param>
        /// <exception cref="Exception">Communication with Device is not possible.</exception>
        /// <returns>Doucument Removed</returns>
        public DOC_REMOVE removeDoc(BoxKind boxKind, string boxNumber, string boxPassword, DocumentListValue docNameList)
        {
            // Deletes the named documents from one box. WC2 passes the names to the helper. WC3
            // sends one delete request with all the names and reports only the documents the
            // device could not delete.
            DOC_REMOVE ret;

            int i = 0;
            switch (_deviceType)
            {
                case DeviceType.typeWC2:
                    RemoveDocList removeDocList = new RemoveDocList();
                    // Names are copied in list order into the request array, using the shared
                    // index i.
                    PARAM_DOC_REMOVE_LISTDocumentInfo[] docInfos = new PARAM_DOC_REMOVE_LISTDocumentInfo[docNameList.Documents.Count];
                    foreach (DocumentValue doc in docNameList.Documents)
                    {
                        docInfos[i] = new PARAM_DOC_REMOVE_LISTDocumentInfo();
                        docInfos[i].DocumentName = doc.DocumentName;
                        i++;
                    }
                    removeDocList.DocumentInfo = docInfos;

                    ret = _docBoxControllerWC2.removeDoc(UserName, UserPassword, boxKind, boxNumber, boxPassword, removeDocList);
                    break;

                case DeviceType.typeWC3:
                    switch (boxKind)
                    {
                        case BoxKind.user_box:
                        case BoxKind.fax_box:
                            //
                            // command request
                            //
                            delete_documentRequest delete_documentRequest = new delete_documentRequest();
                            delete_documentRequest.identification_information = new BOX_IDENTIFICATION_INFORMATION_ENTRY();
                            switch (boxKind)
                            {
                                case BoxKind.user_box:
                                    delete_documentRequest.identification_information.type = BOX_TYPE.USER;
                                    break;

                                case BoxKind.fax_box:
                                    delete_documentRequest.identification_information.type = BOX_TYPE.FAX;
                                    break;
                            }
                            delete_documentRequest.identification_information.number = Int32.Parse(boxNumber);
                            delete_documentRequest.identification_information.password = boxPassword;
                            // One name slot per document, filled in list order with the same
                            // index.
                            delete_documentRequest.name = new string[docNameList.Documents.Count];
                            foreach (DocumentValue doc in docNameList.Documents)
                            {
                                delete_documentRequest.name[i] = doc.DocumentName;
                                i++;
                            }

                            // The result always names the box. RemoveInfo stays unset when the
                            // device sends no error entries.
                            ret = new DOC_REMOVE();
                            ret.BoxBaseInfo = new BoxBaseInfo();
                            ret.BoxBaseInfo.BoxKind = boxKind;
                            ret.BoxBaseInfo.BoxNumber = boxNumber;

                            {
                                //
                                // command response
                                //
                                delete_documentResponse delete_documentResponse;

                                //
                                // send aurora command
                                //
                                do
                                {
                                    //
                                    // send request
                                    //
                                    delete_documentResponse = this._docBoxControllerWC3.delete_document(delete_documentRequest);
                                    // Resent every five seconds while the device reports
                                    // BUSY_ANOTHER_OPERATION, with no attempt limit.
                                    if (delete_documentResponse.result == BoxInfoSoap.RESULT_CODE_TYPE.BUSY_ANOTHER_OPERATION)
                                    {
                                        TimeSpan busyWait = TimeSpan.FromSeconds(5);
                                        System.Threading.Thread.Sleep(busyWait);
                                    }
                                }
                                while (delete_documentResponse.result == BoxInfoSoap.RESULT_CODE_TYPE.BUSY_ANOTHER_OPERATION);

                                if (delete_documentResponse.error_information != null)
                                {
                                    // One entry per reported error, holding the result and the
                                    // document name from the device; i is reset because it was
                                    // used to fill the names.
                                    ret.RemoveInfo = new DELETE_DOCUMENT_INFO[delete_documentResponse.error_information.Length];
                                    i = 0;
                                    foreach (DOCUMENT_ERROR_INFORMATION_ENTRY eachResult in delete_documentResponse.error_information)
                                    {
                                        ret.RemoveInfo[i] = new DELETE_DOCUMENT_INFO();
                                        // The result is stored as the enum member name, unlike
                                        // removeBox, which maps codes to numeric strings.
                                        ret.RemoveInfo[i].RemoveResult = eachResult.result.ToString();
                                        ret.RemoveInfo[i].DocumentName = eachResult.document_name;
                                        i++;
                                    }
                                }
                            }
                            break;

                        case BoxKind.fax_polling_box:
                            //
                            // command request
                            //
                            delete_pollingbox_documentRequest delete_pollingbox_documentRequest = new delete_pollingbox_documentRequest();
                            // The polling box request holds only the document names; boxNumber is
                            // copied into the result but not sent.
                            delete_pollingbox_documentRequest.name = new string[docNameList.Documents.Count];
                            foreach (DocumentValue doc in docNameList.Documents)
                            {
                                delete_pollingbox_documentRequest.name[i] = doc.DocumentName;
                                i++;
                            }

                            ret = new DOC_REMOVE();
                            ret.BoxBaseInfo = new BoxBaseInfo();
                            ret.BoxBaseInfo.BoxKind = boxKind;
                            ret.BoxBaseInfo.BoxNumber = boxNumber;
                            {
                                //
                                // command response
                                //
                                delete_pollingbox_documentResponse delete_pollingbox_documentResponse;

                                //
                                // send aurora command
                                //
                                do
                                {
                                    //
                                    // send request
                                    //
                                    delete_pollingbox_documentResponse = this._docBoxControllerWC3.delete_pollingbox_document(delete_pollingbox_documentRequest);
                                    // Resent every five seconds while the device reports
                                    // BUSY_ANOTHER_OPERATION, with no attempt limit.
                                    if (delete_pollingbox_documentResponse.result == BoxInfoSoap.RESULT_CODE_TYPE.BUSY_ANOTHER_OPERATION)
                                    {
                                        TimeSpan busyWait = TimeSpan.FromSeconds(5);
                                        System.Threading.Thread.Sleep(busyWait);
                                    }
                                }
                                while (delete_pollingbox_documentResponse.result == BoxInfoSoap.RESULT_CODE_TYPE.BUSY_ANOTHER_OPERATION);

                                if (delete_pollingbox_documentResponse.error_information != null)
                                {
                                    // Filled the same way as for numbered boxes, with result names
                                    // and document names from the device.
                                    ret.RemoveInfo = new DELETE_DOCUMENT_INFO[delete_pollingbox_documentResponse.error_information.Length];
                                    i = 0;
                                    foreach (DOCUMENT_ERROR_INFORMATION_ENTRY eachResult in delete_pollingbox_documentResponse.error_information)
                                    {
                                        ret.RemoveInfo[i] = new DELETE_DOCUMENT_INFO();
                                        ret.RemoveInfo[i].RemoveResult = eachResult.result.ToString();
                                        ret.RemoveInfo[i].DocumentName = eachResult.document_name;
                                        i++;
                                    }
                                }
                            }
                            break;

                        default:
                            // Other box kinds return null without a request.
                            ret = null;
                            break;
                    }
                    break;

                default:
                    ret = null;
                    break;
            }

            return ret;
        }

        /// <summary>
        /// Remove Document All
        /// </summary>
        /// <param name="boxKind">Box Kind</param>
        /// <param name="boxNumber">Box Number</param>
        /// <param name="boxPassword">Box Password</param>
        /// <exception cref="Exception">Communication with Device is not possible.</exception>
        /// <returns>Document Remove</returns>
        public DOC_REMOVE removeDocAll(BoxKind boxKind, string boxNumber, string boxPassword)
        {
            // WC2 deletes all documents through the helper. WC3 makes no device request and
            // returns one entry with an empty result and name for the given box.
            DOC_REMOVE ret;
            switch (_deviceType)
            {
                case DeviceType.typeWC2:
                    ret = _docBoxControllerWC2.removeDocAll(UserName, UserPassword, boxKind, boxNumber, boxPassword);
                    break;

                case DeviceType.typeWC3:
                    ret = new DOC_REMOVE();
                    ret.BoxBaseInfo = new BoxBaseInfo();
                    ret.BoxBaseInfo.BoxKind = boxKind;
                    ret.BoxBaseInfo.BoxNumber = boxNumber;
                    ret.RemoveInfo = new DELETE_DOCUMENT_INFO[1];
                    ret.RemoveInfo[0] = new DELETE_DOCUMENT_INFO();
                    ret.RemoveInfo[0].RemoveResult = String.Empty;
                    ret.RemoveInfo[0].DocumentName = String.Empty;
                    break;

                default:
                    ret = null;
                    break;
            }

            return ret;
        }

        /// <summary>
        /// Copy Document
        /// </summary>
        /// <param name="srcBoxKind">Source BoxKind</param>
        /// <param name="srcBoxNumber">Source Box Number</param>
        /// <param name="srcBoxPassword">Source Box Password</param>
        /// <param name="dstBoxNumber">Destination Box Number</param>
        /// <param name="dstBoxPassword">Destination Box Password</param>
        /// <param name="overWriteFlg">Overwrite Flag</param>
        /// <param name="srcDocumentName">Source Document Name</param>
        /// <param name="dstDocumentName">Destination Document Name</param>
        /// <exception cref="Exception">Communication with Device is not possible.</exception>
        public void copyDoc(BoxKind srcBoxKind, string srcBoxNumber, string srcBoxPassword, string dstBoxNumber, string dstBoxPassword, bool overWriteFlg, string srcDocumentName, string dstDocumentName)
        {
            // Copies one document between boxes of the same kind. WC2 delegates. WC3 sends
            // duplicate_document once, without a busy retry, and does not read its response.
            switch (_deviceType)
            {
                case DeviceType.typeWC2:
                    _docBoxControllerWC2.copyDoc(UserName, UserPassword, srcBoxKind, srcBoxNumber, srcBoxPassword, dstBoxNumber, dstBoxPassword, overWriteFlg, srcDocumentName, dstDocumentName);
                    break;

                case DeviceType.typeWC3:
                    {
                        //
                        // command request
                        //
                        duplicate_documentRequest duplicate_documentRequest = new duplicate_documentRequest();
                        duplicate_documentRequest.source = new DOCUMENT_IDENTIFICATION_INFORMATION_ENTRY();
                        duplicate_documentRequest.source.box_indicator = new BOX_INDICATOR_ENTRY();
                        // Both box numbers are parsed with Int32.Parse while the request is built,
                        // so non-numeric text throws before sending.
                        duplicate_documentRequest.source.box_indicator.Item = Int32.Parse(srcBoxNumber);
                        duplicate_documentRequest.source.box_password = srcBoxPassword;
                        duplicate_documentRequest.source.document_name = srcDocumentName;
                        duplicate_documentRequest.target = new DOCUMENT_IDENTIFICATION_INFORMATION_ENTRY();
                        duplicate_documentRequest.target.box_indicator = new BOX_INDICATOR_ENTRY();
                        duplicate_documentRequest.target.box_indicator.Item = Int32.Parse(dstBoxNumber);
                        duplicate_documentRequest.target.box_password = dstBoxPassword;
                        duplicate_documentRequest.target.document_name = dstDocumentName;
                        // The source kind sets both the source and the target type. A kind other
                        // than user or fax leaves both at their default.
                        switch (srcBoxKind)
                        {
                            case BoxKind.user_box:
                                duplicate_documentRequest.source.box_type = BOX_TYPE.USER;
                                duplicate_documentRequest.target.box_type = BOX_TYPE.USER;
                                break;

                            case BoxKind.fax_box:
                                duplicate_documentRequest.source.box_type = BOX_TYPE.FAX;
                                duplicate_documentRequest.target.box_type = BOX_TYPE.FAX;
                                break;
                        }
                        duplicate_documentRequest.over_write = overWriteFlg ? ON_OFF_TYPE.ON : ON_OFF_TYPE.OFF;

                        //
                        // send aurora command
                        //
                        this._docBoxControllerWC3.duplicate_document(duplicate_documentRequest);
                    }
                    break;
            }
        }

        /// <summary>
        /// Move Document
        /// </summary>
        /// <param name="srcBoxKind">Source BOX Kind</param>
        /// <param name="srcBoxNumber">Source BOX Number</param>
        /// <param name="srcBoxPassword">Source BOX Password</param>
        /// <param name="dstBoxNumber">Destination BOX Number</param>
        /// <param name="dstBoxPassword">Destiantion Box Password</param>
        /// <param name="overWriteFlg">Overwrite Flag</param>
        /// <param name="srcDocumentName">Source Document Name</param>
        /// <param name="dstDocumentName">Destiantion Document Name</param>
        /// <exception cref="Exception">Communication with Device is not possible.</exception>
        public void moveDoc(BoxKind srcBoxKind, string srcBoxNumber, string srcBoxPassword, string dstBoxNumber, string dstBoxPassword, bool overWriteFlg, string srcDocumentName, string dstDocumentName)
        {
            // Moves one document between boxes of the same kind, with the same request layout as
            // copyDoc. Unlike copyDoc, it retries while busy and turns access, in-use, parameter
            // and box-limit errors into exceptions; other results return normally.
            switch (_deviceType)
            {
                case DeviceType.typeWC2:
                    _docBoxControllerWC2.moveDoc(UserName, UserPassword, srcBoxKind, srcBoxNumber, srcBoxPassword, dstBoxNumber, dstBoxPassword, overWriteFlg, srcDocumentName, dstDocumentName);
                    break;

                case DeviceType.typeWC3:
                    {
                        //
                        // command request
                        //
                        move_documentRequest move_documentRequest = new move_documentRequest();
                        move_documentRequest.source = new OBROVIK.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.DocumentBoxInformation.DOCUMENT_IDENTIFICATION_INFORMATION_ENTRY();
                        move_documentRequest.source.box_indicator = new BOX_INDICATOR_ENTRY();
                        // As in copyDoc, both numbers are parsed and the source kind sets both box
                        // types below.
                        move_documentRequest.source.box_indicator.Item = Int32.Parse(srcBoxNumber);
                        move_documentRequest.source.box_password = srcBoxPassword;
                        move_documentRequest.source.document_name = srcDocumentName;
                        move_documentRequest.target = new OBROVIK.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.DocumentBoxInformation.DOCUMENT_IDENTIFICATION_INFORMATION_ENTRY();
                        move_documentRequest.target.box_indicator = new BOX_INDICATOR_ENTRY();
                        move_documentRequest.target.box_indicator.Item = Int32.Parse(dstBoxNumber);
                        move_documentRequest.target.box_password = dstBoxPassword;
                        move_documentRequest.target.document_name = dstDocumentName;
                        switch (srcBoxKind)
                        {
                            case BoxKind.user_box:
                                move_documentRequest.source.box_type = BOX_TYPE.USER;
                                move_documentRequest.target.box_type = BOX_TYPE.USER;
                                break;

                            case BoxKind.fax_box:
                                move_documentRequest.source.box_type = BOX_TYPE.FAX;
                                move_documentRequest.target.box_type = BOX_TYPE.FAX;
                                break;
                        }
                        move_documentRequest.over_write = overWriteFlg ? ON_OFF_TYPE.ON : ON_OFF_TYPE.OFF;

                        //
                        // command response
                        //
                        move_documentResponse move_documentResponse;

                        //
                        // send aurora command
                        //
                        do
                        {
                            //
                            // send request
                            //
                            move_documentResponse = this._docBoxControllerWC3.move_document(move_documentRequest);
                            // Resent every five seconds while the device reports
                            // BUSY_ANOTHER_OPERATION, with no attempt limit.
                            if (move_documentResponse.result == BoxInfoSoap.RESULT_CODE_TYPE.BUSY_ANOTHER_OPERATION)
                            {
                                TimeSpan busyWait = TimeSpan.FromSeconds(5);
                                System.Threading.Thread.Sleep(busyWait);
                            }
                        }
                        while (move_documentResponse.result == BoxInfoSoap.RESULT_CODE_TYPE.BUSY_ANOTHER_OPERATION);

                        // ERROR_BOX_IS_USING maps to AccessError and
                        // ERROR_EXCEEDED_LIMIT_USER_BOX_COUNT maps to MaximumBoxLimitExceeded.
                        // Results not listed, including success, end the method normally.
                        switch (move_documentResponse.result)
                        {
                            case BoxInfoSoap.RESULT_CODE_TYPE.ERROR_ACCESS_DENIED:
                                throw new DocBoxControllerException(OperationStatusInfo.DocumentBox_InvalidPassword);

                            //
                            // if box is using
                            //
                            case BoxInfoSoap.RESULT_CODE_TYPE.ERROR_BOX_IS_USING:
                                throw new DocBoxControllerException(OperationStatusInfo.DocumentBox_AccessError);

                            case BoxInfoSoap.RESULT_CODE_TYPE.ERROR_INVALID_PARAMETER:
                                throw new DocBoxControllerException(OperationStatusInfo.InvalidParameter);

                            case BoxInfoSoap.RESULT_CODE_TYPE.ERROR_EXCEEDED_LIMIT_USER_BOX_COUNT:
                                throw new DocBoxControllerException(OperationStatusInfo.DocumentBox_MaximumBoxLimitExceeded);
                        }
                    }
                    break;
            }
        }

        /// <summary>
        /// Get Thumbnail
        /// </summary>
        /// <param name="boxKind">Box Kind</param>
        /// <param name="boxNumber">Box Number</param>
        /// <param name="boxPassword">Box Password</param>
        /// <param name="documentName">Document Name</param>
        /// <param name="documentList">Document List</param>
        /// <exception cref="Exception">Communication with Device is not possible.</exception>
        /// <returns>Thumbnail List</returns>
        public ThumbnailListValue getThumbnail(BoxKind boxKind, string boxNumber, string boxPassword, DocumentValue documentName, DocumentListValue documentList)
        {
            // WC2 requests one thumbnail per entry in documentList. WC3 requests the thumbnails of
            // a whole box, or of the polling box for any other kind, and stores each returned
            // image as a PNG under the temp folder.
            ThumbnailListValue ret;
            switch (_deviceType)
            {
                case DeviceType.typeWC2:
                    ret = new ThumbnailListValue();
                    // documentList must not be null on WC2. Thumbnails are fetched in list order
                    // and added in that same order.
                    foreach (DocumentValue doc in documentList.Documents)
                    {
                        ThumbnailValue thumbnail = _docBoxControllerWC2.getThumbnail(UserName, UserPassword, boxKind, boxNumber, boxPassword, doc.DocumentName);
                        ret.AddThumbnail(thumbnail);
                    }
                    break;

                case DeviceType.typeWC3:
                    {
                        switch (boxKind)
                        {
                            case BoxKind.user_box:
                            case BoxKind.fax_box:
                                //
                                // command request
                                //
                                get_document_thumbnailRequest get_document_thumbnailRequest = new get_document_thumbnailRequest();
                                BOX_IDENTIFICATION_INFORMATION_ENTRY identification_information = new BOX_IDENTIFICATION_INFORMATION_ENTRY();
                                // The box number is parsed before the request; polling thumbnails
                                // below need no number.
                                identification_information.number = Int32.Parse(boxNumber);
                                switch (boxKind)
                                {
                                    case BoxKind.user_box:
                                        identification_information.type = BOX_TYPE.USER;
                                        break;

                                    case BoxKind.fax_box:
                                        identification_information.type = BOX_TYPE.FAX;
                                        break;
                                }
                                identification_information.password = boxPassword;
                                get_document_thumbnailRequest.identification_information = identification_information;

                                //
                                // command response
                                //
                                get_document_thumbnailResponse get_document_thumbnailResponse;

                                //
                                // send aurora command
                                //
                                do
                                {
                                    //
                                    // send request
                                    //
                                    get_document_thumbnailResponse = this._docBoxControllerWC3.get_document_thumbnail(get_document_thumbnailRequest);

                                    //
                                    // get next data while busy
                                    //
                                    if (get_document_thumbnailResponse.result == BoxInfoSoap.RESULT_CODE_TYPE.BUSY)
                                    {
                                        //
                                        // wait some time
                                        //
                                        System.Threading.Thread.Sleep(300);
                                    }
                                }
                                while (get_document_thumbnailResponse.result == BoxInfoSoap.RESULT_CODE_TYPE.BUSY);

                                // One ThumbnailValue per returned entry, in the order the device
                                // sent them.
                                ret = new ThumbnailListValue();
                                foreach (BINARY_DOCUMENT_ENTRY thumbnail_data in get_document_thumbnailResponse.thumbnail_data)
                                {
                                    // The file name is the sanitized document name plus "_.png"
                                    // under tempPath, so a document named a/b is stored as
                                    // a_b_.png. Entries with the same sanitized name overwrite
                                    // each other.
                                    string thumbnailPath = this.tempPath + @"\" + ToFileName(thumbnail_data.document_name) + "_.png";
                                    try
                                    {
                                        // As in GetNextFile, the binary data is first read as a
                                        // UTF-8 path to a file that is copied here and then
                                        // deleted; if that throws, the bytes are written directly.
                                        string thumbFilePath = Encoding.UTF8.GetString(thumbnail_data.binary_data.Value);
                                        FileInfo thumbFileInfo = new FileInfo(thumbFilePath);
                                        thumbFileInfo.CopyTo(thumbnailPath, true);
                                        File.Delete(thumbFilePath);
                                    }
                                    catch (Exception)
                                    {
                                        StreamWriter thumbnailFile = new StreamWriter(new FileStream(thumbnailPath, FileMode.OpenOrCreate));
                                        // Writes min(data_size, array length) bytes, which caps
                                        // the write at the array length: a data_size of 500 with a
                                        // 400-byte array writes 400 bytes.
                                        thumbnailFile.BaseStream.Write(thumbnail_data.binary_data.Value, 0, Math.Min(thumbnail_data.data_size, thumbnail_data.binary_data.Value.Length));
                                        thumbnailFile.Dispose();
                                    }
                                    ThumbnailValue thumbnail = new ThumbnailValue(thumbnail_data.document_name, thumbnailPath);

                                    ret.Thumbnails.Add(thumbnail);
                                }
                                break;

                            // Any kind other than user or fax reads the polling box thumbnails.
                            // That request takes no box number or password.
                            case BoxKind.fax_polling_box:
                            default:
                                //
                                // command response
                                //
                                get_pollingbox_document_thumbnailResponse get_pollingbox_document_thumbnailResponse;

                                //
                                // send aurora command
                                //
                                do
                                {
                                    //
                                    // send request
                                    //
                                    get_pollingbox_document_thumbnailResponse = this._docBoxControllerWC3.get_pollingbox_document_thumbnail();

                                    //
                                    // get next data while busy
                                    //
                                    if (get_pollingbox_document_thumbnailResponse.result == BoxInfoSoap.RESULT_CODE_TYPE.BUSY)
                                    {
                                        //
                                        // wait some time
                                        //
                                        System.Threading.Thread.Sleep(300);
                                    }
                                }
                                while (get_pollingbox_document_thumbnailResponse.result == BoxInfoSoap.RESULT_CODE_TYPE.BUSY);

                                ret = new ThumbnailListValue();
                                foreach (BINARY_DOCUMENT_ENTRY thumbnail_data in get_pollingbox_document_thumbnailResponse.thumbnail_data)
                                {
                                    // Named the same way as user and fax thumbnails.
                                    string thumbnailPath = this.tempPath + @"\" + ToFileName(thumbnail_data.document_name) + "_.png";
                                    try
                                    {
                                        string thumbFilePath = Encoding.UTF8.GetString(thumbnail_data.binary_data.Value);
                                        FileInfo thumbFileInfo = new FileInfo(thumbFilePath);
                                        thumbFileInfo.CopyTo(thumbnailPath, true);
                                        File.Delete(thumbFilePath);
                                    }
                                    catch (Exception)
                                    {
                                        StreamWriter thumbnailFile = new StreamWriter(new FileStream(thumbnailPath, FileMode.OpenOrCreate));
                                        // The same capped fallback write as for user and fax
                                        // thumbnails.
                                        thumbnailFile.BaseStream.Write(thumbnail_data.binary_data.Value, 0, Math.Min(thumbnail_data.data_size, thumbnail_data.binary_data.Value.Length));
                                        thumbnailFile.Dispose();
                                    }
                                    ThumbnailValue thumbnail = new ThumbnailValue(thumbnail_data.document_name, thumbnailPath);
                                    ret.Thumbnails.Add(thumbnail);
                                }
                                break;
                        }
                    }
                    break;

                default:
                    ret = null;
                    break;
            }

            return ret;
        }

        /// <summary>
        /// Preview
        /// </summary>
        /// <param name="boxKind">Box Kind</param>
        /// <param name="boxNumber">Box Number</param>
        /// <param name="boxPassword">Box Password</param>
        /// <param name="documentName">Document Name</param>
        /// <param name="pageNo">Page Number</param>
        /// <exception cref="Exception">Communication with Device is not possible.</exception>
        /// <returns>Downloaded File</returns>
        public DownloadFileValue preview(BoxKind boxKind, string boxNumber, string boxPassword, string documentName, int pageNo)
        {
            // The default result points to tempPath + documentName + ".tiff". Each successful
            // branch replaces FilePath, while a WC2 job that ends cancelled or in another state
            // keeps this default.
            DownloadFileValue ret = new DownloadFileValue(boxKind, boxNumber, documentName, tempPath + documentName + ".tiff");
            switch (_deviceType)
            {
                case DeviceType.typeWC2:
                    // WC2 starts a preview job for one page and polls it every half second, with
                    // the same cancel handling as download.
                    DOWNLOAD_STATUS downloadStatus = _docBoxControllerWC2.preview(UserName, UserPassword, boxKind, boxNumber, boxPassword, documentName, pageNo);
                    this.downloadStatus = DLStatus.Running;

                    do
                    {
                        downloadStatus = _docBoxControllerWC2.getDownloadStatus(UserName, UserPassword, downloadStatus.JobInfo.JobID);
                        if (this.downloadStatus == DLStatus.Canceling)
                        {
                            _docBoxControllerWC2.finishDownload(UserName, UserPassword, downloadStatus.JobInfo.JobID, JobResult.cancel);

                            this.downloadStatus = DLStatus.None;

                            break;
                        }
                        System.Threading.Thread.Sleep(500);
                    }
                    while (downloadStatus.JobInfo.JobStatus == JobStatus.running);

                    // Reset on every path after the polling loop, before the file is fetched.
                    this.downloadStatus = DLStatus.None;

                    if (downloadStatus.JobInfo.JobStatus == JobStatus.finish)
                    {
                        SimpleHttpFileReader httpFileReader = new SimpleHttpFileReader();
                        Stream reader = httpFileReader.downloadFile(ipAddress, downloadStatus.JobInfo.PATH);
                        byte[] longByte = new byte[4];
                        byte[] shortByte = new byte[2];
                        Int64 Pos = 0;

                        // Reads only the first image directory: two header bytes, two more, and
                        // the four-byte little-endian offset, followed by the entry count at that
                        // offset.
                        reader.Read(shortByte, 0, 2);
                        reader.Read(shortByte, 0, 2);
                        reader.Read(longByte, 0, 4);
                        Pos = 0;
                        for (int i = 0; i < 4; i++)
                        {
                            Int64 bytePoint = (byte)longByte.GetValue(i);
                            Pos += bytePoint * (long)Math.Pow(256, (double)i);
                        }

                        Pos = reader.Seek(Pos, SeekOrigin.Begin);
                        Pos = reader.Read(shortByte, 0, 2);
                        Int64 Counter = 0;

                        for (int i = 0; i < 2; i++)
                        {
                            Int64 bytePoint = (byte)shortByte.GetValue(i);
                            Counter += (short)((bytePoint) * (long)Math.Pow(256, (double)i));
                        }

                        int jpeg = 0;
                        int width = 0;
                        int height = 0;
                        // The same 12-byte entry layout as in download. Tag 259 goes into jpeg,
                        // 513 into height and 514 into width; below, height is used as the seek
                        // offset and width as the byte count.
                        for (int i = 1; i <= Counter; i++)
                        {
                            reader.Read(shortByte, 0, 2);
                            Int16 tagOffs = 0;
                            for (int j = 0; j < 2; j++)
                            {
                                Int64 bytePoint = (byte)shortByte.GetValue(j);
                                tagOffs += (Int16)((bytePoint) * (long)Math.Pow(256, (double)j));
                            }

                            reader.Read(shortByte, 0, 2);
                            Int16 tagDatatype = 0;
                            for (int j = 0; j < 2; j++)
                            {
                                Int64 bytePoint = (byte)shortByte.GetValue(j);
                                tagDatatype += (Int16)((bytePoint) * (long)Math.Pow(256, (double)j));
                            }

                            reader.Read(longByte, 0, 4);
                            int dataNo = 0;
                            for (int j = 0; j < 4; j++)
                            {
                                Int64 bytePoint = (byte)longByte.GetValue(j);
                                dataNo += (int)((bytePoint) * (long)Math.Pow(256, (double)j));
                            }

                            reader.Read(longByte, 0, 4);
                            int offs_valuePos = 0;
                            for (int j = 0; j < 4; j++)
                            {
                                Int64 bytePoint = (byte)longByte.GetValue(j);
                                offs_valuePos += (int)(bytePoint * (long)Math.Pow(256, (double)j));
                            }

                            switch (tagOffs)
                            {
                                case 259:
                                    jpeg = offs_valuePos;
                                    break;
                                case 513:
                                    height = offs_valuePos;
                                    break;
                                case 514:
                                    width = offs_valuePos;
                                    break;
                            }
                        }

                        // Suffix counter for the preview file name, starting at 1.
                        int filenameno = 1;

                        // A jpeg value of 6 writes width bytes, starting at offset height, as a
                        // .jpg. Any other value saves the whole stream as .tiff.
                        if (jpeg == 6)
                        {
                            byte[] tagData = new byte[(int)width];
                            reader.Seek((Int64)height, SeekOrigin.Begin);
                            reader.Read(tagData, 0, width);

                            string jpegFileName = tempPath + "PREVIEW_" + documentName +
                                "_" + filenameno.ToString() + ".jpg";
                            while (File.Exists(jpegFileName))
                            {
                                filenameno++;
                                jpegFileName = tempPath + "PREVIEW_" + documentName +
                                    "_" + filenameno.ToString() + ".jpg";
                            }

                            // The loop above picked a name that did not exist, so OpenOrCreate
                            // creates a new file here.
                            StreamWriter fileWriter = new StreamWriter(new FileStream(jpegFileName, FileMode.OpenOrCreate));
                            fileWriter.BaseStream.Write(tagData, 0, tagData.Length);
                            fileWriter.Dispose();
                            reader.Dispose();

                            ret.FilePath = jpegFileName;
                        }
                        else
                        {
                            string tiffFileName = tempPath + "PREVIEW_" + documentName +
                                "_" + filenameno.ToString() + ".tiff";
                            while (File.Exists(tiffFileName))
                            {
                                filenameno++;
                                tiffFileName = tempPath + "PREVIEW_" + documentName +
                                    "_" + filenameno.ToString() + ".tiff";
                            }

                            StreamWriter fileWriter = new StreamWriter((new FileStream(tiffFileName, FileMode.OpenOrCreate)));
                            byte[] fileBytes = new byte[reader.Length];
                            reader.Seek(0L, SeekOrigin.Begin);
                            reader.Read(fileBytes, 0, (int)reader.Length);
                            fileWriter.BaseStream.Write(fileBytes, 0, (int)reader.Length);
                            fileWriter.Dispose();
                            reader.Dispose();
                            ret.FilePath = tiffFileName;
                        }

                        // The job is closed as finished once the preview file has been written.
                        _docBoxControllerWC2.finishDownload(UserName, UserPassword, downloadStatus.JobInfo.JobID, JobResult.finish);
                    }
                    else if (downloadStatus.JobInfo.JobStatus == JobStatus.cancel)
                    {
                        // A cancelled job is closed with JobResult.cancel, and the default
                        // FilePath is returned.
                        _docBoxControllerWC2.finishDownload(UserName, UserPassword, downloadStatus.JobInfo.JobID, JobResult.cancel);
                    }
                    break;

                case DeviceType.typeWC3:
                    // WC3 fetches one preview page, with get_document_preview for user and fax
                    // boxes or get_pollingbox_document_preview for any other kind, and stores it
                    // as a PNG in the temp folder.
                    switch (boxKind)
                    {
                        case BoxKind.user_box:
                        case BoxKind.fax_box:
                            //
                            // command request
                            //
                            get_document_previewRequest get_document_previewRequest = new get_document_previewRequest();
                            get_document_previewRequest.identification_information = new BOX_IDENTIFICATION_INFORMATION_ENTRY();
                            get_document_previewRequest.identification_information.number = Int32.Parse(boxNumber);
                            switch (boxKind)
                            {
                                case BoxKind.user_box:
                                    get_document_previewRequest.identification_information.type = BOX_TYPE.USER;
                                    break;

                                case BoxKind.fax_box:
                                    get_document_previewRequest.identification_information.type = BOX_TYPE.FAX;
                                    break;
                            }
                            get_document_previewRequest.identification_information.password = boxPassword;
                            get_document_previewRequest.document_name = documentName;
                            // The caller's page number goes to the device unchanged and is reused
                            // in the file name.
                            get_document_previewRequest.page_number = pageNo;

                            //
                            // command response
                            //
                            get_document_previewResponse get_document_previewResponse;

                            //
                            // send aurora command
                            //
                            do
                            {
                                //
                                // send request
                                //
                                get_document_previewResponse = this._docBoxControllerWC3.get_document_preview(get_document_previewRequest);
                                // Resent every five seconds while the device reports
                                // BUSY_ANOTHER_OPERATION, with no attempt limit.
                                if (get_document_previewResponse.result == BoxInfoSoap.RESULT_CODE_TYPE.BUSY_ANOTHER_OPERATION)
                                {
                                    TimeSpan busyWait = TimeSpan.FromSeconds(5);
                                    System.Threading.Thread.Sleep(busyWait);
                                }
                            }
                            while (get_document_previewResponse.result == BoxInfoSoap.RESULT_CODE_TYPE.BUSY_ANOTHER_OPERATION);

                            // Named from the sanitized document name returned by the device and
                            // the requested page, so page 2 of a/b becomes a_b_2.png under
                            // tempPath. Repeated calls for the same page write to the same file.
                            string previewImagePath = tempPath + ToFileName(get_document_previewResponse.preview_data.document_name) +
                                "_" + get_document_previewRequest.page_number + ".png";

                            try
                            {
                                // Same path-or-bytes handling as the thumbnails: a readable path
                                // is copied and then deleted, and otherwise min(data_size, length)
                                // bytes are written.
                                string thumbFilePath = Encoding.UTF8.GetString(get_document_previewResponse.preview_data.binary_data.Value);
                                FileInfo thumbFileInfo = new FileInfo(thumbFilePath);
                                thumbFileInfo.CopyTo(previewImagePath, true);
                                File.Delete(thumbFilePath);
                            }
                            catch (Exception)
                            {
                                StreamWriter thumbnailFile = new StreamWriter(new FileStream(previewImagePath, FileMode.OpenOrCreate));
                                thumbnailFile.BaseStream.Write(get_document_previewResponse.preview_data.binary_data.Value, 0, Math.Min(get_document_previewResponse.preview_data.data_size, get_document_previewResponse.preview_data.binary_data.Value.Length));
                                thumbnailFile.Dispose();
                            }
                            // BoxType, BoxNumber and DocumentName are refreshed, with the document
                            // name taken from the device reply rather than the request.
                            ret.FilePath = previewImagePath;
                            ret.BoxType = boxKind;
                            ret.BoxNumber = boxNumber;
                            ret.DocumentName = get_document_previewResponse.preview_data.document_name;
                            break;

                        case BoxKind.fax_polling_box:
                        default:
                            //
                            // command request
                            //
                            get_pollingbox_document_previewRequest get_pollingbox_document_previewRequest = new get_pollingbox_document_previewRequest();
                            get_pollingbox_document_previewRequest.document_name = documentName;
                            get_pollingbox_document_previewRequest.page_number = pageNo;

                            //
                            // command response
                            //
                            get_pollingbox_document_previewResponse get_pollingbox_document_previewResponse;

                            //
                            // send aurora command
                            //
                            do
                            {
                                //
                                // send request
                                //
                                get_pollingbox_document_previewResponse = this._docBoxControllerWC3.get_pollingbox_document_preview(get_pollingbox_document_previewRequest);
                                // Resent every five seconds while the device reports
                                // BUSY_ANOTHER_OPERATION, with no attempt limit.
                                if (get_pollingbox_document_previewResponse.result == BoxInfoSoap.RESULT_CODE_TYPE.BUSY_ANOTHER_OPERATION)
                                {
                                    TimeSpan busyWait = TimeSpan.FromSeconds(5);
                                    System.Threading.Thread.Sleep(busyWait);
                                }
                            }
                            while (get_pollingbox_document_previewResponse.result == BoxInfoSoap.RESULT_CODE_TYPE.BUSY_ANOTHER_OPERATION);

                            // Named like the user and fax previews, from the reply's document name
                            // and the requested page number.
                            string pollingImagePath = tempPath + ToFileName(get_pollingbox_document_previewResponse.preview_data.document_name) +
                                "_" + get_pollingbox_document_previewRequest.page_number + ".png";

                            try
                            {
                                string thumbFilePath = Encoding.UTF8.GetString(get_pollingbox_document_previewResponse.preview_data.binary_data.Value);
                                FileInfo thumbFileInfo = new FileInfo(thumbFilePath);
                                thumbFileInfo.CopyTo(pollingImagePath, true);
                                File.Delete(thumbFilePath);
                            }
                            catch (Exception)
                            {
                                StreamWriter thumbnailFile = new StreamWriter(new FileStream(pollingImagePath, FileMode.OpenOrCreate));
                                thumbnailFile.BaseStream.Write(get_pollingbox_document_previewResponse.preview_data.binary_data.Value, 0, Math.Min(get_pollingbox_document_previewResponse.preview_data.data_size, get_pollingbox_document_previewResponse.preview_data.binary_data.Value.Length));
                                thumbnailFile.Dispose();
                            }
                            // The polling preview fills the result the same way, keeping the
                            // caller's box kind and number.
                            ret.FilePath = pollingImagePath;
                            ret.BoxType = boxKind;
                            ret.BoxNumber = boxNumber;
                            ret.DocumentName = get_pollingbox_document_previewResponse.preview_data.document_name;
                            break;
                    }
                    break;

                default:
                    ret = null;
                    break;
            }

            return ret;
        }

        /// <summary>
        /// get error code
        /// </summary>
        /// <param name="errorCode">Result code</param>
        /// <exception cref="Exception">Communication with Device is not possible.</exception>
        /// <returns>Error code</returns>
        public RESULT_CODE_TYPE get_result_code(int errorCode)
        {
            // Delegates to the active helper; an unknown device type returns SUCCESS for any code.
            RESULT_CODE_TYPE ret = RESULT_CODE_TYPE.SUCCESS;

            switch (_deviceType)
            {
                case DeviceType.typeWC2:
                    ret = _docBoxControllerWC2.get_result_code(errorCode);
                    break;

                case DeviceType.typeWC3:
                    ret = _docBoxControllerWC3.get_result_code(errorCode);
                    break;
            }

            return ret;
        }

        /// <summary>
        /// Generate Auto Box Number
        /// </summary>
        /// <param name="boxNumber">Box Number</param>
        /// <param name="boxKind">Box Kind</param>
        /// <returns>Box Number</returns>
        private string GenerateAutoBoxNumber(string boxNumber, BoxKind boxKind)
        {
            // Only a number that parses to 0, such as "0" or "000", is replaced with getBoxMinNo's
            // result. Other numbers, including "007", are returned unchanged as text, and
            // non-numeric input throws FormatException.
            if (Int32.Parse(boxNumber) == 0)
            {
                return getBoxMinNo(boxKind).ToString();
            }

            return boxNumber;
        }
    }
}
