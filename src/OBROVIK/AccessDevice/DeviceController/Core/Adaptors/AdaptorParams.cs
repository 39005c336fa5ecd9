/*
 * Collects the FTP, SNMP, TCP, login and SOAP parameter objects for one device and converts
 * between them and other forms. The three constructors fill all five parts from an IP address
 * alone, from a Hashtable through Init, or from a domain DeviceAdaptorParams through the static
 * and private helpers. ToHashtable flattens the parts by having each one add its own entries to a
 * single shared table. DeepClone returns a copy whose parts are separate objects.
 */
using System.Collections;
using OBROVIK.AccessDevice.DeviceController.Core.Adaptors.Ftp;
using OBROVIK.AccessDevice.DeviceController.Core.Adaptors.Tcp;
using OBROVIK.AccessDevice.DeviceController.Core.Adaptors.Snmp;
using OBROVIK.AccessDevice.DeviceController.Core.Adaptors.Soap;
using DomainEmun = OBROVIK.Utility.DomainModel.DeviceController.Enum;
using DomainDevice = OBROVIK.Utility.DomainModel.Device;


namespace OBROVIK.AccessDevice.DeviceController.Core.Adaptors
{
	public class AdaptorParams
	{
		/// <summary>
		/// Each protocol part gets only the address. Login parameters keep their field defaults,
		/// such as the command-center login "admin" and the mode "DeviceSetting".
		/// </summary>
		public AdaptorParams(string ipAddress)
		{
			AdaptorFtpParams = new FtpParams(ipAddress);
			AdaptorSnmpParams = new SnmpParams(ipAddress);
			AdaptorTcpParams = new TcpParams(ipAddress);
			AdaptorLoginParams = new LoginParams();
			AdaptorSoapParams = new SoapParams(ipAddress);
		}

		/// <summary>
		/// Delegates to Init, which can also be called later to replace all five parts from another
		/// Hashtable.
		/// </summary>
		public AdaptorParams(Hashtable targetinfo)
		{
			this.Init(targetinfo);
		}

		/// <summary>
		/// FTP gets only the IP address and TCP gets the IP address with its port. SNMP, SOAP and
		/// login take their settings from the domain object through the helpers below.
		/// </summary>
		public AdaptorParams(DomainDevice.DeviceAdaptorParams deviceAdaptorParams)
		{
			AdaptorSnmpParams = GetSnmpParams(deviceAdaptorParams);
			AdaptorSoapParams = GetSoapParams(deviceAdaptorParams);
			AdaptorLoginParams = GetLoginParams(deviceAdaptorParams);
		    AdaptorFtpParams = GetAdaptorFtpParams(deviceAdaptorParams);
		    AdaptorTcpParams = GetAdaptorTcpParams(deviceAdaptorParams);
		}

	    public void Init(Hashtable targetinfo)
		{
			this.AdaptorSnmpParams = new SnmpParams(targetinfo);
			this.AdaptorSoapParams = new SoapParams(targetinfo);
			this.AdaptorLoginParams = new LoginParams(targetinfo);
            this.AdaptorFtpParams = new FtpParams(targetinfo);
            this.AdaptorTcpParams = new TcpParams(targetinfo);
        }

        public FtpParams AdaptorFtpParams { get; set; }
        public SnmpParams AdaptorSnmpParams { get; set; }
        public LoginParams AdaptorLoginParams { get; set; }
        public TcpParams AdaptorTcpParams { get; set; }
        public SoapParams AdaptorSoapParams { get; set; }

        /// <summary>
        /// Unlike the overload that takes a Hashtable, this one adds no login entries, so
        /// command-center and device-user credentials are absent from the result.
        /// </summary>
        public Hashtable ToHashtable()
		{
			Hashtable commonParams = new Hashtable();
			this.AdaptorFtpParams.ToHashtable(commonParams);
			this.AdaptorSnmpParams.ToHashtable(commonParams);
            this.AdaptorTcpParams.ToHashtable(commonParams);
            this.AdaptorSoapParams.ToHashtable(commonParams);
		    return commonParams;
		}

        /// <summary>
        /// A null argument is replaced by a new table. Otherwise the caller's table is filled in
        /// place and returned, with login entries included. Each property is dereferenced, so a
        /// part set to null through its setter throws NullReferenceException.
        /// </summary>
        public Hashtable ToHashtable(Hashtable otherParams)
        {
            if (otherParams == null)
            {
                otherParams = new Hashtable();
            }

            this.AdaptorFtpParams.ToHashtable(otherParams);
            this.AdaptorSnmpParams.ToHashtable(otherParams);
            this.AdaptorTcpParams.ToHashtable(otherParams);
            this.AdaptorLoginParams.ToHashtable(otherParams);
            this.AdaptorSoapParams.ToHashtable(otherParams);

            return otherParams;
        }

