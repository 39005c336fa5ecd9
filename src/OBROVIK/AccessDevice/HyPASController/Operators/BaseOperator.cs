using System;
using System.Collections.Generic;
using System.Text;
using OBROVIK.AccessDevice.DeviceController.Core.Adaptors;
using OBROVIK.AccessDevice.DeviceController.Core.Adaptors.Interfaces;
using OBROVIK.AccessDevice.DeviceController.Core.Adaptors.Snmp;
using OBROVIK.AccessDevice.HyPASController.Exceptions;

namespace OBROVIK.AccessDevice.HyPASController.Operators
{
    public class BaseOperator
    {
        protected const string PRINTER_DETECTED_ERROR_STATE = "hrPrinterDetectedErrorState";
        protected const string PRINTER_STATUS = "hrPrinterStatus";
        protected const string DEVICE_STATUS = "hrDeviceStatus";
        protected const string USER_LIST_SECURITY_LOCK = "kmUserListSecurtyLock";
        protected const string OID_APPLICATION_ID = "KmApplicationID";
        protected const string OID_APPLICATION_NAME = "KmApplicationName";
        protected const string OID_APPLICATION_VERSION = "KmApplicationVersion";
        protected const string OID_APPLICATION_STATE = "KmApplicationState";
        private const int SNMP_TYPE_INTEGER = 2;
        private const int SNMP_TYPE_OCTET_STRING = 4;
        private const int SNMP_ERROR_NONE = 0;
        protected Target target;
        protected IDictionary<string, string> mibDictionary;

        protected BaseOperator(IDictionary<string, string> mibDictionary)
        {
            this.mibDictionary = mibDictionary;
        }

        public Target Target
        {
            get { return target; }
            set { target = value; }
        }

        private string GetOid(string key)
        {
            if (key == null || key.Equals(string.Empty))
            {
                throw new ArgumentException("key");
            }
            return mibDictionary[key];
        }

        /// <summary>
        /// Sets the Snmp value of requested variable, provided that variable can only be set with SnmpRequestType.SetRequest
        /// </summary>
        /// <param name="key">Mib key</param>
        /// <param name="message">Message</param>
        /// <returns>True if set was successful</returns>
        protected bool SendSetMessage(string key, byte[] message)
        {
            SnmpValue value = new SnmpValue();
            value.Type = SNMP_TYPE_OCTET_STRING;
            value.SetValue(message);
            string oid = GetOid(key);
            SnmpData setData = GetSnmpAdaptor().SendSet((SnmpTarget)target, oid, value);
            if (setData.OpStatus == OperationStatus.ConnectionProblem)
            {
                throw new HyPASControllerException("exc_timeout");
            }
            return setData.ErrorStatus == SNMP_ERROR_NONE;
        }

        /// <summary>
        /// Sets the Snmp value of requested variable, provided that variable can only be set with SnmpRequestType.SetRequest
        /// </summary>
        /// <param name="minTimeout">Custom mib stack is blocked with longer lasting operations so there has to be a min timeout</param>
        /// <param name="key">Mib key</param>
        /// <param name="message">Message</param>
        /// <returns>True if set was successful</returns>
        protected bool SendSetMessage(int minTimeout, string key, byte[] message)
        {
            SnmpValue value = new SnmpValue();
            value.Type = SNMP_TYPE_OCTET_STRING;
            value.SetValue(message);
            string oid = GetOid(key);
            int prevTimeout = ((SnmpTarget)target).Timeout;
            //set minimal timeout
            ((SnmpTarget)target).Timeout = ((SnmpTarget)target).Timeout < minTimeout ? minTimeout : ((SnmpTarget)target).Timeout;
            try
            {
                SnmpData setData = GetSnmpAdaptor().SendSet((SnmpTarget)target, oid, value);
                if (setData.OpStatus == OperationStatus.ConnectionProblem)
                {
                    throw new HyPASControllerException("exc_timeout");
                }
                return setData.ErrorStatus == SNMP_ERROR_NONE;
            }
            finally
            {
                ((SnmpTarget)target).Timeout = prevTimeout;
            }
        }

