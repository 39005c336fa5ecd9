/*
 * Turns IDataReader rows into address book domain objects. Most Get methods read every remaining
 * row, look up each column by name on every row, and return a list, which is empty when there are
 * no rows. Group member ids are stored as comma-separated text, and the private ToArray helper
 * splits them back into int arrays. Contacts come in two shapes: the full PersonalAddressValue
 * without passwords, and the lighter DeviceContacts summary. Passwords are read separately into a
 * dictionary keyed by contact id, and GetId reads a single value from the first row.
 */
using System;
using System.Data;
using System.Collections.Generic;
using System.Linq;
using OBROVIK.Utility.DomainModel.AddressBook;
using OBROVIK.Utility.DomainModel.AddressBook.Enums;
using OBROVIK.DataAccess.DbController.Extensions;
using static OBROVIK.Utility.DomainModel.AddressBook.PersonalAddressValue;

namespace OBROVIK.DataAccess.Data.AddressBook.Converters
{
    public static class AddressBookConverter
    {
        /// <summary>
        /// Builds one full PersonalAddressValue per row, without the smb, ftp and fax password
        /// columns; GetContactPasswords reads those separately, keyed by the same contact_id.
        /// </summary>
        public static IEnumerable<PersonalAddressValue> GetContacts(IDataReader dataReader)
        {
            var list = new List<PersonalAddressValue>();
            while (dataReader.Read())
            {
                PersonalAddressValue obj = new PersonalAddressValue();
                obj.Id = dataReader.GetInt32(dataReader.GetOrdinal("contact_id"));
                obj.DisplayName = dataReader.GetString(dataReader.GetOrdinal("display_name"));
                obj.SendKeisyou = dataReader.GetInt32(dataReader.GetOrdinal("send_keisyou"));
                obj.DisplayNameKana = dataReader.GetString(dataReader.GetOrdinal("display_name_kana"));
                obj.MailAddress = dataReader.GetString(dataReader.GetOrdinal("mail_address"));
                obj.SendCorpName = dataReader.GetString(dataReader.GetOrdinal("send_corp_name"));
                obj.SendPostName = dataReader.GetString(dataReader.GetOrdinal("send_post_name"));
                obj.SendAddrName = dataReader.GetString(dataReader.GetOrdinal("send_addr_name"));
                obj.SmbHostName = dataReader.GetString(dataReader.GetOrdinal("smb_host_name"));
                obj.SmbPort = dataReader.GetInt32(dataReader.GetOrdinal("smb_port"));
                obj.SmbPath = dataReader.GetString(dataReader.GetOrdinal("smb_path"));
                obj.SmbLoginName = dataReader.GetString(dataReader.GetOrdinal("smb_login_name"));
                obj.FtpPath = dataReader.GetString(dataReader.GetOrdinal("ftp_path"));
                obj.FtpHostName = dataReader.GetString(dataReader.GetOrdinal("ftp_host_name"));
                obj.FtpLoginName = dataReader.GetString(dataReader.GetOrdinal("ftp_login_name"));
                obj.FtpPort = dataReader.GetInt32(dataReader.GetOrdinal("ftp_port"));
                obj.FaxNumber = dataReader.GetString(dataReader.GetOrdinal("fax_number"));
                obj.FaxSubaddress = dataReader.GetString(dataReader.GetOrdinal("fax_subaddress"));
                // Enum columns go through the GetEnum extension, which is given the column name
                // instead of an ordinal.
                obj.FaxCommSpeed = dataReader.GetEnum<FaxStartSpeed>("fax_comm_speed");
                obj.FaxECM = dataReader.GetEnum<FaxOnOff>("fax_ecm");
                obj.FaxEncryptKeyNumber = dataReader.GetInt32(dataReader.GetOrdinal("fax_encrypt_key_number"));
                obj.FaxEncryption = dataReader.GetEnum<FaxOnOff>("fax_encryption");
                obj.FaxEncryptBoxEnabled = dataReader.GetEnum<FaxOnOff>("fax_encrypt_box_enabled");
                obj.FaxEncryptBoxID = dataReader.GetString(dataReader.GetOrdinal("fax_encrypt_box_id"));
                obj.InetFAXAddr = dataReader.GetString(dataReader.GetOrdinal("inet_fax_address"));
                obj.InetFAXMode = dataReader.GetEnum<IFaxMode>("inet_fax_mode");
                obj.InetFAXResolution = dataReader.GetInt32(dataReader.GetOrdinal("inet_fax_resolution"));
                obj.InetFAXFileType = dataReader.GetEnum<IFaxFileFormat>("inet_fax_file_type");
                obj.IFaxSendModeType = dataReader.GetEnum<SENDINGMODETYPE>("inet_fax_send_mode_type");
                obj.InetFAXDataSize = dataReader.GetInt32(dataReader.GetOrdinal("inet_fax_data_size"));
                list.Add(obj);
            }

            return list;
        }

