/*
 * Holds one device's SNMP settings, covering both the v2c communities and the v3 user, security
 * level and algorithms. It converts them to and from a Hashtable keyed by SnmpTarget's SNMP_*
 * names. Every field starts with a default: port 161, a 5000 ms timeout, no retries, the community
 * public for both reading and writing, and AuthNoPriv with SHA and AES. The Hashtable constructor
 * replaces only those defaults whose key is present.
 */
using System.Collections;
using OBROVIK.Utility.DomainModel.DeviceController.Enum;

namespace OBROVIK.AccessDevice.DeviceController.Core.Adaptors.Snmp
{
    /// <summary>
    /// SNMP settings of one device. ToHashtable writes the keys SnmpTarget reads, so
    /// new SnmpTarget(params.ToHashtable()) targets the same device.
    /// </summary>
    public class SnmpParams : BaseParams
    {
        private string readCommunity = "public";
        private string writeCommunity = "public";
        private int port = 161;
        /// <summary>
        /// Milliseconds the adaptor waits for each reply, per attempt.
        /// </summary>
        private int timeout = 5000;
        /// <summary>
        /// Extra attempts after the first; the adaptor treats a negative value as zero.
        /// </summary>
        private int retry;
        private SecLevel level = SecLevel.AuthNoPriv;
        private PrivProtocol encryption = PrivProtocol.AES;
        private AuthProtocol hash = AuthProtocol.SHA;
        private string user = string.Empty;
        private string password = string.Empty;
        /// <summary>
        /// Has no initializer, so it holds the ProtocolVersion member with value 0 until it is set.
        /// </summary>
        private ProtocolVersion protocol;

        public SnmpParams(string address)
            : base(address)
        {
        }

        /// <summary>
        /// Each entry must be a boxed value of the field's type; for the enums a boxed value of the
        /// underlying integer type also unboxes. A value of any other type throws
        /// InvalidCastException.
        /// </summary>
        public SnmpParams(Hashtable snmpParams)
            : base((string)snmpParams[SnmpTarget.SNMP_ADDRESS])
        {
            object p = snmpParams[SnmpTarget.SNMP_PORT];
            if (p != null) port = (int)p;
            p = snmpParams[SnmpTarget.SNMP_TIMEOUT];
            if (p != null) timeout = (int)p;
            p = snmpParams[SnmpTarget.SNMP_RETRIES];
            if (p != null) retry = (int)p;
            p = snmpParams[SnmpTarget.SNMP_READ_COMMUNITY];
            if (p != null) readCommunity = (string)p;
            p = snmpParams[SnmpTarget.SNMP_WRITE_COMMUNITY];
            if (p != null) writeCommunity = (string)p;
            p = snmpParams[SnmpTarget.SNMP_VERSION];
            if (p != null) protocol = (ProtocolVersion)p;
            p = snmpParams[SnmpTarget.SNMP_V3_LEVEL];
            if (p != null) level = (SecLevel)p;
            p = snmpParams[SnmpTarget.SNMP_V3_ENCRYPTION];
            if (p != null) encryption = (PrivProtocol)p;
            p = snmpParams[SnmpTarget.SNMP_V3_HASH];
            if (p != null) hash = (AuthProtocol)p;
            p = snmpParams[SnmpTarget.SNMP_V3_USER];
            if (p != null) user = (string)p;
            p = snmpParams[SnmpTarget.SNMP_V3_PASSWORD];
            if (p != null) password = (string)p;
        }

        public string ReadCommunity
        {
            get { return readCommunity; }
            set { readCommunity = value; }
        }

        public string WriteCommunity
        {
            get { return writeCommunity; }
            set { writeCommunity = value; }
        }

        public int Port
        {
            get { return port; }
            set { port = value; }
        }

        public int Timeout
        {
            get { return timeout; }
            set { timeout = value; }
        }

        public int Retry
        {
            get { return retry; }
            set { retry = value; }
        }

        public SecLevel Level
        {
            get { return level; }
            set { level = value; }
        }

        public PrivProtocol Encryption
        {
            get { return encryption; }
            set { encryption = value; }
        }

        public AuthProtocol Hash
        {
            get { return hash; }
            set { hash = value; }
        }

        public string User
        {
            get { return user; }
            set { user = value; }
        }

        public string Password
        {
            get { return password; }
            set { password = value; }
        }

        public ProtocolVersion Protocol
        {
            get { return protocol; }
            set { protocol = value; }
        }

        public Hashtable ToHashtable()
        {
            return ToHashtable(new Hashtable());
        }

        /// <summary>
        /// Writes every setting into the given table and returns it. Keys already present are
        /// overwritten and other keys are kept. The enums are stored boxed, so the Hashtable
        /// constructor unboxes them back unchanged.
        /// </summary>
        public Hashtable ToHashtable(Hashtable otherParams)
        {
            otherParams[SnmpTarget.SNMP_ADDRESS] = Address;
            otherParams[SnmpTarget.SNMP_PORT] = port;
            otherParams[SnmpTarget.SNMP_TIMEOUT] = timeout;
            otherParams[SnmpTarget.SNMP_RETRIES] = retry;
            otherParams[SnmpTarget.SNMP_READ_COMMUNITY] = readCommunity;
            otherParams[SnmpTarget.SNMP_WRITE_COMMUNITY] = writeCommunity;
            otherParams[SnmpTarget.SNMP_VERSION] = protocol;
            otherParams[SnmpTarget.SNMP_V3_LEVEL] = level;
            otherParams[SnmpTarget.SNMP_V3_ENCRYPTION] = encryption;
            otherParams[SnmpTarget.SNMP_V3_HASH] = hash;
            otherParams[SnmpTarget.SNMP_V3_USER] = user;
            otherParams[SnmpTarget.SNMP_V3_PASSWORD] = password;
            return otherParams;
        }

        public SnmpParams Clone()
        {
            // The copy gets its own value fields and shares the strings, which cannot change in
            // place, so later calls to this class's setters on either object do not affect the
            // other.
            return (SnmpParams)MemberwiseClone();
        }
    }
}
