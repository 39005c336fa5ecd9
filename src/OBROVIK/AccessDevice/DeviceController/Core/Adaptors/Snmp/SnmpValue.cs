using OBROVIK.AccessDevice.DeviceController.Core.Common;
using OBROVIK.Utility.Common.Common;
using System;
using System.Net;
using System.Text;

namespace OBROVIK.AccessDevice.DeviceController.Core.Adaptors.Snmp
{
    /// <summary>
    /// Snmp data type
    /// </summary>
    public class SnmpValue
    {
        #region const
        /// <summary>
        /// Integer data type
        /// </summary>
        public const int INTEGER = 2;
        /// <summary>
        /// OctetString data type
        /// </summary>
        public const int OCTET_STRING = 4;
        /// <summary>
        /// Null data type
        /// </summary>
        public const int NULL = 5;
        /// <summary>
        /// Object Identifier data type
        /// </summary>
        public const int OBJECTID = 6;
        /// <summary>
        /// Sequence data type
        /// </summary>
        public const int SEQUENCE = 0x30;
        /// <summary>
        /// IP address data type
        /// </summary>
        public const int IPADDRESS = 0x40; //64
        /// <summary>
        /// Counter data type
        /// </summary>
        public const int COUNTER32 = 0x41; //65
        /// <summary>
        /// Gauge data type
        /// </summary>
        public const int GAUGE32 = 0x42; //66
        /// <summary>
        /// TimeTicks data type
        /// </summary>
        public const int TIMETICKS = 0x43; //67
        #endregion

        #region variable
        // value type
        private int type = NULL;
        // value
        private long mLongValue;
        /// <summary>
        /// Only the field that matches the current Type is read. The others can hold stale data
        /// after Type changes.
        /// </summary>
        private byte[] mOctetValue;
        private int[] mOidValue;
        private IPAddress mIpAddress;
        #endregion

        #region constructor
        /// <summary>
        /// Initialize an Instance of SnmpValue class with Null type
        /// </summary>
        public SnmpValue()
        {
            // A default value has NULL type; Num returns 0 and Octet, Oid and InetAddress return
            // null.
            this.Type = NULL;
        }
        /// <summary>
        /// Initialize an Instance of SnmpValue class with type
        /// </summary>
        /// <param name="type">data type</param>
        public SnmpValue(int type)
        {
            // Type can be any int. The SetValue overloads ignore codes they do not handle, so for
            // types like COUNTER64 or UINTEGER32 the stored value never changes.
            this.Type = type;
        }
        /// <summary>
        /// Initialize an Instance of SnmpValue class with type, value
        /// </summary>
        /// <param name="type">data type</param>
        /// <param name="value">Snmp value</param>
        public SnmpValue(int type, string value)
        {
            this.Type = type;
            // Type must be set before SetValue, since SetValue picks the field to fill from the
            // current type.
            this.SetValue(value);
        }
        /// <summary>
        /// Initialize an Instance of SnmpValue class with type, value
        /// </summary>
        /// <param name="type">data type</param>
        /// <param name="value">Snmp value</param>
        public SnmpValue(int type, byte[] value)
        {
            this.Type = type;
            this.SetValue(value);
        }
        /// <summary>
        /// Initialize an Instance of SnmpValue class with type, value
        /// </summary>
        /// <param name="type">data type</param>
        /// <param name="value">Snmp value</param>
        public SnmpValue(int type, long value)
        {
            this.Type = type;
            this.SetValue(value);
        }
        /// <summary>
        /// Initialize an Instance of SnmpValue class with type, value
        /// </summary>
        /// <param name="type">data type</param>
        /// <param name="value">Snmp value</param>
        public SnmpValue(int type, int[] value)
        {
            this.Type = type;
            this.SetValue(value);
        }
        #endregion
        #region properties
        /// <summary>
        /// Gets or sets Snmp data type
        /// </summary>
        public int Type
        {
            // Setting Type leaves the stored fields as they are, so switching to a related type
            // shows the old data; for example OCTET_STRING to OPAQUE keeps the bytes.
            get { return this.type; }
            set { this.type = value; }
        }
        /// <summary>
        /// Gets length of Octet value.
        /// </summary>
        public int OctetLen
        {
            get
            {
                // The bytes count only for the three octet types; any other type reports 0 even if
                // bytes are stored.
                if ((this.mOctetValue == null) || 
                    ((this.type != OCTET_STRING) && 
                    (this.type != OPAQUE) && 
                    (this.type != BIT_STRING)))
                { return 0; }

                return this.mOctetValue.Length;
            }
        }
        /// <summary>
        ///Gets length of Oid.
        /// </summary>
        public int OidLen
        {
            get
            {
                if ((this.mOidValue == null) || (this.type != OBJECTID))
                { return 0; }

                return this.mOidValue.Length;
            }
        }
        /// <summary>
        /// get number type object: INTEGER, SEQUENCE , TIMETICKS, GAUGE, COUNTER
        /// </summary>
        public long Num
        {
            get
            {
                // SEQUENCE is handled as a number here and in every other numeric branch of this
                // class.
                if (((this.type == INTEGER) || (this.type == SEQUENCE))
                || ((this.type == COUNTER32) || ((this.type == GAUGE32) || (this.type == TIMETICKS))))
                { return this.mLongValue; }

                return 0;
            }
        }
        /// <summary>
        /// get octet type objects: BIT_STRING, OCTET_STRING, OPAQUE
        /// </summary>
        public byte[] Octet
        {
            get
            {
                if (((this.type == OCTET_STRING) || (this.type == OPAQUE)) || (this.type == BIT_STRING))
                { return this.mOctetValue; }

                return null;
            }
        }
        /// <summary>
        /// get oid type object: OBJECTID
        /// </summary>
        public int[] Oid
        {
            get
            {
                if (this.type == OBJECTID)
                { return this.mOidValue; }

                return null;
            }
        }
        /// <summary>
        /// get inetAddress type object: IPADDRESS
        /// </summary>
        public virtual IPAddress InetAddress
        {
            get
            {
                if (this.type == IPADDRESS)
                { return this.mIpAddress; }

                return null;
            }
        }
        #endregion
        #region private_method
        /// <summary>
        /// When the text does not parse, the previous address, or null, is kept and no error
        /// reaches the caller.
        /// </summary>
        private void StringToIP(string s)
        {
            try
            {
                this.mIpAddress = (IPAddress.Parse(s));
            }
            catch (FormatException)
            {
                return;
            }
        }