        /// <summary>
        /// Builds one GroupAddressValue per row, expanding each of the five comma-separated
        /// member-id columns into an int array.
        /// </summary>
        public static IEnumerable<GroupAddressValue> GetGroups(IDataReader dataReader)
        {
            var list = new List<GroupAddressValue>();
            while (dataReader.Read())
            {
                GroupAddressValue obj = new GroupAddressValue();
                obj.Id = dataReader.GetInt32(dataReader.GetOrdinal("group_id"));
                obj.DisplayName = dataReader.GetString(dataReader.GetOrdinal("display_name"));
                obj.DisplayNameKana = dataReader.GetString(dataReader.GetOrdinal("display_name_kana"));
                // Because ToArray is an extension declared in this class, it takes precedence over
                // LINQ's character-array ToArray on string, so the result is the parsed int[] and
                // not a char[].
                obj.IdFTP = dataReader.GetString(dataReader.GetOrdinal("id_ftp")).ToArray();
                obj.IdSMB = dataReader.GetString(dataReader.GetOrdinal("id_smb")).ToArray();
                obj.IdFAX = dataReader.GetString(dataReader.GetOrdinal("id_fax")).ToArray();
                obj.IdMail = dataReader.GetString(dataReader.GetOrdinal("id_mail")).ToArray();
                obj.IdIFax = dataReader.GetString(dataReader.GetOrdinal("id_ifax")).ToArray();

                list.Add(obj);
            }

            return list;
        }

        /// <summary>
        /// Reads one-touch key rows into OneTouchKeyValue objects, pairing each key id and label
        /// with the address id and address type it points to.
        /// </summary>
        public static IEnumerable<OneTouchKeyValue> GetOneTouchKeyValues(IDataReader dataReader)
        {
            var list = new List<OneTouchKeyValue>();
            while (dataReader.Read())
            {
                OneTouchKeyValue oneTouchKeyValue = new OneTouchKeyValue
                {
                    Id = dataReader.GetInt32(dataReader.GetOrdinal("key_id")),
                    DisplayName = dataReader.GetString(dataReader.GetOrdinal("display_name")),
                    AddressId = dataReader.GetInt32(dataReader.GetOrdinal("address_id")),
                    AddressType = dataReader.GetEnum<OneTouchAddressType>("address_type")
                };
                list.Add(oneTouchKeyValue);
            }

            return list;
        }

        /// <summary>
        /// Collects the number column of every row in reader order; an empty result set gives an
        /// empty list.
        /// </summary>
        public static IEnumerable<int> GetFaxEncryptionKeyValues(IDataReader dataReader)
        {
            List<int> result = new List<int>();
            while (dataReader.Read())
            {
                result.Add(dataReader.GetInt32(dataReader.GetOrdinal("number")));
            }

            return result;
        }