        /// <summary>
        /// MemberwiseClone alone would leave the copy pointing at the same five parameter objects.
        /// Replacing each one with its Clone keeps changes to the copy's parts away from the
        /// original.
        /// </summary>
        public AdaptorParams DeepClone()
        {
            var cp = (AdaptorParams) this.MemberwiseClone();
            cp.AdaptorFtpParams = this.AdaptorFtpParams.Clone();
            cp.AdaptorSnmpParams = this.AdaptorSnmpParams.Clone();
            cp.AdaptorTcpParams = this.AdaptorTcpParams.Clone();
            cp.AdaptorLoginParams = this.AdaptorLoginParams.Clone();
            cp.AdaptorSoapParams = this.AdaptorSoapParams.Clone();
            return cp;
        }

        /// <summary>
        /// SOAP is always enabled with caching off. The port follows the SSL flag, 9091 with SSL
        /// and 9090 without, and the login user name and password are reused as SOAP credentials.
        /// </summary>
        public static SoapParams GetSoapParams(DomainDevice.DeviceAdaptorParams deviceAdaptor)
        {
            return new SoapParams(deviceAdaptor.IpAddress)
            {
                IsUseSoap = true,
                IsUseSSL = deviceAdaptor.IsUseSSL,
                SoapPort = deviceAdaptor.IsUseSSL ? 9091 : 9090,
                User = deviceAdaptor.LoginUserName,
                Password = deviceAdaptor.LoginPassword,
                VersionSystem = deviceAdaptor.SystemFirmwareVersion,
                UseCache = false
            };
        }

        private static LoginParams GetLoginParams(DomainDevice.DeviceAdaptorParams deviceAdaptor)
        {
            // Only DeviceSetting maps to the "DeviceSetting" string; every other authentication
            // type becomes "LocalAuthentication". Because IsUseDeviceUserInformation is true, the
            // accounting getters return the device user login and password instead of the empty
            // accounting fields.
            return new LoginParams
            {
                CommandCenterPassword = deviceAdaptor.CommandCenterPassword,
                UserAccessLogin = deviceAdaptor.LoginUserName,
                UserAccessPassword = deviceAdaptor.LoginPassword,
                AuthenticationMode = deviceAdaptor.AuthenticationType == DomainDevice.Enums.AuthenticateModeValues.DeviceSetting
                    ? "DeviceSetting"
                    : "LocalAuthentication",
                UserAccessLoginForAccounting = string.Empty,
                UserAccessPasswordForAccounting = string.Empty,
                IsUseDeviceUserInformation = true,
                AccountAdministrationCode = string.Empty
            };
        }

        private static SnmpParams GetSnmpParams(DomainDevice.DeviceAdaptorParams deviceAdaptor)
        {
            // Timeouts below 100 are multiplied by 1000 and the rest are kept, so 5 becomes 5000
            // while 250 stays 250.
            int timeout = deviceAdaptor.SnmpTimeout < 100 ? deviceAdaptor.SnmpTimeout * 1000 : deviceAdaptor.SnmpTimeout;
            // Without authentication the level is NoAuthNoPriv whatever the encryption flag says.
            // With authentication, encryption selects AuthPriv and no encryption selects
            // AuthNoPriv.
            DomainEmun.SecLevel level = deviceAdaptor.SnmpV3Authentycation
                ? (deviceAdaptor.SnmpV3IsEncryption ? DomainEmun.SecLevel.AuthPriv : DomainEmun.SecLevel.AuthNoPriv)
                : DomainEmun.SecLevel.NoAuthNoPriv;

            // The v1/v2 flag selects V1, otherwise V3. The SNMPv3 user, password, hash and
            // encryption are copied in either case.
            return new SnmpParams(deviceAdaptor.IpAddress)
            {
                WriteCommunity = deviceAdaptor.WriteCommunity,
                ReadCommunity = deviceAdaptor.ReadCommunity,
                Timeout = timeout,
                Retry = deviceAdaptor.SnmpRetries,
                User = deviceAdaptor.SnmpV3UserName,
                Password = deviceAdaptor.SnmpV3Password,
                Hash = deviceAdaptor.SnmpV3AuthentycationMethod,
                Encryption = deviceAdaptor.SnmpV3EncryptionType,
                Protocol = deviceAdaptor.IsUseSnmpv1v2 ? DomainEmun.ProtocolVersion.V1 : DomainEmun.ProtocolVersion.V3,
                Level = level
            };
        }

        private TcpParams GetAdaptorTcpParams(DomainDevice.DeviceAdaptorParams deviceAdaptorParams)
        {
            return new TcpParams(deviceAdaptorParams.IpAddress, deviceAdaptorParams.TcpPort);
        }

        private FtpParams GetAdaptorFtpParams(DomainDevice.DeviceAdaptorParams deviceAdaptorParams)
        {
            return new FtpParams(deviceAdaptorParams.IpAddress);
        }
    }

    /// <summary>
    /// Plain settable holder for one message exchange. TcpIpPort is nullable, so a port can be left
    /// unset as null.
    /// </summary>
    public class CommunicationInfo
    {
        #region props
        public bool IsIppMessage { get; set; }

        public string Text { get; set; }

        public string Path { get; set; }

        public string FileId { get; set; }

        public string IPAddress { get; set; }

        public int? TcpIpPort { get; set; }
        #endregion

        public CommunicationInfo()
        {
        }
    }
}
