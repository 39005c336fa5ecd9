using System.Collections.Generic;
using System.Text;
using OBROVIK.AccessDevice.DeviceController.Core.Adaptors;
using OBROVIK.AccessDevice.DeviceController.Core.Adaptors.Interfaces;
using OBROVIK.AccessDevice.DeviceController.Core.Adaptors.Snmp;
using OBROVIK.AccessDevice.NetworkGroupsController.Assets;
using OBROVIK.AccessDevice.NetworkGroupsController.Exceptions;

namespace OBROVIK.AccessDevice.NetworkGroupsController.Operators
{
    /// <summary>
    /// Sends SNMP get and set requests for full OIDs to the target the controller hands in. Reads
    /// that fail give -1 for numbers and an empty string for text.
    /// </summary>
    internal class BaseOperator
    {
        private const int SNMP_ERROR_NONE = 0;

        protected Target target;

        protected BaseOperator(SnmpPACController snmpController)
        {
            SnmpController = snmpController;
        }

        public Target Target
        {
            get { return target; }
            set { target = value; }
        }

        /// <summary>
        /// The PAC controller that owns this operator; null when the operator serves the
        /// authentication settings controller.
        /// </summary>
        protected SnmpPACController SnmpController { get; private set; }

        protected bool SendSetMessage(string oid, int message)
        {
            var value = new SnmpValue(SnmpValue.INTEGER, (long)message);
            return Set(oid, value);
        }

        protected bool SendSetMessage(string oid, string message)
        {
            var value = new SnmpValue(SnmpValue.OCTET_STRING);
            value.SetValue(message ?? string.Empty);
            return Set(oid, value);
        }

        /// <summary>
        /// A table cell cannot take an empty string, so empty text is sent as a single NUL.
        /// </summary>
        protected bool SendSetMessage(string oid, string message, int index)
        {
            return SendSetMessage(string.Concat(oid, ".", index), string.IsNullOrEmpty(message) ? "\0" : message);
        }

        /// <summary>
        /// Sends raw bytes, waiting at least minTimeout for the answer.
        /// </summary>
        protected bool SendSetMessage(int minTimeout, string oid, byte[] message)
        {
            var value = new SnmpValue(SnmpValue.OCTET_STRING, message);
            var snmpTarget = (SnmpTarget)target;
            int prevTimeout = snmpTarget.Timeout;
            snmpTarget.Timeout = prevTimeout < minTimeout ? minTimeout : prevTimeout;
            try
            {
                return Set(oid, value);
            }
            finally
            {
                snmpTarget.Timeout = prevTimeout;
            }
        }

        protected string SendGetMessage(string oid)
        {
            SnmpValue value = Get(new[] { oid }, 0);
            return ToText(value);
        }

        protected string SendGetMessage(string oid, int index)
        {
            return SendGetMessage(string.Concat(oid, ".", index));
        }

        /// <summary>
        /// Reads all OIDs in one request; the answer holds one text per OID in the same order, or
        /// nothing when the request failed.
        /// </summary>
        protected string[] SendGetMessage(List<string> oids)
        {
            SnmpData data = Send(oids.ToArray());
            var values = new List<string>();
            if (data.ErrorStatus == SNMP_ERROR_NONE)
            {
                for (int i = 0; i < oids.Count; i++)
                {
                    SnmpValue value = data.ToValue(i);
                    values.Add(IsNumber(value) ? value.Num.ToString() : ToText(value));
                }
            }
            return values.ToArray();
        }

        protected int SendGetIntMessage(string oid)
        {
            SnmpValue value = Get(new[] { oid }, 0);
            return IsNumber(value) ? (int)value.Num : -1;
        }

        /// <summary>
        /// Reads an unsigned 32-bit value; a signed INTEGER answer keeps its bit pattern.
        /// </summary>
        protected long SendGetUIntMessage(string oid)
        {
            SnmpValue value = Get(new[] { oid }, 0);
            return IsNumber(value) ? unchecked((uint)value.Num) : -1L;
        }

        private bool Set(string oid, SnmpValue value)
        {
            ISnmpAdaptor adaptor = GetSnmpAdaptor();
            SnmpData setData = adaptor.SendSet((SnmpTarget)target, oid, value);
            if (setData.OpStatus == OperationStatus.ConnectionProblem)
            {
                throw new PACControllerException(NetworkGroupErrorCode.TimeoutError);
            }
            return setData.ErrorStatus == SNMP_ERROR_NONE;
        }

        private SnmpValue Get(string[] oids, int index)
        {
            SnmpData data = Send(oids);
            return data.ErrorStatus == SNMP_ERROR_NONE ? data.ToValue(index) : null;
        }

        private SnmpData Send(string[] oids)
        {
            SnmpData data = GetSnmpAdaptor().SendGet((SnmpTarget)target, oids);
            if (data.OpStatus == OperationStatus.ConnectionProblem)
            {
                throw new PACControllerException(NetworkGroupErrorCode.TimeoutError);
            }
            return data;
        }

        private static bool IsNumber(SnmpValue value)
        {
            if (value == null)
            {
                return false;
            }
            switch (value.Type)
            {
                case SnmpValue.INTEGER:
                case SnmpValue.COUNTER32:
                case SnmpValue.GAUGE32:
                case SnmpValue.TIMETICKS:
                case SnmpValue.UINTEGER32:
                    return true;
                default:
                    return false;
            }
        }

        private static string ToText(SnmpValue value)
        {
            if (value == null || value.Type != SnmpValue.OCTET_STRING || value.Octet == null)
            {
                return string.Empty;
            }
            string text = Encoding.UTF8.GetString(value.Octet);
            return text.Equals("\0") ? string.Empty : text;
        }

        private static ISnmpAdaptor GetSnmpAdaptor()
        {
            return AdaptorFactory.Instance.GetSnmpAdaptor();
        }
    }
}
