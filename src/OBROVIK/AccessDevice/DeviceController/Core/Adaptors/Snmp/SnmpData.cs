/*
 * Holds the outcome of one SNMP exchange without the library's types: an OperationStatus, the
 * PDU's error status and index, and parallel lists of OIDs and values in reply order. The adaptor
 * either builds one directly when the exchange failed or calls Create on a reply. Create reads the
 * PDU, sets the status and converts every variable binding through ToSnmpValue.
 */
using System.Collections.Generic;
using System.Linq;
using System.Net.Sockets;
using Lextm.SharpSnmpLib;
using Lextm.SharpSnmpLib.Messaging;

namespace OBROVIK.AccessDevice.DeviceController.Core.Adaptors.Snmp
{
    /// <summary>
    /// The answer to one SNMP request: how the exchange went, the agent's error status and the
    /// returned variable bindings in order.
    /// </summary>
    public class SnmpData
    {
        /// <summary>
        /// The two lists grow only together, through Add, so index i of one always belongs to index
        /// i of the other.
        /// </summary>
        private readonly List<string> _oids = new List<string>();
        private readonly List<SnmpValue> _values = new List<SnmpValue>();

        public SnmpData(OperationStatus opStatus)
        {
            OpStatus = opStatus;
        }

        public OperationStatus OpStatus { get; set; }

        /// <summary>
        /// The PDU error status (0 is noError); the exchange failures of OpStatus leave it at -1.
        /// </summary>
        public int ErrorStatus { get; set; }

        public int ErrorIndex { get; set; }

        public int Length
        {
            get { return _values.Count; }
        }

        /// <summary>
        /// Out-of-range indexes, negative ones included, give null rather than throwing.
        /// </summary>
        public SnmpValue ToValue(int index)
        {
            return index >= 0 && index < _values.Count ? _values[index] : null;
        }

        public string GetOid(int index)
        {
            return index >= 0 && index < _oids.Count ? _oids[index] : null;
        }

        public void Add(string oid, SnmpValue value)
        {
            _oids.Add(oid);
            _values.Add(value);
        }

        /// <summary>
        /// Parses a v1/v2c reply received on a socket.
        /// </summary>
        public static SnmpData Create(UdpReceiveResult result)
        {
            // Only the first message in the buffer is parsed.
            return Create(MessageFactory.ParseMessages(result.Buffer, null).First());
        }

        internal static SnmpData Create(ISnmpMessage response)
        {
            ISnmpPdu pdu = response.Pdu();
            var data = new SnmpData(OperationStatus.Success)
            {
                ErrorStatus = pdu.ErrorStatus.ToInt32(),
                ErrorIndex = pdu.ErrorIndex.ToInt32()
            };

            // A non-zero agent error sets Error, and the check below then leaves that status alone
            // even if bindings carry exception values.
            if (data.ErrorStatus != 0)
            {
                data.OpStatus = OperationStatus.Error;
            }

            foreach (Variable variable in pdu.Variables)
            {
                // Only the first exception value changes the status. For example, a NoSuchObject
                // in the first binding followed by a NoSuchInstance in the second leaves
                // NoSuchObject.
                if (data.OpStatus == OperationStatus.Success)
                {
                    if (variable.Data.TypeCode == SnmpType.NoSuchObject)
                    {
                        data.OpStatus = OperationStatus.NoSuchObject;
                    }
                    else if (variable.Data.TypeCode == SnmpType.NoSuchInstance || variable.Data.TypeCode == SnmpType.EndOfMibView)
                    {
                        // EndOfMibView, which a GetNext returns past the last OID, is also
                        // reported as NoSuchInstance.
                        data.OpStatus = OperationStatus.NoSuchInstance;
                    }
                }

                // Every binding is added, exception values included, so Length always equals the
                // number of bindings in the PDU.
                data.Add(variable.Id.ToString(), ToSnmpValue(variable.Data));
            }

            return data;
        }

        /// <summary>
        /// Maps library types onto SnmpValue type codes. The unsigned kinds keep the library's own
        /// type code number, with the value carried as a long.
        /// </summary>
        private static SnmpValue ToSnmpValue(ISnmpData value)
        {
            switch (value.TypeCode)
            {
                case SnmpType.Integer32:
                    return new SnmpValue(SnmpValue.INTEGER, ((Integer32)value).ToInt32());
                case SnmpType.OctetString:
                    return new SnmpValue(SnmpValue.OCTET_STRING, ((OctetString)value).GetRaw());
                case SnmpType.ObjectIdentifier:
                    return new SnmpValue(SnmpValue.OBJECTID, ((ObjectIdentifier)value).ToNumerical().Select(i => (int)i).ToArray());
                case SnmpType.IPAddress:
                    return new SnmpValue(SnmpValue.IPADDRESS, ((IP)value).GetRaw());
                case SnmpType.Counter32:
                case SnmpType.Gauge32:
                case SnmpType.TimeTicks:
                case SnmpType.Counter64:
                    return new SnmpValue((int)value.TypeCode, (long)((UnsignedValue)value).ToUInt64());
                case SnmpType.Opaque:
                    return new SnmpValue(SnmpValue.OPAQUE, ((RawData)value).GetRaw());
                case SnmpType.Null:
                    return new SnmpValue();
                default:
                    // Other types, such as the NoSuchObject and EndOfMibView markers, keep only
                    // their type code and carry no value.
                    return new SnmpValue((int)value.TypeCode);
            }
        }

        public override string ToString()
        {
            // Example: two bindings give "oid1=v1, oid2=v2", with each value shown through its own
            // ToString.
            return string.Join(", ", _oids.Select((oid, i) => oid + "=" + _values[i]));
        }
    }
}
