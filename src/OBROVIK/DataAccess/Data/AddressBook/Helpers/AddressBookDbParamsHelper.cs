/*
 * Builds the named parameter arrays for address book queries, for one device at a time. Contacts
 * and groups get a numeric suffix on every parameter name, so several rows can be written in one
 * statement; the SQL text must use the same names and numbering. Group member id arrays are joined
 * into comma-separated blob parameters, which AddressBookConverter parses back. Password lookups
 * for a list of contact ids rely on the base class's list expansion, which also rewrites the query
 * text, with a separate variant for Firebird.
 */
using OBROVIK.DataAccess.DbController.Common;
using OBROVIK.DataAccess.DbController.Controller;
using OBROVIK.DataAccess.DbController.Models;
using OBROVIK.Utility.Common.Security;
using OBROVIK.Utility.Common.Security.Abstract;
using OBROVIK.Utility.DomainModel.AddressBook;
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace OBROVIK.DataAccess.Data.AddressBook.Helpers
{
    internal class AddressBookDbParamsHelper : BaseDbParamsHelper
    {
        private static IEncryption encryptor = EncryptWithRijndaelAlgorithm.Instance;

        /// <summary>
        /// Produces "deviceId" followed by four parameters per key with a zero-based suffix.
        /// Example: three keys give keyId0..keyId2, displayName0..2, addressId0..2 and
        /// addressType0..2, for 13 parameters in all.
        /// </summary>
        internal static IDbDataParameter[] SaveOneTouchKeysParams(IDbController dbController, string deviceId, IEnumerable<OneTouchKeyValue> oneTouchKeyValues)
        {
            List<IDbDataParameter> parameters = new List<IDbDataParameter> { dbController.CreateParameter("deviceId", deviceId) };

            // Copying the keys into an array once allows indexing, and the source sequence is
            // enumerated only a single time.
            OneTouchKeyValue[] keyValues = oneTouchKeyValues.ToArray();
            for (int i = 0; i < keyValues.Length; i++)
            {
                parameters.Add(dbController.CreateParameter(string.Format("keyId{0}", i), keyValues[i].Id));
                parameters.Add(dbController.CreateParameter(string.Format("displayName{0}", i), keyValues[i].DisplayName));
                parameters.Add(dbController.CreateParameter(string.Format("addressId{0}", i), keyValues[i].AddressId));
                parameters.Add(dbController.CreateParameter(string.Format("addressType{0}", i), keyValues[i].AddressType));
            }

            return parameters.ToArray();
        }

        /// <summary>
        /// Names the parameter "deviceId", while AddContactsParameters, AddGroupsParameters and the
        /// contact password helpers use "device_id"; the query text decides which name is required.
        /// </summary>
        internal static IDbDataParameter[] DeviceParam(IDbController dbController, string deviceId)
        {
            return new IDbDataParameter[] { dbController.CreateParameter("deviceId", deviceId) };
        }

        /// <summary>
        /// Suffixes here start at 1, unlike the zero-based one-touch keys. Each contact adds 33
        /// parameters, including the three password fields, so two contacts give 1 + 66 = 67
        /// parameters.
        /// </summary>
        internal static IDbDataParameter[] AddContactsParameters(IDbController dbController, string deviceId, List<PersonalAddressValue> contacts)
        {
            List<IDbDataParameter> parameters = new List<IDbDataParameter>() { dbController.CreateParameter("device_id", deviceId) };
            int i = 1;
            foreach (PersonalAddressValue contact in contacts)
            {
                parameters.AddRange(ContactParameters(dbController, (i++).ToString(), contact));
            }

            return parameters.ToArray();
        }

        /// <summary>
        /// Also numbered from 1, with eight parameters per group. Two groups give "device_id" plus
        /// 16 more: group_id1, group_id2, and so on.
        /// </summary>
        internal static IDbDataParameter[] AddGroupsParameters(IDbController dbController, string deviceId, List<GroupAddressValue> groups)
        {
            List<IDbDataParameter> parameters = new List<IDbDataParameter>() { dbController.CreateParameter("device_id", deviceId) };
            int i = 1;
            foreach (GroupAddressValue group in groups)
            {
                parameters.AddRange(GroupParameters(dbController, (i++).ToString(), group));
            }

            return parameters.ToArray();
        }

        internal static IDbDataParameterForList CreateContactPasswordsParams(IDbController dbController, string[] contactIds, string query, string deviceId)
        {
            return CreateListParams(dbController, contactIds, "@contactIds", query, DeviceParam(dbController, deviceId));
        }

        /// <summary>
        /// Converts the ids to strings, lets CreateListParams build the list parameters without
        /// extras, and then appends "device_id" itself.
        /// </summary>
        internal static IEnumerable<IDbDataParameter> ContactPasswordsParams(IDbController dbController, string deviceId, IEnumerable<int> contactIds, ref string query)
        {
            var listParams = CreateListParams(dbController, contactIds.Select(id => id.ToString()).ToArray(), "@contactIds", query, null);
            List<IDbDataParameter> parameters = listParams.ParametersArray.ToList();
            parameters.Add(dbController.CreateParameter("device_id", deviceId));
            // Writes the rewritten SQL back through ref, so the caller runs a query whose
            // placeholders match the returned parameters. Using the old text with these parameters
            // would leave "@contactIds" unexpanded.
            query = listParams.Query;
            return parameters;
        }

        /// <summary>
        /// Same sequence as ContactPasswordsParams, but the list goes through
        /// CreateListParamsFirebird, and the query is likewise replaced through ref.
        /// </summary>
        internal static IEnumerable<IDbDataParameter> ContactPasswordsParamsFirebird(IDbController dbController, string deviceId, IEnumerable<int> contactIds, ref string query)
        {
            // "INTEGER" is passed as the SQL type of the list elements, matching the integer
            // contact ids.
            var listParams = CreateListParamsFirebird(dbController, contactIds.Select(id => id.ToString()).ToArray(), "@contactIds", query, "INTEGER");
            List<IDbDataParameter> result = listParams.ParametersArray.ToList();
            result.Add(dbController.CreateParameter("device_id", deviceId));
            query = listParams.Query;

            return result;
        }

        /// <summary>
        /// The index string is appended directly to each name, so "3" yields group_id3. Member id
        /// arrays become comma-joined text sent as blob parameters.
        /// </summary>
        internal static IEnumerable<IDbDataParameter> GroupParameters(IDbController dbController, string index, GroupAddressValue group)
        {
            return new List<IDbDataParameter>() {
                dbController.CreateParameter("group_id" + index, group.Id),
                dbController.CreateParameter("display_name" + index, group.DisplayName),
                dbController.CreateParameter("display_name_kana" + index, group.DisplayNameKana),
                dbController.CreateBlobParameter("id_ftp" + index, ArrayToString(group.IdFTP)),
                dbController.CreateBlobParameter("id_smb" + index, ArrayToString(group.IdSMB)),
                dbController.CreateBlobParameter("id_fax" + index, ArrayToString(group.IdFAX)),
                dbController.CreateBlobParameter("id_mail" + index, ArrayToString(group.IdMail)),
                dbController.CreateBlobParameter("id_ifax" + index, ArrayToString(group.IdIFax))};
        }

        /// <summary>
        /// Returns 33 parameters in a fixed order, each named after its column plus the index.
        /// Unlike AddressBookConverter.GetContacts, this includes the smb, ftp and fax password
        /// fields.
        /// </summary>
        internal static List<IDbDataParameter> ContactParameters(IDbController dbController, string index, PersonalAddressValue contact)
        {
            return new List<IDbDataParameter>() {
                    dbController.CreateParameter("contact_id" + index, contact.Id),
                    dbController.CreateParameter("display_name" + index, contact.DisplayName),
                    dbController.CreateParameter("send_keisyou" + index, contact.SendKeisyou),
                    dbController.CreateParameter("display_name_kana" + index, contact.DisplayNameKana),
                    dbController.CreateParameter("mail_address" + index, contact.MailAddress),
                    dbController.CreateParameter("send_corp_name" + index, contact.SendCorpName),
                    dbController.CreateParameter("send_post_name" + index, contact.SendPostName),
                    dbController.CreateParameter("send_addr_name" + index, contact.SendAddrName),
                    dbController.CreateParameter("smb_host_name" + index, contact.SmbHostName),
                    dbController.CreateParameter("smb_path" + index, contact.SmbPath),
                    dbController.CreateParameter("smb_login_name" + index, contact.SmbLoginName),
                    dbController.CreateParameter("smb_login_passwd" + index, contact.SmbLoginPasswd),
                    dbController.CreateParameter("smb_port" + index, contact.SmbPort),
                    dbController.CreateParameter("ftp_path" + index, contact.FtpPath),
                    dbController.CreateParameter("ftp_host_name" + index, contact.FtpHostName),
                    dbController.CreateParameter("ftp_login_name" + index, contact.FtpLoginName),
                    dbController.CreateParameter("ftp_login_passwd" + index, contact.FtpLoginPasswd),
                    dbController.CreateParameter("ftp_port" + index, contact.FtpPort),
                    dbController.CreateParameter("fax_number" + index, contact.FaxNumber),
                    dbController.CreateParameter("fax_subaddress" + index, contact.FaxSubaddress),
                    dbController.CreateParameter("fax_password" + index, contact.FaxPassword),
                    dbController.CreateParameter("fax_comm_speed" + index, contact.FaxCommSpeed),
                    dbController.CreateParameter("fax_ecm" + index, contact.FaxECM),
                    dbController.CreateParameter("fax_encrypt_key_number" + index, contact.FaxEncryptKeyNumber),
                    dbController.CreateParameter("fax_encryption" + index, contact.FaxEncryption),
                    dbController.CreateParameter("fax_encrypt_box_enabled" + index, contact.FaxEncryptBoxEnabled),
                    dbController.CreateParameter("fax_encrypt_box_id" + index, contact.FaxEncryptBoxID),
                    dbController.CreateParameter("inet_fax_address" + index, contact.InetFAXAddr),
                    dbController.CreateParameter("inet_fax_mode" + index, contact.InetFAXMode),
                    dbController.CreateParameter("inet_fax_resolution" + index, contact.InetFAXResolution),
                    dbController.CreateParameter("inet_fax_file_type" + index, contact.InetFAXFileType),
                    dbController.CreateParameter("inet_fax_send_mode_type" + index, contact.IFaxSendModeType),
                    dbController.CreateParameter("inet_fax_data_size" + index, contact.InetFAXDataSize)
            };
        }

        /// <summary>
        /// Joins with commas and no trailing separator: [3, 7] gives "3,7" and an empty array gives
        /// "". AddressBookConverter.ToArray reverses this. The array must not be null, since Length
        /// is read on it.
        /// </summary>
        private static string ArrayToString(int[] array)
        {
            string result = string.Empty;
            for (int i = 0; i < array.Length; i++)
            {
                // Putting the comma before every element except the first keeps the text free of a
                // leading or trailing separator.
                if (i > 0)
                {
                    result += ",";
                }

                result += array[i].ToString();
            }

            return result;
        }
    }
}