        /// <summary>
        /// Sets the Snmp value of requested variable, provided that variable is persistent and can only be set with SnmpRequestType.SetRequest
        /// </summary>
        /// <param name="key">Mib key</param>
        /// <param name="message">Message</param>
        /// <param name="index">Index</param>
        /// <returns>True if set was successful</returns>
        protected bool SendSetMessage(string key, byte[] message, int index)
        {
            SnmpValue value = new SnmpValue();
            value.Type = SNMP_TYPE_OCTET_STRING;
            value.SetValue(message);
            string oid = GetOid(key);
            SnmpData setData = GetSnmpAdaptor().SendSet((SnmpTarget)target, string.Concat(oid, ".", index), value);
            if (setData.OpStatus == OperationStatus.ConnectionProblem)
            {
                throw new HyPASControllerException("exc_timeout");
            }
            return setData.ErrorStatus == SNMP_ERROR_NONE;
        }

        /// <summary>
        /// Sets the Snmp value of requested variable, provided that variable can only be set with SnmpRequestType.SetRequest
        /// </summary>
        /// <param name="key">Mib key</param>
        /// <param name="message">Message</param>
        /// <returns>True if set was successful</returns>
        protected bool SendSetMessage(string key, string message)
        {
            SnmpValue value = new SnmpValue();
            value.Type = SNMP_TYPE_OCTET_STRING;
            value.SetValue(message);
            string oid = GetOid(key);
            SnmpData setData = GetSnmpAdaptor().SendSet((SnmpTarget)target, oid, value);
            if (setData.OpStatus == OperationStatus.ConnectionProblem)
            {
                throw new HyPASControllerException("exc_timeout");
            }
            return setData.ErrorStatus == SNMP_ERROR_NONE;
        }

        /// <summary>
        /// Sets the Snmp value of requested variable, provided that variable is persistent and can only be set with SnmpRequestType.SetRequest
        /// </summary>
        /// <param name="key">Mib key</param>
        /// <param name="message">Message</param>
        /// <param name="index">Index</param>
        /// <returns>True if set was successful</returns>
        protected bool SendSetMessage(string key, string message, int index)
        {
            SnmpValue value = new SnmpValue();
            value.Type = SNMP_TYPE_OCTET_STRING;
            if (string.Empty.Equals(message)) message = "\0"; // The Snmp Value cannot be an empty string.
            value.SetValue(message);
            string oid = GetOid(key);
            SnmpData setData = GetSnmpAdaptor().SendSet((SnmpTarget)target, string.Concat(oid, ".", index), value);
            if (setData.OpStatus == OperationStatus.ConnectionProblem)
            {
                throw new HyPASControllerException("exc_timeout");
            }
            return setData.ErrorStatus == SNMP_ERROR_NONE;
        }

        /// <summary>
        /// Sets the Snmp value of requested variable, provided that variable can only be set with SnmpRequestType.SetRequest
        /// </summary>
        /// <param name="key">Mib key</param>
        /// <param name="message">Message</param>
        /// <returns>True if set was successful</returns>
        protected bool SendSetMessage(string key, int message)
        {
            SnmpValue value = new SnmpValue();
            value.Type = SNMP_TYPE_INTEGER;
            value.SetValue((long)message);
            string oid = GetOid(key);
            SnmpData setData = GetSnmpAdaptor().SendSet((SnmpTarget)target, oid, value);
            if (setData.OpStatus == OperationStatus.ConnectionProblem)
            {
                throw new HyPASControllerException("exc_timeout");
            }
            return setData.ErrorStatus == SNMP_ERROR_NONE;
        }

        /// <summary>
        /// Sets the Snmp value of requested variable, provided that variable is persistent and can only be set with SnmpRequestType.SetRequest
        /// </summary>
        /// <param name="key">Mib key</param>
        /// <param name="message">Message</param>
        /// <param name="index">Index</param>
        /// <returns>True if set was successful</returns>
        protected bool SendSetMessage(string key, int message, int index)
        {
            SnmpValue value = new SnmpValue();
            value.Type = SNMP_TYPE_INTEGER;
            value.SetValue((long)message);
            string oid = GetOid(key);
            SnmpData setData = GetSnmpAdaptor().SendSet((SnmpTarget)target, string.Concat(oid, ".", index), value);
            if (setData.OpStatus == OperationStatus.ConnectionProblem)
            {
                throw new HyPASControllerException("exc_timeout");
            }
            return setData.ErrorStatus == SNMP_ERROR_NONE;
        }