        private void StringToOid(string s)
        {
            Tokenizer stk = new Tokenizer(s, ".");
            int len = stk.Count;
            // The array is sized from the token count before filling, so a parse error leaves it
            // partly zero-filled.
            this.mOidValue = new int[len];
            len = 0;
            while (stk.HasMoreTokens())
            {
                this.mOidValue[len++] = (int)(long.Parse(stk.NextToken()));
            }
        }
        #endregion method
        /// <summary>
        /// set a value of Snmp value
        /// </summary>
        /// <param name="value">a value</param>
        public virtual void SetValue(string value)
        {
            // A null string leaves the value as it is instead of clearing it.
            if (value == null) { return; }

            switch (this.type)
            {
                case BIT_STRING:
                case OCTET_STRING:
                case OPAQUE:
                    // Text is turned into bytes by the ToByteArray extension, and ToString turns
                    // it back with ToCharArray, so the round trip relies on that pair matching.
                    this.mOctetValue = value.ToByteArray();
                    break;
                case IPADDRESS:
                    this.StringToIP(value);
                    break;
                case OBJECTID:
                    this.StringToOid(value);
                    break;
                case INTEGER:
                case SEQUENCE:
                case COUNTER32:
                case GAUGE32:
                case TIMETICKS:
                    // Unlike the IP case, a bad number throws FormatException or OverflowException
                    // to the caller.
                    this.mLongValue = long.Parse(value);
                    break;
                default:
                    return;
            }
        }
        /// <summary>
        /// set a value of Snmp value
        /// </summary>
        /// <param name="b">byte array</param>
        public void SetValue(byte[] b)
        {
            if (b == null) { return; }

            // The byte array is stored as a reference without copying, so later changes by the
            // caller show up in this value.
            if ((this.type == OCTET_STRING) || (this.type == OPAQUE) || (this.type == BIT_STRING))
            { this.mOctetValue = b; }
            else
            {
                if (this.type == IPADDRESS)
                {
                    try
                    {
                        // An IPAddress needs 4 bytes (IPv4) or 16 bytes (IPv6); other lengths
                        // throw, and the old address is kept.
                        this.mIpAddress = new IPAddress(b);
                    }
                    catch (System.Exception)
                    {
                        return;
                    }
                }
            }
        }
        /// <summary>
        /// set a value of Snmp value
        /// </summary>
        /// <param name="l">long</param>
        public virtual void SetValue(long l)
        {
            // For any non-numeric type the call does nothing and reports nothing.
            if (((this.type == INTEGER) || (this.type == SEQUENCE)) || ((this.type == COUNTER32) || ((this.type == GAUGE32) || (this.type == TIMETICKS))))
            { this.mLongValue = l; }
        }
        /// <summary>
        /// set a value of Snmp value
        /// </summary>
        /// <param name="oid">Oid int array</param>
        public virtual void SetValue(int[] oid)
        {
            // The array is kept by reference; for other types or null the call does nothing.
            if ((this.type == OBJECTID) && (oid != null))
            { this.mOidValue = oid; }
        }
        /// <summary>
        /// convert to String
        /// </summary>
        /// <returns>converted string</returns>
        public override string ToString()
        {
            // Octet values become text one byte to one char, with no hex; use ToHexString for
            // binary data.
            if ((this.type == OCTET_STRING) || (this.type == BIT_STRING) || (this.type == OPAQUE))
            {
                if (this.mOctetValue != null)
                { return new string(this.mOctetValue.ToCharArray()); }
            }
            if ((this.type == INTEGER) || (this.type == SEQUENCE) || (this.type == COUNTER32) || (this.type == GAUGE32) || (this.type == TIMETICKS))
            { return Convert.ToString(this.mLongValue); }
            // OBJECTID is converted here from the OID array.
            if (this.type == OBJECTID)
            {
                if (this.mOidValue != null)
                { return this.OidToString(); }
            }
            
            if (this.type == IPADDRESS)
            {
                if (this.mIpAddress != null)
                { return this.mIpAddress.ToString(); }
            }
            return null;
        }

