using OBROVIK.AccessDevice.DeviceController.Core.Adaptors.Dns;
using OBROVIK.Utility.DomainModel.DeviceController.Enum;
using System;
using System.Collections;
using System.Linq;

namespace OBROVIK.AccessDevice.DeviceController.Core.Adaptors.Snmp
{
    /// <summary>
    /// SNMP Target info.
    /// </summary>
    public class SnmpTarget : Target
    {
        #region Private fields
        #region constants
        /// <summary>
        /// The const string that represents Read Community property in HashTable.
        /// </summary>
        public const string SNMP_READ_COMMUNITY = "snmp-readcomm";
        /// <summary>
        /// The const string that represents Write Community property in HashTable.
        /// </summary>
        public const string SNMP_WRITE_COMMUNITY = "snmp-writecomm";
        /// <summary>
        /// The const string that represents Port property in HashTable.
        /// </summary>
        public const string SNMP_PORT = "snmp-port";
        /// <summary>
        /// The const string that represents Time out property in HashTable.
        /// </summary>
        public const string SNMP_TIMEOUT = "snmp-timeout";
        /// <summary>
        /// The const string that represents Retries property in HashTable.
        /// </summary>
        public const string SNMP_RETRIES = "snmp-retry";
        /// <summary>
        /// The const string that represents ReceiveBufferSize property in HashTable.
        /// </summary>
        public const string SNMP_BUFFER_SIZE = "receive-buffer-size";
        /// <summary>
        /// The const string that represents Address property in HashTable.
        /// </summary>
        public const string SNMP_ADDRESS = "address";
        /// <summary>
        /// The const string that represents Protocol property in HashTable.
        /// </summary>
        public const string SNMP_VERSION = "snmp-version";
        /// <summary>
        /// The const string that represents SNMPv3 security level property in HashTable.
        /// </summary>
        public const string SNMP_V3_LEVEL = "snmp-v3-level";
        /// <summary>
        /// The const string that represents SNMPv3 Encryption property in HashTable.
        /// </summary>
        public const string SNMP_V3_ENCRYPTION = "snmp-v3-encryption";
        /// <summary>
        /// The const string that represents SNMPv3 Hash property in HashTable.
        /// </summary>
        public const string SNMP_V3_HASH = "snmp-v3-hash";
        /// <summary>
        /// The const string that represents SNMPv3 user id property in HashTable.
        /// </summary>
        public const string SNMP_V3_USER = "snmp-v3-usr";
        /// <summary>
        /// The const string that represents SNMPv3 password property in HashTable.
        /// </summary>
        public const string SNMP_V3_PASSWORD = "snmp-v3-pwd";
        #endregion

        #region variable
        /// <summary>
        /// Community strings default to "public" and stay so unless the table or a setter supplies
        /// another value.
        /// </summary>
        private String mWriteCommunity = "public";
        private String mReadCommunity = "public";
        /// <summary>
        /// 161 stays in place when the table has no port entry or the UdpAddress carries port 0.
        /// </summary>
        private int mPort = 161;
        /// <summary>
        /// Timeout is a plain int with no unit enforced here; it is copied unchanged to and from
        /// the table.
        /// </summary>
        private int mTimeout = 5000;
        private int mReceiveBufferSize = 65535;
        /// <summary>
        /// Zero retries means a single attempt with no repeat, unless the table sets a count.
        /// </summary>
        private int mRetry = 0;
        private SecLevel mLevel = SecLevel.AuthNoPriv; //auth/no priv
        private PrivProtocol mEncryption = PrivProtocol.AES; //aes
        private AuthProtocol mHash = AuthProtocol.SHA; //sha
        private string mUser = string.Empty;
        private string mPassword = string.Empty;
        /// <summary>
        /// Left at the enum default when the table has no version entry, and ToHashtable writes
        /// that default back.
        /// </summary>
        private ProtocolVersion mProtocol;
        #endregion
        #endregion