        /// <summary>
        /// Gets the value of the requested SNMP message
        /// </summary>
        /// <param name="key">Mib key</param>
        /// <returns>OID "STRING" value</returns>
        protected string SendGetMessage(string key)
        {
            string msgReturn = string.Empty;
            UTF8Encoding encode = new UTF8Encoding();
            string oid = GetOid(key);
            SnmpData parsedResultSnmpData = GetSnmpAdaptor().SendGet((SnmpTarget)target, oid);
            if (parsedResultSnmpData.OpStatus == OperationStatus.ConnectionProblem)
            {
                throw new HyPASControllerException("exc_timeout");
            }
            if (parsedResultSnmpData.ErrorStatus == SNMP_ERROR_NONE)
            {
                SnmpValue knmSnmpValue = parsedResultSnmpData.ToValue(0);
                if (knmSnmpValue != null)
                {
                    byte[] resultBytes = knmSnmpValue.Octet;
                    if (resultBytes != null)
                    {
                        msgReturn = encode.GetString(resultBytes);
                    }
                }
            }
            return msgReturn;
        }

        /// <summary>
        /// Gets the value of the requested SNMP message
        /// </summary>
        /// <param name="key">Mib key</param>
        /// <param name="index">Index</param>
        /// <returns>OID "STRING" value</returns>
        protected string SendGetMessage(string key, int index)
        {
            string msgReturn = string.Empty;
            UTF8Encoding encode = new UTF8Encoding();
            string oid = string.Concat(GetOid(key), ".", index); ;
            SnmpData parsedResultSnmpData = GetSnmpAdaptor().SendGet((SnmpTarget)target, oid);
            if (parsedResultSnmpData.OpStatus == OperationStatus.ConnectionProblem)
            {
                throw new HyPASControllerException("exc_timeout");
            }
            if (parsedResultSnmpData.ErrorStatus == SNMP_ERROR_NONE)
            {
                SnmpValue knmSnmpValue = parsedResultSnmpData.ToValue(0);
                if (knmSnmpValue != null)
                {
                    byte[] resultBytes = knmSnmpValue.Octet;
                    if (resultBytes != null)
                    {
                        msgReturn = encode.GetString(resultBytes);
                        if (msgReturn.Equals("\0")) msgReturn = string.Empty;
                    }
                }
            }
            return msgReturn;
        }

        /// <summary>
        /// Gets the value of the requested SNMP message, if there are more than 2 keywords
        /// </summary>
        /// <param name="keys">List of the Mib keys</param>
        /// <param name="index">Index</param>
        /// <returns>List of the OID "STRING" value</returns>
        protected string[] SendGetMessage(List<string> keys, int index)
        {
            List<string> snmpOID = new List<string>();

            foreach (string key in keys)
            {
                snmpOID.Add(string.Concat(GetOid(key), ".", index));
            }

            var parsedResultSnmpData = GetSnmpAdaptor().SendGet((SnmpTarget)target, snmpOID.ToArray());
            if (parsedResultSnmpData.OpStatus == OperationStatus.ConnectionProblem)
            {
                throw new HyPASControllerException("exc_timeout");
            }
            List<string> listSnmpValues = new List<string>();

            if (parsedResultSnmpData.ErrorStatus == SNMP_ERROR_NONE)
            {
                UTF8Encoding encode = new UTF8Encoding();
                for (int i = 0; i < keys.Count; i++)
                {
                    SnmpValue knmSnmpValue = parsedResultSnmpData.ToValue(i);
                    if (knmSnmpValue != null)
                    {
                        if (knmSnmpValue.Type == SNMP_TYPE_INTEGER)
                        {
                            listSnmpValues.Add(knmSnmpValue.Num.ToString());
                        }
                        else
                        {
                            byte[] resultBytes = knmSnmpValue.Octet;
                            if (resultBytes != null)
                            {
                                string stringValue = encode.GetString(resultBytes);
                                if (stringValue.Equals("\0")) stringValue = string.Empty;
                                listSnmpValues.Add(stringValue);
                            }
                        }
                    }
                }
            }
            return listSnmpValues.ToArray();
        }