        /// <summary>
        /// convert to hexadecimal string
        /// </summary>
        /// <param name="separator">octet separator character</param>
        /// <returns>converted string</returns>
        public virtual string ToHexString(char separator)
        {
            if ((this.type == OCTET_STRING) || (this.type == BIT_STRING))
            {
                if (this.mOctetValue != null) { return this.OctetToHexString(separator); }
            }

            // The number is written as lowercase hex without padding, for example 255 gives "ff",
            // while octets give uppercase.
            if ((this.type == INTEGER) || (this.type == SEQUENCE) || (this.type == COUNTER32) || (this.type == GAUGE32) || (this.type == TIMETICKS))
            {
                return Convert.ToString(this.mLongValue, 16);
            }

            if ((this.type == OPAQUE) || (this.type == OBJECTID))
            {
                // For OID, OPAQUE and IP address types this always returns null.
                if (this.mOidValue != null) { return null; }
            }
            if (this.type == IPADDRESS)
            {
                return null;
            }

            return null;
        }

        private String OidToString()
        {
            if (this.mOidValue == null) { return null; }
            StringBuilder buf = new StringBuilder();
            int len = this.mOidValue.Length;
            for (int i = 0; i < len; i++)
            {
                if (i != 0) { buf.Append('.'); }
                buf.Append(mOidValue[i]);
            }
            return buf.ToString();
        }

        private string OctetToHexString(char separator)
        {
            if (this.mOctetValue == null) { return null; }
            StringBuilder buf = new StringBuilder();
            int len = this.mOctetValue.Length;
            for (int i = 0; i < len; i++)
            {
                // A '\0' separator means no separator. For example, bytes {0x0A,0xFF} with ':'
                // give "0A:FF".
                if ((separator != '\0') && (i > 0)) buf.Append(separator);
                // The leading '0' keeps every byte at two digits, since Convert.ToString(b, 16)
                // drops it below 16.
                if ((this.mOctetValue[i] & (byte)0xff) < 16) { buf.Append('0'); }
                buf.Append(Convert.ToString(this.mOctetValue[i] & (byte)0xff, 16));
            }
            return buf.ToString().ToUpper();
        }
        public override int GetHashCode()
        {
            // The type is part of the hash, so the same payload under different types usually
            // hashes differently, matching Equals, which compares types first.
            int hashCode = this.type * 31;

            switch (this.type)
            {
                case BIT_STRING:
                case OCTET_STRING:
                case OPAQUE:
                    hashCode += HashCode(this.mOctetValue);
                    break;
                case IPADDRESS:
                    // The OCTET, OBJECTID and numeric branches read the raw fields, which Equals
                    // also compares, so equal values hash the same.
                    hashCode += (this.mIpAddress != null) ? this.mIpAddress.GetHashCode() : 0;
                    break;
                case OBJECTID:
                    hashCode += HashCode(this.mOidValue);
                    break;
                case INTEGER:
                case SEQUENCE:
                case COUNTER32:
                case GAUGE32:
                case TIMETICKS:
                    // Only the low 32 bits are used, so longs that differ only in the high bits
                    // collide.
                    hashCode += (int)this.mLongValue;
                    break;
                case NULL:
                    break;
                default:
                    break;
            }
            return hashCode;
        }

