/*
 * Maps authentication-settings rows and domain-name rows from a data reader into domain objects.
 * One private row reader builds a DeviceAuthenticationSettings with its nested
 * NetworkUserProperties. The internal methods hand either that reader or the domain-name reader to
 * DbEntityConverter for list reads or first-row reads.
 */
using System.Collections.Generic;
using System.Data;
using OBROVIK.DataAccess.DbController.Extensions;
using OBROVIK.Utility.DomainModel.DeviceUsersManagement.Authentication;
using OBROVIK.Utility.DomainModel.DeviceUsersManagement.Enum;

namespace OBROVIK.DataAccess.Data.DeviceUserManagement.Converter
{
    public sealed class DeviceAuthenticationSettingsConverter
    {
        /// <summary>
        /// Most columns go through the nullable reader extensions, so a database null becomes a
        /// null property. The ldap_server_name, name_1, name_2 and email_address columns are read
        /// with plain GetString instead. PortNumberAvailable is set to true for every row, whatever
        /// the data holds.
        /// </summary>
        private static DeviceAuthenticationSettings ReadSingleAuthenticationSettingsRow(IDataReader reader)
        {
            var deviceAuthenticationSettings = new DeviceAuthenticationSettings
            {
                AuthenticationType = reader.GetEnumNullable<DeviceAuthenticationType>("authentication_type"),
                DomainName = reader.GetStringNullable("domain_name"),
                ServerType = reader.GetEnumNullable<DeviceAuthenticationServerType>("authentication_server_type"),
                ServerName = reader.GetStringNullable("server_name"),
                PortNumber = reader.GetIntNullable("port_number"),
                PortNumberAvailable = true,
                PermitUnknownJob = reader.GetBooleanNullable("permit_unknown_job"),
                LocalAuthorization = reader.GetBooleanNullable("local_authorization"),
                GroupAuthorization = reader.GetBooleanNullable("enable_group_authorization"),
                SimpleLogin = reader.GetBooleanNullable("simple_login"),
                KeyboardLogin = reader.GetBooleanNullable("keyboard_login"),
                PasswordLoginType = reader.GetEnumNullable<PasswordLoginType>("password_login"),
                DefaultDomainNameIndex = reader.GetIntNullable("default_domain_name_index")
                ,
                NetworkUserProperties =  new NetworkUserProperties()
                {
                    ObtainNetworkUserProperty = reader.GetBooleanNullable("get_network_user_prop"),
                    LDAPServerName = reader.GetString(reader.GetOrdinal("ldap_server_name")),
                    LDAPPortNumber = reader.GetIntNullable("ldap_port_number"),
                    SearchTimeout = reader.GetIntNullable("search_timeout"),
                    LDAPEcryption = reader.GetEnumNullable<LDAPEncryption>("ldap_ecryption"),
                    LdapAuthenticationType = reader.GetEnumNullable<LDAPAuthenticationType>("ldap_authentication_type"),
                    Name1 = reader.GetString(reader.GetOrdinal("name_1")),
                    Name2 = reader.GetString(reader.GetOrdinal("name_2")),
                    EmailAddress = reader.GetString(reader.GetOrdinal("email_address")),
                }
            };

            // This value is derived after the initializer rather than read from a column. It is
            // true when KeyboardLogin has a value or PasswordLogin is non-null, and false only
            // when both are null.
            deviceAuthenticationSettings.IsICCardActivated = 
                deviceAuthenticationSettings.KeyboardLogin != null || deviceAuthenticationSettings.PasswordLogin != null;
            return deviceAuthenticationSettings;
        }

        /// <summary>
        /// Domain rows carry just a name column, and each row becomes one string.
        /// </summary>
        private static string ReadSingleDomainRow(IDataReader reader)
        {
            return reader.GetString(reader.GetOrdinal("name"));
        }

        /// <summary>
        /// Reads all remaining rows; an empty reader gives an empty list.
        /// </summary>
        internal static List<DeviceAuthenticationSettings>
            GetMultipleAuthenticationSettings(IDataReader dataReader)
        {
            return DbEntityConverter.ModelsFrom(dataReader, ReadSingleAuthenticationSettingsRow);
        }

        /// <summary>
        /// Returns null when the reader has no rows, and ignores any rows after the first.
        /// </summary>
        internal static DeviceAuthenticationSettings GetSingleAuthenticationSetting(IDataReader dataReader)
        {
            return DbEntityConverter.ModelFrom(dataReader, ReadSingleAuthenticationSettingsRow);
        }

        /// <summary>
        /// Yields one string per remaining row, in reader order, or an empty list.
        /// </summary>
        internal static List<string> GetMultipleDomains(IDataReader dataReader)
        {
            return DbEntityConverter.ModelsFrom(dataReader, ReadSingleDomainRow);
        }
    }
}