        /// <summary>
        /// Gets the value of the requested SNMP message
        /// </summary>
        /// <param name="key">Mib key</param>
        /// <returns>OID "INTEGER" value</returns>
        protected int SendGetIntMessage(string key)
        {
            int msgReturn = -1;
            string oid = mibDictionary[key];
            SnmpData parsedResultSnmpData = GetSnmpAdaptor().SendGet((SnmpTarget)target, oid);
            if (parsedResultSnmpData.OpStatus == OperationStatus.ConnectionProblem)
            {
                throw new HyPASControllerException("exc_timeout");
            }
            if (parsedResultSnmpData.ErrorStatus == SNMP_ERROR_NONE)
            {
                SnmpValue knmSnmpValue = parsedResultSnmpData.ToValue(0);
                if (knmSnmpValue != null)
                {
                    msgReturn = (int)knmSnmpValue.Num;
                }
            }
            return msgReturn;
        }

        /// <summary>
        /// Gets the value of the requested SNMP message
        /// </summary>
        /// <param name="key">Mib key</param>
        /// <returns>OID "INTEGER" next value</returns>
        protected int SendGetNextIntMessage(string key)
        {
            int msgReturn = -1;
            string oid = mibDictionary[key];
            SnmpData parsedResultSnmpData = GetSnmpAdaptor().SendGetNext((SnmpTarget)target, oid);
            if (parsedResultSnmpData.OpStatus == OperationStatus.ConnectionProblem)
            {
                throw new HyPASControllerException("exc_timeout");
            }
            if (parsedResultSnmpData.ErrorStatus == SNMP_ERROR_NONE)
            {
                SnmpValue knmSnmpValue = parsedResultSnmpData.ToValue(0);
                if (knmSnmpValue != null)
                {
                    msgReturn = (int)knmSnmpValue.Num;
                }
            }
            return msgReturn;
        }

        /// <summary>
        /// Gets the value of the requested SNMP message using the next command
        /// </summary>
        /// <param name="key">Mib key</param>
        /// <returns>OID "INTEGER" next value</returns>
        protected int SendGetNextIntMessageHEX(string key)
        {
            int msgReturn = -1;
            string oid = mibDictionary[key];
            SnmpData parsedResultSnmpData = GetSnmpAdaptor().SendGetNext((SnmpTarget)target, oid);
            if (parsedResultSnmpData.OpStatus == OperationStatus.ConnectionProblem)
            {
                throw new HyPASControllerException("exc_timeout");
            }
            if (parsedResultSnmpData.ErrorStatus == SNMP_ERROR_NONE)
            {
                SnmpValue knmSnmpValue = parsedResultSnmpData.ToValue(0);
                if (knmSnmpValue != null)
                {
                    if (knmSnmpValue.Type == SNMP_TYPE_OCTET_STRING)
                    {
                        byte[] tmp = knmSnmpValue.Octet;
                        if ((tmp.Length) >= 4)
                        {
                            msgReturn = BitConverter.ToInt32(new byte[] { tmp[0], tmp[1], tmp[2], tmp[3] }, 0);
                        }
                        else if ((tmp.Length) >= 2)
                        {
                            msgReturn = BitConverter.ToInt16(new byte[] { tmp[0], tmp[1] }, 0);
                        }
                        else if ((tmp.Length) > 0)
                        {
                            msgReturn = (tmp[0]);
                        }
                    }
                    else
                    {
                        msgReturn = (int)knmSnmpValue.Num;
                    }
                }
            }
            return msgReturn;
        }

        /// <summary>
        /// Gets the value of the requested SNMP message
        /// </summary>
        /// <param name="key">Mib key</param>
        /// <param name="index">Index</param>
        /// <returns>OID "INTEGER" value</returns>
        protected int SendGetIntMessage(string key, int index)
        {
            int msgReturn = -1;
            string oid = string.Concat(mibDictionary[key], ".", index);
            SnmpData parsedResultSnmpData = GetSnmpAdaptor().SendGet((SnmpTarget)target, oid);
            if (parsedResultSnmpData.OpStatus == OperationStatus.ConnectionProblem)
            {
                throw new HyPASControllerException("exc_timeout");
            }
            if (parsedResultSnmpData.ErrorStatus == SNMP_ERROR_NONE)
            {
                SnmpValue knmSnmpValue = parsedResultSnmpData.ToValue(0);
                if (knmSnmpValue != null)
                {
                    msgReturn = (int)knmSnmpValue.Num;
                }
            }
            return msgReturn;
        }

        protected static ISnmpAdaptor GetSnmpAdaptor()
        {
            return AdaptorFactory.Instance.GetSnmpAdaptor();
        }
    }
}
