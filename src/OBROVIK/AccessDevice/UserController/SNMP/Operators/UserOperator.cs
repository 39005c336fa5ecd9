/*
 * Base for the operators on the device user and account tables. It holds the MIB names, which are
 * looked up in mibDictionary to get OIDs, and adds a column walk and two throwing set helpers on
 * top of BaseOperator's get and set messages. Subclasses call WalkColumn to find rows and SetField
 * to write them. Both report device problems as UserOperatorException carrying an
 * OperationStatusInfo.
 */
using System;
using System.Collections.Generic;
using System.Text;
using OBROVIK.AccessDevice.DeviceController.Core.Adaptors.Snmp;
using OBROVIK.AccessDevice.HyPASController.Operators;
using OBROVIK.AccessDevice.UserController.Exceptions;
using OBROVIK.Utility.DomainModel.TaskManager.Enum;
using OperationStatus = OBROVIK.AccessDevice.DeviceController.Core.Adaptors.Snmp.OperationStatus;

namespace OBROVIK.AccessDevice.UserController.SNMP.Operators
{
    /// <summary>
    /// Base of the operators on the device user table: the SNMP target and the MIB names of
    /// Conf/SnmpOid.xml, with the get and set helpers of the HyPAS operators.
    /// </summary>
    public class UserOperator : BaseOperator
    {
        /// <summary>
        /// These constants are keys into mibDictionary, not OIDs; WalkColumn throws
        /// KeyNotFoundException when a key is missing from the dictionary.
        /// </summary>
        protected const string USER_LIST_MAX_COUNT = "kmUserListMaxCount";
        protected const string USER_LIST_COUNT = "kmUserListCount";
        protected const string USER_STATUS = "kmUserListStatus";
        protected const string USER_LOGIN = "kmUserListLoginName";
        protected const string USER_NAME = "kmUserListName";
        protected const string USER_PASSWORD = "kmUserListPassword";
        protected const string USER_EMAIL = "kmUserListMail";
        protected const string USER_AUTHORITY = "kmUserListAuthority";
        protected const string USER_ACCOUNT_CODE = "kmUserListAccountCode";
        protected const string USER_NAME_KANA = "kmUserListNameKana";
        protected const string ACCOUNTING_SECURITY_LOCK = "kmAccountingSecurityLock";
        protected const string ACCOUNT_CODE = "kmAccountCode";
        protected const string ACCOUNT_NAME = "kmAccountName";
        /// <summary>
        /// ASN.1 tag for INTEGER, used to tell numeric values from octet strings.
        /// </summary>
        private const int SNMP_TYPE_INTEGER = 2;

        protected UserOperator(IDictionary<string, string> mibDictionary) : base(mibDictionary)
        {
        }

        /// <summary>
        /// Walks one table column with get-next requests and returns each row index with its
        /// value as text, in the device's order.
        /// </summary>
        protected List<KeyValuePair<int, string>> WalkColumn(string key)
        {
            List<KeyValuePair<int, string>> rows = new List<KeyValuePair<int, string>>();
            // Leading dots are trimmed from the column and from each returned OID, so the prefix
            // test works whichever form the dictionary or the device uses.
            string column = mibDictionary[key].TrimStart('.');
            string current = column;
            while (true)
            {
                SnmpData data = GetSnmpAdaptor().SendGetNext((SnmpTarget)target, current);
                // A connection problem aborts the walk with an exception; any other SNMP error
                // just ends it with the rows gathered so far.
                if (data.OpStatus == OperationStatus.ConnectionProblem)
                {
                    throw new UserOperatorException(OperationStatusInfo.DeviceCommunicationError);
                }
                string next = data.GetOid(0);
                SnmpValue value = data.ToValue(0);
                if (data.ErrorStatus != 0 || next == null || value == null)
                {
                    break;
                }
                next = next.TrimStart('.');
                // The walk stops when get-next leaves the column, meaning the next OID no longer
                // starts with column + ".", or when it returns the same OID again; without the
                // second test such a reply would loop forever.
                if (!next.StartsWith(column + ".", StringComparison.Ordinal) || next.Equals(current))
                {
                    break;
                }
                // The row is the first sub-identifier after the column; e.g. column "1.2.3" and
                // next "1.2.3.7.1" give row 7. int.Parse throws on a non-numeric part.
                int row = int.Parse(next.Substring(column.Length + 1).Split('.')[0]);
                // Integers become their decimal text. Other types are decoded as UTF-8 from the
                // octet bytes, and a null octet array gives "".
                string text = value.Type == SNMP_TYPE_INTEGER ? value.Num.ToString() : Encoding.UTF8.GetString(value.Octet ?? new byte[0]);
                // A value that is a single NUL character is stored as an empty string.
                rows.Add(new KeyValuePair<int, string>(row, text.Equals("\0") ? string.Empty : text));
                current = next;
            }
            return rows;
        }

        /// <summary>
        /// Sets one column of a row and reports a refused set as the given error.
        /// </summary>
        protected void SetField(string key, string value, int index, OperationStatusInfo error)
        {
            // A null value is sent as an empty string. A false from SendSetMessage becomes an
            // exception carrying the caller's status, so callers never see a silent failure.
            if (!SendSetMessage(key, value ?? string.Empty, index))
            {
                throw new UserOperatorException(error);
            }
        }

        /// <summary>
        /// Integer overload, used for row-status writes such as create-and-go and destroy.
        /// </summary>
        protected void SetField(string key, int value, int index, OperationStatusInfo error)
        {
            if (!SendSetMessage(key, value, index))
            {
                throw new UserOperatorException(error);
            }
        }
    }
}