        /// <summary>
        /// Builds the summary DeviceContacts form, carrying the device id so rows from several
        /// devices can share one list; only the seven columns that ContactPropertyToDbNameConverter
        /// maps are read, plus device_id.
        /// </summary>
        public static IEnumerable<DeviceContacts> GetAllContacts(IDataReader dataReader)
        {
            var list = new List<DeviceContacts>();
            while (dataReader.Read())
            {
                DeviceContacts obj = new DeviceContacts();
                obj.deviceId = dataReader.GetString(dataReader.GetOrdinal("device_id"));
                obj.Number = dataReader.GetInt32(dataReader.GetOrdinal("contact_id"));
                obj.Name = dataReader.GetString(dataReader.GetOrdinal("display_name"));
                obj.Email = dataReader.GetString(dataReader.GetOrdinal("mail_address"));
                obj.Smb = dataReader.GetString(dataReader.GetOrdinal("smb_host_name"));
                obj.Ftp = dataReader.GetString(dataReader.GetOrdinal("ftp_host_name"));
                obj.FaxNumber = dataReader.GetString(dataReader.GetOrdinal("fax_number"));
                obj.InternetFaxAddress = dataReader.GetString(dataReader.GetOrdinal("inet_fax_address"));
                list.Add(obj);
            }

            return list;
        }

        public static IEnumerable<DeviceGroups> GetAllGroups(IDataReader dataReader)
        {
            var list = new List<DeviceGroups>();
            while (dataReader.Read())
            {
                // MemberCount adds the lengths of the five parsed id lists, so an id that appears
                // in two lists counts twice. Example: id_ftp "1,2", id_smb "", id_fax "5", id_mail
                // "1" and id_ifax "" give 2+0+1+1+0 = 4.
                DeviceGroups obj = new DeviceGroups()
                {
                    DeviceId = dataReader.GetString(dataReader.GetOrdinal("device_id")),
                    Name = dataReader.GetString(dataReader.GetOrdinal("display_name")),
                    Subname = dataReader.GetString(dataReader.GetOrdinal("display_name_kana")),
                    Number = dataReader.GetInt32(dataReader.GetOrdinal("group_id")),
                    MemberCount = dataReader.GetString(dataReader.GetOrdinal("id_ftp")).ToArray().Length + dataReader.GetString(dataReader.GetOrdinal("id_smb")).ToArray().Length +
                    dataReader.GetString(dataReader.GetOrdinal("id_fax")).ToArray().Length + dataReader.GetString(dataReader.GetOrdinal("id_mail")).ToArray().Length + dataReader.GetString(dataReader.GetOrdinal("id_ifax")).ToArray().Length
                };
                list.Add(obj);
            }

            return list;
        }

        /// <summary>
        /// Reads only the first row's id column; the query must return at least one row, and any
        /// further rows are left unread.
        /// </summary>
        public static int GetId(IDataReader dataReader)
        {
            // The bool from Read is not checked, so a result with no rows reaches GetInt32 without
            // a current row.
            dataReader.Read();
            return dataReader.GetInt32(dataReader.GetOrdinal("id"));
        }

        /// <summary>
        /// Parses text in the form produced by AddressBookDbParamsHelper.ArrayToString. Empty
        /// segments are skipped, so "" gives an empty array and "3,,7" gives [3, 7].
        /// </summary>
        private static int[] ToArray(this string value)
        {
            // int.Parse accepts surrounding whitespace, so "3, 7" also parses. A non-numeric
            // segment throws FormatException, and a value outside the int range throws
            // OverflowException.
            return (from r in value.Split(',')
                    where (r != string.Empty)
                    select int.Parse(r)).ToArray();
        }

        /// <summary>
        /// Maps each contact_id to its three password columns, read as stored with no conversion.
        /// </summary>
        public static Dictionary<int, ContactPasswords> GetContactPasswords(IDataReader dataReader)
        {
            Dictionary<int, ContactPasswords> result = new Dictionary<int, ContactPasswords>();
            while (dataReader.Read())
            {
                ContactPasswords passwords = new ContactPasswords
                {
                    FaxPassword = dataReader.GetString(dataReader.GetOrdinal("fax_password")),
                    FtpLoginPasswd = dataReader.GetString(dataReader.GetOrdinal("ftp_login_passwd")),
                    SmbLoginPasswd = dataReader.GetString(dataReader.GetOrdinal("smb_login_passwd"))
                };
                int contactId = dataReader.GetInt32(dataReader.GetOrdinal("contact_id"));
                // Dictionary.Add throws ArgumentException on a repeated key, so the query must
                // return at most one row per contact_id.
                result.Add(contactId, passwords);
            }

            return result;
        }
    }
}