        #region Constructors

        /// <summary>
        /// Initializes a new instance of SnmpTarget class with Hashtable
        /// </summary>
        /// <param name="targetinfo">Target info as Hashtable</param>
        public SnmpTarget(Hashtable targetinfo): base(targetinfo)
        {
            //
            // Port ....
            //
            Object p = targetinfo[SNMP_PORT];
            // Each key is optional: a missing or null entry keeps the field default. A present
            // entry must already be a boxed value of the exact type, since an unboxing cast such
            // as (int) on a long or a string throws InvalidCastException.
            if (p != null) { this.mPort = (int)p; }

            //
            // Timeout
            //
            p = targetinfo[SNMP_TIMEOUT];
            if (p != null) this.mTimeout = ((int)p);
            
            //
            // ReadCommunity (String)
            //
            p = targetinfo[SNMP_READ_COMMUNITY];
            // String entries are cast, not converted, so a non-string value throws; an empty
            // string is stored as given.
            if (p != null) this.mReadCommunity = ((String)p);

            //
            // WriteCommunity (String)
            //
            p = targetinfo[SNMP_WRITE_COMMUNITY];
            if (p != null) this.mWriteCommunity = (String)p;

            //
            // ReceiveBufferSize  (integer)
            //
            p = targetinfo[SNMP_BUFFER_SIZE];
            if (p != null) this.mReceiveBufferSize = (int)p;

            //
            // SNMP protocol
            //
            p = targetinfo[SNMP_VERSION];
            // Stored as whatever enum value is boxed in the table, with no check that it is
            // defined.
            if (p != null) this.mProtocol = (ProtocolVersion)p;
            
            p = targetinfo[SNMP_RETRIES];
            if (p != null) { this.mRetry = (int)p; }


            // The v3 settings are read whatever the protocol version is, so a v1/v2c target still
            // carries level, hash, encryption and credentials.
            p = targetinfo[SNMP_V3_LEVEL];
            if (p != null) { this.mLevel = (SecLevel)p; }

            p = targetinfo[SNMP_V3_ENCRYPTION];
            if (p != null) { this.mEncryption = (PrivProtocol)p; }

            p = targetinfo[SNMP_V3_HASH];
            if (p != null) { this.mHash = (AuthProtocol)p; }

            p = targetinfo[SNMP_V3_USER];
            // User and password start as empty strings, never null, unless a caller sets null
            // through the setters.
            if (p != null) { this.mUser = (string)p; }
                        
            p = targetinfo[SNMP_V3_PASSWORD];
            if (p != null) { this.mPassword = (string)p; }
        }
        /// <summary>
        /// Initializes a new instance of SnmpTarget class from a UdpAddress instance.
        /// </summary>
        /// <param name="addr">UdpAddress instance that contains an InetAddress and a port number.</param>
        public SnmpTarget(UdpAddress addr)
        {
            // Rejects null with ArgumentException rather than ArgumentNullException, so callers
            // that catch by type must expect this one.
            if (addr == null) { throw new ArgumentException("addr parameter is null."); }

            // This constructor does not call the Hashtable base constructor, so only the address
            // and the port come from addr and every other field keeps its default.
            SetAddress(addr.GetInetAddress());

            // Port 0 in the UdpAddress means no port was given, so the 161 default is kept.
            if (addr.Port != 0) { this.mPort = addr.Port; }
        }
        #endregion

        #region properties
        /// <summary>
        /// Gets or sets a port number
        /// </summary>
        public int Port
        {
            get { return this.mPort; }
            set { this.mPort = value; }
        }

        /// <summary>
        /// Gets or sets a read community string.
        /// </summary>
        public String ReadCommunity
        {
            get { return this.mReadCommunity; }
            set { this.mReadCommunity = value; }
        }

