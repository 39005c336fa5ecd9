/*
 * Holds the SOAP settings for one device and tells whether the device's reported versions meet a
 * required minimum. Settings come from constructor arguments or from a Hashtable keyed by the
 * public constants, and ToHashtable writes them back under the same keys. The Hashtable
 * constructor does not read the serial-number key, and neither direction carries IsIB5xInstalled
 * or the per-feature versions. Uri builds the endpoint from the SSL flag, address and port. The
 * version checks compare only the first two dot-separated numbers, and the feature overload of
 * CheckSystemVersion needs a version registered first through SetRequestVersion or SetFeatureList.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Net;
using OBROVIK.AccessDevice.DeviceController.Utility;

namespace OBROVIK.AccessDevice.DeviceController.Core.Adaptors.Soap
{
    /// <summary>
    /// SOAPのパラメータクラスです。
    /// </summary>
    public class SoapParams : BaseParams
    {
        /// <summary>
        /// SOAPユーザ名情報を設定するキー文字列
        /// </summary>
        public const string SOAP_USER = "soap-usr";

        /// <summary>
        /// SOAPパスワード情報を設定するキー文字列
        /// </summary>
        public const string SOAP_PASSWORD = "soap-pwd";

        /// <summary>
        /// SOAP通信フラグを設定するキー文字列
        /// </summary>
        public const string SOAP_IS_USE = "soap-is-use";

        /// <summary>
        /// SOAP SSL SOAP通信フラグを設定するキー文字列
        /// </summary>
        public const string SOAP_IS_USE_SSL = "soap-is-use-ssl";

        /// <summary>
        /// SOAPポート番号を設定するキー文字列
        /// </summary>
        public const string SOAP_PORT = "soap-port";

        /// <summary>
        /// SOAPタイムアウトを設定するキー文字列
        /// </summary>
        public const string SOAP_TIMEOUT = "soap-timeout";

        /// <summary>
        /// SOAPバージョンを設定するキー文字列
        /// </summary>
        public const string SOAP_VERSION = "soap-version";

        /// <summary>
        ///  System Version
        /// </summary>
        public const string SOAP_VERSION_SYSTEM = "soap-version-system";

        /// <summary>
        ///  Serial number
        /// </summary>
        public const string SOAP_SERIAL_NUMBER = "serial-number";

        /// <summary>
        ///  Cache Flag
        /// </summary>
        public const string SOAP_USE_CACHE = "soap-cache";

        /// <summary>
        /// Defaults to false; SetFeatureList does nothing while this is false.
        /// </summary>
        private bool isUseSoap;
        private bool isUseSSL;
        /// <summary>
        /// The address-only constructor keeps 9090 even if IsUseSSL is set to true later; only the
        /// Hashtable constructor picks 9091 for SSL.
        /// </summary>
        private int soapPort = 9090;
        /// <summary>
        /// Kept by the address-only constructor, and by the Hashtable constructor when soap-timeout
        /// is absent.
        /// </summary>
        private int soapTimeout = 300000;
        /// <summary>
        /// User and password default to empty strings, matching the constructor docs that ask for
        /// an empty string when they are unset.
        /// </summary>
        private string user = string.Empty;
        private string password = string.Empty;
        /// <summary>
        /// Matches one of the sentinel strings that CheckBravaliaVersion treats as unknown, so a
        /// fresh instance fails every k.mwsdl version check.
        /// </summary>
        private string version = "Not support";
        /// <summary>
        /// An empty system version makes both CheckSystemVersion overloads return false.
        /// </summary>
        private string versionSystem = string.Empty;
        /// <summary>
        /// Per-feature required version; each constructor creates a new empty dictionary, but Clone
        /// shares the same instance.
        /// </summary>
        private Dictionary<FeatureList, string> requestVersion;
        /// <summary>
        /// Set only through SerialNumber; no constructor assigns it.
        /// </summary>
        private string serialNumber = string.Empty;
        private bool useCache = false;

        /// <summary>
        /// SoapParamsクラスのオブジェクトを生成するコンストラクター
        /// </summary>
        /// <param name="address">対象デバイスのIPアドレス</param>
        public SoapParams(string address)
            : base(address)
        {
            // Only the dictionary is set here; every other field keeps its initializer value.
            this.requestVersion = new Dictionary<FeatureList, string>();
        }
        /// <summary>
        /// SoapParamsクラスのオブジェクトを生成するコンストラクター
        /// </summary>
        /// <param name="address">対象デバイスのIPアドレス</param>
        /// <param name="isUseSoap">SOAP通信を行うか</param>
        /// <param name="isUseSSL">SSLを用いたSOAP通信を行うか</param>
        /// <param name="soapPort">SOAP通信に用いるポート番号</param>
        /// <param name="soapTimeout">SOAP通信遅延許容時間</param>
        /// <param name="user">SOAPに使用するユーザー名 未設定の場合は、空文字を指定してください</param>
        /// <param name="password">SOAPに使用するパスワード 未設定の場合は、空文字を指定してください</param>
        /// <param name="version">対象デバイスのk.mwsdlのバージョン不明な場合は、"Not support" "Not supported"もしくは"No"を指定してください</param>
        /// <param name="versionSystem">対象デバイスのシステムバージョン不明な場合は、"Not support" "Not supported"もしくは"No"を指定してください</param>
        [Obsolete("Please use the other constructor")]
        public SoapParams(string address, bool isUseSoap, bool isUseSSL, int soapPort, int soapTimeout, string user, string password, string version, string versionSystem)
            : this(address, isUseSoap, isUseSSL, soapPort, soapTimeout, user, password, version, versionSystem, false)
        {
        }

        /// <summary>
        /// SoapParamsクラスのオブジェクトを生成するコンストラクター
        /// </summary>
        /// <param name="address">対象デバイスのIPアドレス</param>
        /// <param name="isUseSoap">SOAP通信を行うか</param>
        /// <param name="isUseSSL">SSLを用いたSOAP通信を行うか</param>
        /// <param name="soapPort">SOAP通信に用いるポート番号</param>
        /// <param name="soapTimeout">SOAP通信遅延許容時間</param>
        /// <param name="user">SOAPに使用するユーザー名 未設定の場合は、空文字を指定してください</param>
        /// <param name="password">SOAPに使用するパスワード 未設定の場合は、空文字を指定してください</param>
        /// <param name="version">対象デバイスのk.mwsdlのバージョン不明な場合は、"Not support" "Not supported"もしくは"No"を指定してください</param>
        /// <param name="versionSystem">対象デバイスのシステムバージョン不明な場合は、"Not support" "Not supported"もしくは"No"を指定してください</param>
        /// <param name="useCache">キャッシュの利用フラグ</param>
        public SoapParams(string address, bool isUseSoap, bool isUseSSL, int soapPort, int soapTimeout, string user, string password, string version, string versionSystem, bool useCache)
            : base(address)
        {
            // Arguments are stored as given with no range or null checks; a null user is kept as
            // null rather than the empty default.
            this.isUseSoap = isUseSoap;
            this.isUseSSL = isUseSSL;
            this.soapPort = soapPort;
            this.soapTimeout = soapTimeout;
            this.user = user;
            this.password = password;
            this.version = version;
            this.versionSystem = versionSystem;
            this.useCache = useCache;
            // Starts with no feature versions, so feature-based checks return false until versions
            // are registered.
            this.requestVersion = new Dictionary<FeatureList, string>();
        }

        /// <summary>
        /// SOAPの通信を設定するクラスのインスタンスを初期化する。
        /// </summary>
        /// <param name="targetinfo">設定する通信情報</param>
        public SoapParams(Hashtable targetinfo) : base((string)targetinfo["address"])
        {
            // Each key is optional, and a missing or null entry keeps the field default. Values
            // are cast directly, so an entry of the wrong type throws InvalidCastException out of
            // the constructor.
            var userObject = targetinfo[SOAP_USER];
            if (userObject != null)
            {
                this.user = (string)userObject;
            }

            var passwordObject = targetinfo[SOAP_PASSWORD];
            if (passwordObject != null)
            {
                this.password = (string)passwordObject;
            }

            var versionObject = targetinfo[SOAP_VERSION];
            if (versionObject != null)
            {
                this.version = (string)versionObject;
            }
            var VersionSystemObject = targetinfo[SOAP_VERSION_SYSTEM];
            if (VersionSystemObject != null)
            {
                this.versionSystem = (string)VersionSystemObject;
            }

            // Unlike the SSL flag, this key accepts only a boxed bool; the string "true" throws
            // here.
            var isUseSoapObject = targetinfo[SOAP_IS_USE];
            if (isUseSoapObject != null)
            {
                this.isUseSoap = (bool)isUseSoapObject;
            }

            var isUseSSLObject = targetinfo[SOAP_IS_USE_SSL];
            if (isUseSSLObject != null)
            {
                // The SSL flag may arrive as text; bool.Parse accepts "true" or "False" in any
                // case, and throws FormatException for text such as "1".
                if (isUseSSLObject is string)
                {
                    this.isUseSSL = bool.Parse((string)isUseSSLObject);
                }
                else
                {
                    this.isUseSSL = (bool)isUseSSLObject;
                }
            }

            // The SSL flag is read before the port so the default port can depend on it; with no
            // port key and SSL "true", the port becomes 9091.
            var soapPortObject = targetinfo[SOAP_PORT];
            if (soapPortObject != null)
            {
                // Unboxing needs a boxed int; a long or a numeric string throws
                // InvalidCastException.
                this.soapPort = (int)soapPortObject;
            }
            else
            {
                 if (this.isUseSSL)
                {
                    this.soapPort = 9091;
                } else
                {
                    this.soapPort = 9090;
                }
                
            }


            var soapTimeoutObject = targetinfo[SOAP_TIMEOUT];
            if (soapTimeoutObject != null)
            {
                this.soapTimeout = (int)soapTimeoutObject;
            }

            // The local shares the property's name, so only "this." separates them; the assignment
            // goes through the UseCache setter.
            var UseCache = targetinfo[SOAP_USE_CACHE];
            if (UseCache != null)
            {
                this.UseCache = (bool)UseCache;
            }
            // Runs last, so if any cast above throws, no object is produced at all.
            this.requestVersion = new Dictionary<FeatureList, string>();
        }

        /// <summary>
        /// IB5x Solutions Installed
        /// </summary>
        public bool IsIB5xInstalled { get; set; }

        /// <summary>
        /// SOAP通信を行うか
        /// </summary>
        public bool IsUseSoap
        {
            get { return this.isUseSoap; }
            set { this.isUseSoap = value; }
        }

        /// <summary>
        /// SSLを用いたSOAP通信を行うか
        /// </summary>
        public bool IsUseSSL
        {
            get { return this.isUseSSL; }
            set { this.isUseSSL = value; }
        }

        /// <summary>
        /// SOAPに使用するポート番号
        /// </summary>
        public int SoapPort
        {
            get { return this.soapPort; }
            set { this.soapPort = value; }
        }

        /// <summary>
        /// SOAP通信遅延許容時間
        /// </summary>
        public int SoapTimeout
        {
            get { return this.soapTimeout; }
            set { this.soapTimeout = value; }
        }

        /// <summary>
        /// SOAPに使用するユーザー名
        /// </summary>
        public string User
        {
            get { return this.user; }
            set { this.user = value; }
        }

        /// <summary>
        /// SOAPに使用するパスワード
        /// </summary>
        public string Password
        {
            get { return this.password; }
            set { this.password = value; }
        }

        /// <summary>
        /// 対象デバイスのk.mwsdlのバージョン
        /// </summary>
        public string Version
        {
            get { return this.version; }
            set { this.version = value; }
        }

        /// <summary>
        /// 通信に使用するURI
        /// </summary>
        public string Uri
        {
            get
            {
                // The scheme follows IsUseSSL alone; the port is not changed to match it.
                string tmpProtocol = this.IsUseSSL == true ? "https://" : "http://";
                IPAddress ipAddress;
                // IPv6 literals need square brackets in a URI; IPv4 addresses and host names that
                // do not parse as IPv6 fall through to the plain form.
                if (IPAddress.TryParse(Address, out ipAddress) && ipAddress.AddressFamily == System.Net.Sockets.AddressFamily.InterNetworkV6)
                {
                    return tmpProtocol + "[" + Address.Replace("%" + ipAddress.ScopeId, "") + "]" + ":" + SoapPort;
                }
                else
                {
                    return tmpProtocol + Address + ":" + SoapPort;
                }
            }
        }

        /// <summary>
        /// 対象デバイスのシステムバージョン
        /// </summary>
        public string VersionSystem
        {
            get { return this.versionSystem; }
            set { this.versionSystem = value; }
        }

        /// <summary>
        /// 通信要求に使用するk.mwsdlバージョン
        /// </summary>
        public Dictionary<FeatureList, string> RequestVersion
        {
            // Returns the live dictionary, so entries a caller adds or removes affect the feature
            // checks directly.
            get { return this.requestVersion; }
        }

        /// <summary>
        /// 機種のシリアル番号
        /// </summary>
        public string SerialNumber
        {
            get { return this.serialNumber; }
            set { this.serialNumber = value; }
        }

        /// <summary>
        /// キャッシュ利用フラグ
        /// </summary>
        public bool UseCache
        {
            get
            {
                return this.useCache;
            }
            set
            {
                this.useCache = value;
            }
        }

        /// <summary>
        /// さらに、パラメータ内容からHashtableを作成して返します。
        /// </summary>
        /// <returns>SOAP通信に関する情報を含む Hashtable</returns>
        public Hashtable ToHashtable()
        {
            // Fills a new table through the overload below.
            Hashtable otherParams = new Hashtable();
            ToHashtable(otherParams);
            return otherParams;
        }
        /// <summary>
        /// さらに、パラメータ内容からHashtableを作成して返します。
        /// </summary>
        /// <param name="otherParams">設定する Hashtable</param>
        /// <returns>指定された Hashtable</returns>
        public Hashtable ToHashtable(Hashtable otherParams)
        {
            // Existing entries with the same keys are overwritten and other entries are kept, so
            // settings can be merged into a caller's table.
            try
            {
                otherParams["address"] = this.Address;
                otherParams[SOAP_IS_USE] = this.isUseSoap;
                otherParams[SOAP_IS_USE_SSL] = this.isUseSSL;
                otherParams[SOAP_PASSWORD] = this.password;
                otherParams[SOAP_PORT] = this.soapPort;
                otherParams[SOAP_TIMEOUT] = this.soapTimeout;
                otherParams[SOAP_USER] = this.user;
                otherParams[SOAP_VERSION] = this.version;
                otherParams[SOAP_VERSION_SYSTEM] = this.versionSystem;
                // The Hashtable constructor does not read this key back, so a round trip loses the
                // serial number.
                otherParams[SOAP_SERIAL_NUMBER] = this.serialNumber;
                otherParams[SOAP_USE_CACHE] = this.UseCache;
            }
            catch { }
            return otherParams;
        }

        /// <summary>
        /// 設定デバイスのk.mwsdlバージョンが、指定したバージョン以上であるかをチェックする。
        /// </summary>
        /// <param name="minimumVertion">比較対象とするバージョン</param>
        /// <returns> 設定デバイスのバージョンが比較対象以上の場合は true、バージョン情報が不明な場合、比較対象が上位の場合は false。</returns>
        public bool CheckBravaliaVersion(string minimumVertion)
        {
            // The sentinel strings are compared case-sensitively; "not supported" goes on to the
            // split below and returns false there.
            if (string.IsNullOrEmpty(this.version) || this.version == "Not support" || this.version == "Not supported" || this.version == "No")
            {
                return false;
            }

            // Only the first two parts are compared, so "3.5.1" against a minimum of "3.5" counts
            // as equal and returns true.
            string[] verA = this.version.Split('.');
            // A one-part version such as "3" returns false even when the minimum is "2.0".
            if (verA.Length < 2)
            {
                return false;
            }
            // This split is outside the try, so a null minimum throws NullReferenceException
            // instead of returning false as the system-version checks do.
            string[] verB = minimumVertion.Split('.');
            if (verB.Length < 2)
            {
                return false;
            }

            // Non-numeric or overflowing parts, such as "3a.1", make int.Parse throw, and the
            // catch turns that into false.
            try
            {
                // Device "3.5": minimum "4.0" gives false, "2.9" gives true because its major is
                // lower, and "3.2" falls through to the minor comparison.
                if (int.Parse(verB[0]) > int.Parse(verA[0]))
                {
                    return false;
                }
                else if (int.Parse(verB[0]) < int.Parse(verA[0]))
                {
                    return true;
                }
                else
                {
                    // Equal minors return true, so the check means "at least"; device "3.5"
                    // against "3.5" is true.
                    if (int.Parse(verB[1]) > int.Parse(verA[1]))
                    {
                        return false;
                    }
                    return true;

                }
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// 設定デバイスのシステムバージョンが、指定したシステムバージョン以上であるかをチェックする。
        /// </summary>
        /// <param name="minimumSystemVertion">比較対象とするシステムバージョン</param>
        /// <returns> 設定デバイスのバージョンが比較対象以上の場合は true、バージョン情報が不明な場合、比較対象が上位の場合は false。</returns>
        public bool CheckSystemVersion(string minimumSystemVertion)
        {
            try
            {
                // Everything, including a null minimum, is inside the try, so any failure returns
                // false.
                if (string.IsNullOrEmpty(this.versionSystem) || this.versionSystem == "Not support" || this.versionSystem == "Not supported" || this.versionSystem == "No")
                {
                    return false;
                }

                // Letters become zeros before the split, so "2.6a" becomes "2.60", and its minor
                // 60 compares higher than a required minor of 9.
                string[] verA = GetCorrectedVersionSystem(this.versionSystem).Split('.');
                if (verA.Length < 2)
                {
                    return false;
                }
                string[] verB = minimumSystemVertion.Split('.');
                if (verB.Length < 2)
                {
                    return false;
                }
                if (int.Parse(verB[0]) > int.Parse(verA[0]))
                {
                    return false;
                }
                else if (int.Parse(verB[0]) < int.Parse(verA[0]))
                {
                    return true;
                }
                else
                {
                    if (int.Parse(verB[1]) > int.Parse(verA[1]))
                    {
                        return false;
                    }
                    return true;
                }
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// 設定デバイスのシステムバージョンが、指定した機能の要求バージョン以上であるかをチェックする。
        /// </summary>
        /// <param name="feature">要求バージョンを参照する機能</param>
        /// <returns> 設定デバイスのバージョンが要求バージョン以上の場合は true、バージョン情報が不明な場合、要求バージョンが未登録または上位の場合は false。</returns>
        public bool CheckSystemVersion(FeatureList feature)
        {
            try
            {
                if (string.IsNullOrEmpty(this.versionSystem) || this.versionSystem == "Not support" || this.versionSystem == "Not supported" || this.versionSystem == "No")
                {
                    return false;
                }

                string[] verA = GetCorrectedVersionSystem(this.versionSystem).Split('.');
                if (verA.Length < 2)
                {
                    return false;
                }
                // An unregistered feature returns false.
                if (!this.requestVersion.ContainsKey(feature))
                {
                    return false;
                }
                // A registered null version throws here and the catch turns it into false.
                string[] verB = requestVersion[feature].Split('.');
                if (verB.Length < 2)
                {
                    return false;
                }
                // The same major/minor rule as the string overload, using the registered version
                // as the minimum.
                if (int.Parse(verB[0]) > int.Parse(verA[0]))
                {
                    return false;
                }
                else if (int.Parse(verB[0]) < int.Parse(verA[0]))
                {
                    return true;
                }
                else
                {
                    if (int.Parse(verB[1]) > int.Parse(verA[1]))
                    {
                        return false;
                    }
                    return true;
                }
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Replaces each character that is neither a digit nor a dot with '0', one for one, so the
        /// length is kept: "V1.5" becomes "01.5", which parses as major 1.
        /// </summary>
        private static string GetCorrectedVersionSystem(string versionSystem)
        {
            string corrected = string.Empty;
            foreach (char chr in versionSystem)
            {
                if (char.IsDigit(chr) || chr == '.')
                {
                    corrected += chr;
                    continue;
                }
                corrected += "0";
            }
            return corrected;
        }

        /// <summary> 指定した FeatureList の要求バージョンを登録する </summary>
        public void SetRequestVersion(FeatureList feature, string version)
        {
            // Uses the indexer, so a second call for the same feature overwrites the first. The
            // alias members share keys with the features they equal, so KM_LAN and NetworkSettings
            // set the same entry.
            this.requestVersion[feature] = version;
        }

        /// <summary>
        /// 設定したモデルからFeatureListの要求バージョンを登録する
        /// </summary>
        /// <param name="modelName">対象機種のモデル名</param>
        public void SetFeatureList(string modelName)
        {
            // With SOAP off, nothing is registered. Entries from earlier calls are never cleared,
            // on either path.
            if (this.IsUseSoap)
            {
                var controller = (IDeviceController)DeviceController.GetController(modelName);

                // k.mwsdl要求バージョン
                var result = (RequestResult)controller.GetProperty(FunctionCode.NETWORK_SETTINGS);
                // Only the first element of VectorValue is used, cast to string. A null or empty
                // vector leaves the feature unregistered, so its check stays false.
                if (result.VectorValue != null && result.VectorValue.Count > 0)
                {
                    this.SetRequestVersion(FeatureList.NetworkSettings, (string)result.VectorValue[0]);
                }
                // The same pattern is repeated for each of the eight named features. The CAP_
                // members are never registered here and must use SetRequestVersion.
                result = (RequestResult)controller.GetProperty(FunctionCode.USER_LIST);
                if (result.VectorValue != null && result.VectorValue.Count > 0)
                {
                    this.SetRequestVersion(FeatureList.UserList, (string)result.VectorValue[0]);
                }
                result = (RequestResult)controller.GetProperty(FunctionCode.ADDRESS_BOOK);
                if (result.VectorValue != null && result.VectorValue.Count > 0)
                {
                    this.SetRequestVersion(FeatureList.AddressBook, (string)result.VectorValue[0]);
                }
                result = (RequestResult)controller.GetProperty(FunctionCode.COUNTERS);
                if (result.VectorValue != null && result.VectorValue.Count > 0)
                {
                    this.SetRequestVersion(FeatureList.Counters, (string)result.VectorValue[0]);
                }
                result = (RequestResult)controller.GetProperty(FunctionCode.JOB_LOGS);
                if (result.VectorValue != null && result.VectorValue.Count > 0)
                {
                    this.SetRequestVersion(FeatureList.JobLogs, (string)result.VectorValue[0]);
                }
                result = (RequestResult)controller.GetProperty(FunctionCode.JOB_STATUS);
                if (result.VectorValue != null && result.VectorValue.Count > 0)
                {
                    this.SetRequestVersion(FeatureList.JobStatus, (string)result.VectorValue[0]);
                }
                result = (RequestResult)controller.GetProperty(FunctionCode.ACCOUNT);
                if (result.VectorValue != null && result.VectorValue.Count > 0)
                {
                    this.SetRequestVersion(FeatureList.Accounts, (string)result.VectorValue[0]);
                }

                // RestartDevice has the same value as SERVICECLASS_ADMIN, so this also registers
                // the admin service class entry.
                result = (RequestResult)controller.GetProperty(FunctionCode.RESTART_DEVICE);
                if (result.VectorValue != null && result.VectorValue.Count > 0)
                {
                    this.SetRequestVersion(FeatureList.RestartDevice, (string)result.VectorValue[0]);
                }
            }
        }

        /// <summary>
        /// シャローコピーされたクローンオブジェクトを作成します。
        /// </summary>
        /// <returns>クローンオブジェクト</returns>
        public SoapParams Clone()
        {
            // Shallow copy: the clone shares the requestVersion dictionary with the original, so a
            // SetRequestVersion on either one changes both.
            return (SoapParams)this.MemberwiseClone();
        }

        /// <summary> サポート機能リスト </summary>
        public enum FeatureList
        {
            /// <summary> ネットワーク設定情報取得 </summary>
            NetworkSettings,
            /// <summary> ユーザーリスト取得 </summary>
            UserList,
            /// <summary> アドレス帳取得 </summary>
            AddressBook,
            /// <summary> カウンタ取得 </summary>
            Counters,
            /// <summary> ジョブログ取得 </summary>
            JobLogs,
            /// <summary> ジョブ実行情報取得 </summary>
            JobStatus,
            /// <summary> アカウンタ取得 </summary>
            Accounts,
            /// <summary> デバイス再起動</summary>
            RestartDevice,
            /// <summary>
            /// These take implicit values after RestartDevice (7): CAP_1000_Actuator is 8 up to
            /// CAP_100_Network at 15. Inserting a member earlier shifts all of them.
            /// </summary>
            CAP_1000_Actuator,
            CAP_200_EtcIO,
            CAP_003_Scanner,
            CAP_013_Printer,
            CAP_011_Usb,
            CAP_001_Administration_1,
            CAP_001_Administration_2,
            CAP_100_Network,
            /// <summary> Admin service class: its version is the one the restart needs (FunctionCode.RESTART_DEVICE) </summary>
            SERVICECLASS_ADMIN = RestartDevice,
            /// <summary> k.mwsdl LAN: the network settings version </summary>
            KM_LAN = NetworkSettings,
        }
    }
}