        private static int HashCode(byte[] b)
        {
            if (b == null) { return 0; }
            int len = b.Length;
            int hc = 0;
            for (int i = 0; i < len; i++)
            {
                // Each byte times 31 is XORed with its distance from the end, so order matters.
                // For {1,2} this is (31^1)+(62^0)=30+62=92.
                hc += (((((int)b[i] & 0xff) * 31)) ^ (len - 1 - i));
            }
            return hc;
        }

        private static int HashCode(int[] b)
        {
            if (b == null) { return 0; }

            int len = b.Length;
            int hc = 0;
            for (int i = 0; i < len; i++)
            {
                hc += ((((int)b[i] * 31)) ^ (len - 1 - i));
            }
            return hc;
        }
        public override bool Equals(Object obj)
        {
            // Also false for null.
            if (!(obj is SnmpValue)) { return false; }

            SnmpValue smiValue = (SnmpValue)obj;
            bool retVal = false;

            // Values of different types are never equal, even with the same payload.
            if (this.type == smiValue.Type)
            {
                switch (this.type)
                {
                    // Two NULL values compare unequal, because retVal stays false. This also
                    // happens for type codes not listed, so such a value is not even equal to
                    // itself.
                    case NULL:
                        break;
                    case BIT_STRING:
                    case OCTET_STRING:
                    case OPAQUE:
                        // The arrays are compared element by element, so equal contents are equal
                        // even when they are different arrays.
                        retVal = this.Equals(this.Octet, smiValue.Octet);
                        break;
                    case IPADDRESS:
                        // This calls the static object.Equals, so two null addresses count as
                        // equal and otherwise IPAddress.Equals decides.
                        retVal = (Equals(this.mIpAddress, smiValue.InetAddress));
                        break;
                    case OBJECTID:
                        retVal = (this.Equals(this.Oid, smiValue.Oid));
                        break;
                    case INTEGER:
                    case SEQUENCE:
                    case COUNTER32:
                    case GAUGE32:
                    case TIMETICKS:
                        retVal = ((this.Num == smiValue.Num));
                        break;
                    default:
                        break;
                }
            }
            return retVal;
        }
        /// <summary>
        /// Two nulls are equal and one null is not. Elements are boxed and compared with Equals,
        /// which works for byte and int arrays.
        /// </summary>
        private bool Equals(System.Array array1, System.Array array2)
        {          
            bool retVal = false;

            if ((array1 == null) && (array2 == null)) { retVal = true; }
            else
            {
                if ((array1 != null) && (array2 != null))
                {
                    if (array1.Length == array2.Length)
                    {
                        int len = array1.Length;
                        retVal = true;
                        for (int i = 0; i < len; i++)
                        {
                            if (!array1.GetValue(i).Equals(array2.GetValue(i)))
                            {
                                retVal = false;
                                break;
                            }
                        }
                    }
                }
            }
            return retVal;
        }
        /// <summary>
        /// BitString data type
        /// </summary>
        public const int BIT_STRING = 3;
        /// <summary>
        /// Opaque data type
        /// </summary>
        public const int OPAQUE = 0x44; //68
        /// <summary>
        /// NsapAddress data type
        /// </summary>
        public const int NSAPADDRESS = 0x45; //69
        /// <summary>
        /// Big counter data type
        /// </summary>
        public const int COUNTER64 = 0x46; //70
        /// <summary>
        /// UnsignedInteger data type
        /// </summary>
        public const int UINTEGER32 = 0x47; //71
    }
}