        /// <summary>
        /// Gets or sets a write community string.
        /// </summary>
        public String WriteCommunity
        {
            get { return this.mWriteCommunity; }
            set { this.mWriteCommunity = value; }
        }

        /// <summary>
        /// Gets or sets a timeout.
        /// </summary>
        public int Timeout
        {
            get { return this.mTimeout; }
            set { this.mTimeout = value; }
        }

        /// <summary>
        /// Gets or sets a receive buffer size.
        /// </summary>
        public int ReceiveBufferSize
        {
            get { return this.mReceiveBufferSize; }
            set { this.mReceiveBufferSize = value; }
        }

        /// <summary>
        /// Gets or sets a retry count.
        /// </summary>
        public int Retry
        {
            get { return this.mRetry;}
            set { this.mRetry = value; }
        }

        /// <summary>
        /// Gets or sets a SNMP v3 secure level
        /// </summary>
        public SecLevel Level
        {
            get { return this.mLevel; }
            set { this.mLevel = value; }
        }

        /// <summary>
        /// Gets or sets a SNMP v3 private protocol
        /// </summary>
        public PrivProtocol PrivProtocol
        {
            get { return this.mEncryption; }
            set { this.mEncryption = value; }
        }

        /// <summary>
        /// Gets or sets a SNMP v3 authentication protocol
        /// </summary>
        public AuthProtocol AuthProtocol
        {
            get { return this.mHash; }
            set { this.mHash = value;}
        }

        /// <summary>
        /// Gets or sets a SNMP v3 user
        /// </summary>
        public string User
        {
            get { return this.mUser; }
            set { this.mUser = value; }
        }

        /// <summary>
        /// Gets or sets a SNMP v3 password
        /// </summary>
        public string Password
        {
            get { return this.mPassword; }
            set { this.mPassword = value; }
        }

        /// <summary>
        /// Gets or sets a SNMP version
        /// </summary>
        public ProtocolVersion Protocol
        {
            get { return this.mProtocol; }
            set { this.mProtocol = value; }
        }
        #endregion

        #region interface
        /// <summary>
        /// Builds a new UdpAddress on each call from the current address and port, so changes to
        /// Port show up in later results.
        /// </summary>
        public UdpAddress GetAddress()
        {
            return new UdpAddress(Address, this.mPort);
        }
        #endregion

        #region overrides
        /// <summary>
        /// Writes every SNMP setting over the base table, so keys the base may have set are
        /// replaced. The result can be passed back to the Hashtable constructor to get an equal
        /// target.
        /// </summary>
        public override Hashtable ToHashtable()
        {
            Hashtable table = base.ToHashtable();

            //
            // Read community
            //
            table[SNMP_READ_COMMUNITY] = mReadCommunity;

            //
            // Write community
            //
            table[SNMP_WRITE_COMMUNITY] = mWriteCommunity;

            //
            // Port
            //
            table[SNMP_PORT] = mPort;

            //
            // Timeout
            //
            table[SNMP_TIMEOUT] = mTimeout;

            //
            // Retries
            //
            table[SNMP_RETRIES] = mRetry;

            //
            // ReceiveBufferSize
            //
            table[SNMP_BUFFER_SIZE] = mReceiveBufferSize;

            // The address is stored as text even though the Hashtable constructor reads no address
            // key itself. This throws when Address is null.
            table[SNMP_ADDRESS] = Address.ToString();
            //
            // SNMP version
            //
            table[SNMP_VERSION] = mProtocol;

            //
            // Level
            //
            table[SNMP_V3_LEVEL] = mLevel;

            //
            // Encryption
            //
            table[SNMP_V3_ENCRYPTION] = mEncryption;

            //
            // Hash
            //
            table[SNMP_V3_HASH] = mHash;

            //
            // User
            //
            table[SNMP_V3_USER] = mUser;

            //
            // Password
            //
            table[SNMP_V3_PASSWORD] = mPassword;

            return table;
        }
        #endregion
    }
}
