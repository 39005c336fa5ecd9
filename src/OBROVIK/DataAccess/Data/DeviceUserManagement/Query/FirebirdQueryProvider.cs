/*
 * Supplies the Firebird SQL for device user management: simple login keys, device users, password
 * policy, account lockout, network groups, authentication settings, the group-authorization
 * setting and authentication domains. Each member overrides a QueryProvider member and returns
 * either SQL written inline or text taken from QueriesFirebird. Callers such as
 * NetworkGroupDataAccess pair these texts with parameters built elsewhere, so every @name here
 * must match a bound parameter name. In Firebird, double-quoted identifiers are matched exactly as
 * written. Inside these verbatim strings "" yields a single quote character, so "device_id"
 * reaches the database quoted.
 */
using System.Collections.Generic;
using OBROVIK.DataAccess.DbController.Abstract;

namespace OBROVIK.DataAccess.Data.DeviceUserManagement.Query
{
    /// <summary>
    /// Some overrides are public and some internal, matching the accessibility each member has on
    /// QueryProvider. The class holds no state, so every property returns fixed text.
    /// </summary>
    internal sealed class FirebirdQueryProvider : QueryProvider, IFirebirdQueryProviderType
    {
        #region SimpleKeys

        /// <summary>
        /// The key's password column is left out here on purpose, so listing keys does not return
        /// secrets. SelectSimpleKeysPasswords fetches the passwords separately.
        /// </summary>
        public override string SelectSimpleKeys => @"
            SELECT ""id""
                  ,""icon_id""
                  ,""name""
                  ,""authentication_mode""
                  ,""login_user_name""
                  ,""login_user_name_id""
                  ,""is_password_login""
                  ,""is_local_default_admin"" FROM ""DeviceSimpleLoginKey"" WHERE ""device_id"" = @deviceId";

        public override string SelectSimpleKeysPasswords => @"
            SELECT ""id""
                  ,""login_password""
            FROM ""DeviceSimpleLoginKey"" WHERE ""device_id"" = @deviceId AND ""id"" in (@ids)";

        /// <summary>
        /// Values are matched to columns by position. Adding a column means editing both lists in
        /// the same order and binding the new parameter.
        /// </summary>
        public override string InsertSimpleKey => @"
                INSERT INTO ""DeviceSimpleLoginKey""
                   (""device_id""
                   ,""id""
                   ,""icon_id""
                   ,""name""
                   ,""authentication_mode""
                   ,""login_user_name""
                   ,""login_password""
                   ,""login_user_name_id""
                   ,""is_password_login""
                   ,""is_local_default_admin"")
                VALUES
                   (@deviceId
                   ,@id
                   ,@icon_id
                   ,@name
                   ,@authentication_mode
                   ,@login_user_name
                   ,@login_password
                   ,@login_user_name_id
                   ,@is_password_login
                   ,@is_local_default_admin)";

        /// <summary>
        /// Removes every simple login key of the device. No per-key delete is defined here.
        /// </summary>
        public override string DeleteSimpleKeys => @"DELETE FROM ""DeviceSimpleLoginKey"" WHERE ""device_id"" = @deviceId";
        #endregion

        #region DeviceUsers
        /// <summary>
        /// These user queries take their text from QueriesFirebird, so their SQL and parameter
        /// names are defined there.
        /// </summary>
        public override string DeleteDeviceUsers => QueriesFirebird.DeleteUsers;

        public override string InsertDeviceUsers => @"
                INSERT INTO ""DeviceUsers""
                   (""device_id""
                   ,""login""
                   ,""name""
                   ,""name_kana""
                   ,""pass""
                   ,""email""
                   ,""allow_admin_access""
                   ,""allow_admin_access_enabled""
                   ,""account_id""
                   ,""language""
                   ,""def_screen""
                   ,""def_address_book""
                   ,""def_screen_for_send_fax""
                   ,""id_card_information""
                   ,""def_screen_favorites_appl""
                   ,""def_application""
                   ,""def_appl_enbaled""
                   ,""restr_print""
                   ,""restr_print_color""
                   ,""restr_copy""
                   ,""restr_copy_color""
                   ,""restr_copy_full_color""
                   ,""restr_fax_tx""
                   ,""restr_send""
                   ,""restr_store_in_box""
                   ,""restr_store_in_memory""
                   ,""restr_duplex""
                   ,""restr_combine""
                   ,""restr_eco_print""
                   ,""is_id_card_activated""
                   ,""is_default_admin""
                   ,""is_default_device_admin"")
                VALUES
                   (@deviceId
                   ,@login
                   ,@name
                   ,@name_kana
                   ,@pass
                   ,@email
                   ,@allow_admin_access
                   ,@allow_admin_access_enabled
                   ,@account_id
                   ,@language
                   ,@def_screen
                   ,@def_address_book
                   ,@def_screen_for_send_fax
                   ,@id_card_information
                   ,@def_screen_favorites_appl
                   ,@def_application
                   ,@def_appl_enbaled
                   ,@restr_print
                   ,@restr_print_color
                   ,@restr_copy
                   ,@restr_copy_color
                   ,@restr_copy_full_color
                   ,@restr_fax_tx
                   ,@restr_send
                   ,@restr_store_in_box
                   ,@restr_store_in_memory
                   ,@restr_duplex
                   ,@restr_combine
                   ,@restr_eco_print
                   ,@is_id_card_activated
                   ,@is_default_admin
                   ,@is_default_device_admin)";

        public override string GetDeviceUsers => QueriesFirebird.GetUsers;

        public override string SelectUserPasswords => QueriesFirebird.SelectUserPasswords;

        public override string GetUsersWithDefaultAdmin => QueriesFirebird.GetUsersWithDefaultAdmin;

        public override string GetDeviceUser => QueriesFirebird.GetUser;

        /// <summary>
        /// Firebird's UPDATE OR INSERT with MATCHING ("device_id") updates the row that has the
        /// same device_id or inserts one if none exists. The table therefore holds at most one
        /// policy row per device through this statement. Saving twice leaves one row carrying the
        /// second set of values.
        /// </summary>
        public override string InsertOrUpdatePasswordPolicy => @"UPDATE OR INSERT INTO ""DeviceUserPasswordSettings""
                   (""device_id""
                   ,""use_password_policy""
                   ,""maximum_password_age""
                   ,""minimum_password_length""
                   ,""no_more_two_identical_chars""
                   ,""one_uppercase""
                   ,""one_lowercase""
                   ,""one_number""
                   ,""one_symbol"")
             VALUES
                   (@deviceId
                   ,@use_password_policy
                   ,@maximum_password_age
                   ,@minimum_password_length
                   ,@no_more_two_identical_chars
                   ,@one_uppercase
                   ,@one_lowercase
                   ,@one_number
                   ,@one_symbol)
            MATCHING (""device_id"")";

        /// <summary>
        /// SELECT * returns every column, including device_id, so columns added to the table later
        /// also appear in the result.
        /// </summary>
        public override string SelectPasswordPolicy => @"SELECT * FROM ""DeviceUserPasswordSettings"" WHERE ""device_id"" = @deviceId";

        /// <summary>
        /// This uses the same device_id upsert as the password policy, giving one lockout row per
        /// device.
        /// </summary>
        public override string InsertOrUpdateAccountLockout => @"
            UPDATE OR INSERT INTO ""DeviceUserLockoutSettings""
                   (""device_id""
                   ,""enable""
                   ,""retries""
                   ,""duration""
                   ,""target"")
             VALUES
                   (@deviceId
                   ,@enable
                   ,@retries
                   ,@duration
                   ,@target)
            MATCHING (""device_id"")";

        public override string SelectAccountLockout => @"SELECT * FROM ""DeviceUserLockoutSettings"" WHERE ""device_id"" = @deviceId";

        /// <summary>
        /// The logins lookup is defined in QueriesFirebird. Its parameter handling is set there.
        /// </summary>
        public override string GetDeviceUsersByLogins => QueriesFirebird.GetDeviceUsersByLogins;
        #endregion

        #region NetworkGroup
        #region Groups
        /// <summary>
        /// Network-group reads and per-group saves use text from QueriesFirebird.
        /// NetworkGroupDataAccess binds the device id for selects and per-group values for
        /// SaveNetworkGroup.
        /// </summary>
        internal override string SelectNetworkGroups => QueriesFirebird.SelectNetworkGroups;

        internal override string SaveNetworkGroup => QueriesFirebird.SaveNetworkGroup;

        /// <summary>
        /// The statement text depends on the given ids, so it is rebuilt on every call rather than
        /// cached like the property texts.
        /// </summary>
        internal override string DeleteNetworkGroups(IEnumerable<uint> groupIds) => QueriesFirebird.DeleteNetworkGroups(groupIds);

        /// <summary>
        /// Like DeleteNetworkGroups, the text is generated from the id list.
        /// </summary>
        internal override string DeleteAllNetworkGroupsExceptGroupIds(IEnumerable<uint> groupIds) => QueriesFirebird.DeleteAllNetworkGroupsExceptGroupIds(groupIds);

        internal override string DeleteAllNetworkGroups => @"DELETE FROM ""DeviceNetworkGroup""
            WHERE ""device_id"" = @deviceId";
        #endregion

        #region AuthenticationSettings
        /// <summary>
        /// The LEFT JOIN keeps the authentication row even when the device has no
        /// DeviceNetworkGroupSetting row. In that case enable_group_authorization comes back NULL.
        /// Without a DeviceAuthenticationSetting row the query returns nothing, and
        /// NetworkGroupDataAccess then skips loading domains.
        /// </summary>
        internal override string SelectAuthenticationSetting => @"SELECT                 
                 ""authentication_type""
                ,""domain_name""                
                ,""authentication_server_type""
                ,""server_name""
                ,""port_number""
                ,""permit_unknown_job""
                ,""local_authorization""
                ,""simple_login""
                ,""keyboard_login""
                ,""password_login""
                ,""default_domain_name_index""
                ,""get_network_user_prop""
                ,""ldap_server_name""
                ,""ldap_port_number""
                ,""search_timeout""
                ,""ldap_ecryption""
                ,""ldap_authentication_type""
                ,""name_1""
                ,""name_2""
                ,""email_address""
                ,""enable_group_authorization""
            FROM ""DeviceAuthenticationSetting"" AS ""da"" 
                LEFT JOIN ""DeviceNetworkGroupSetting"" AS ""dns"" ON ""dns"".""device_id"" = ""da"".""device_id""
            WHERE ""da"".""device_id"" = @deviceId";

        /// <summary>
        /// The insert column list matches the SELECT above, minus enable_group_authorization, which
        /// lives in DeviceNetworkGroupSetting.
        /// </summary>
        internal override string InsertAuthenticationSetting => @"INSERT INTO ""DeviceAuthenticationSetting""
               (""device_id""
               ,""authentication_type""
               ,""domain_name""
               ,""authentication_server_type""
               ,""server_name""
               ,""port_number""
               ,""permit_unknown_job""
               ,""local_authorization""
               ,""simple_login""
               ,""keyboard_login""
               ,""password_login""
               ,""default_domain_name_index""
               ,""get_network_user_prop""
               ,""ldap_server_name""
               ,""ldap_port_number""
               ,""search_timeout""
               ,""ldap_ecryption""
               ,""ldap_authentication_type""
               ,""name_1""
               ,""name_2""
               ,""email_address"")
         VALUES
               (@deviceId
               ,@authentication_type
               ,@domain_name
               ,@authentication_server_type
               ,@server_name
               ,@port_number
               ,@permit_unknown_job
               ,@local_authorization
               ,@simple_login
               ,@keyboard_login
               ,@password_login
               ,@default_domain_name_index
               ,@get_network_user_prop
               ,@ldap_server_name
               ,@ldap_port_number
               ,@search_timeout
               ,@ldap_ecryption
               ,@ldap_authentication_type
               ,@name_1
               ,@name_2
               ,@email_address)";

        internal override string UpdateAuthenticationSetting => @"UPDATE ""DeviceAuthenticationSetting""
               SET
                   ""authentication_type"" = @authentication_type
                  ,""domain_name"" = @domain_name
                  ,""authentication_server_type"" = @authentication_server_type
                  ,""server_name"" = @server_name
                  ,""port_number"" = @port_number
                  ,""permit_unknown_job"" = @permit_unknown_job
                  ,""local_authorization"" = @local_authorization
                  ,""simple_login"" = @simple_login
                  ,""keyboard_login"" = @keyboard_login
                  ,""password_login"" = @password_login
                  ,""default_domain_name_index"" = @default_domain_name_index
                  ,""get_network_user_prop"" = @get_network_user_prop
                  ,""ldap_server_name"" = @ldap_server_name
                  ,""ldap_port_number"" = @ldap_port_number
                  ,""search_timeout"" = @search_timeout
                  ,""ldap_ecryption"" = @ldap_ecryption
                  ,""ldap_authentication_type"" = @ldap_authentication_type
                  ,""name_1"" = @name_1
                  ,""name_2"" = @name_2
                  ,""email_address"" = @email_address
             WHERE ""device_id"" = @deviceId";

        /// <summary>
        /// SaveDeviceAuthenticationSettings uses this QueriesFirebird text, not the separate insert
        /// and update texts. It expects exactly one affected row for success.
        /// </summary>
        internal override string SaveAuthenticationSetting => QueriesFirebird.SaveAuthenticationSetting;

        /// <summary>
        /// This deletes only the authentication row. Domains and the group setting are stored in
        /// other tables and stay in place.
        /// </summary>
        internal override string DeleteAuthenticationSetting => @"DELETE FROM ""DeviceAuthenticationSetting""
            WHERE ""device_id"" = @deviceId";
        #endregion

        #region SettingGroup
        /// <summary>
        /// The device-id parameter alone selects the row. The single column is mapped by
        /// NetworkGroupSettingConverter.
        /// </summary>
        internal override string SelectNetworkGroupSetting => @"SELECT
                ""enable_group_authorization""
            FROM ""DeviceNetworkGroupSetting""
            WHERE ""device_id"" = @deviceId";

        internal override string InsertNetworkGroupSetting => @"INSERT INTO ""DeviceNetworkGroupSetting""
            (""device_id""
            ,""enable_group_authorization"")
            VALUES
            (@deviceId
            ,@enable_group_authorization)";

        /// <summary>
        /// The update affects zero rows when the device has no setting row yet, whereas the insert
        /// above creates that row.
        /// </summary>
        internal override string UpdateNetworkGroupSetting => @"UPDATE ""DeviceNetworkGroupSetting""
            SET 
                ""enable_group_authorization"" = @enable_group_authorization
            WHERE ""device_id"" = @deviceId";

        internal override string DeleteNetworkGroupSetting => @"DELETE FROM ""DeviceNetworkGroupSetting""
            WHERE ""device_id"" = @deviceId";

        /// <summary>
        /// SaveDeviceAuthenticationSettings runs this after saving the authentication row, and its
        /// row count is not checked.
        /// </summary>
        internal override string SaveNetworkGroupSetting => QueriesFirebird.SaveNetworkGroupSetting;
        #endregion settingGroup

        #region Domains
        /// <summary>
        /// Returns one row per domain name. NetworkGroupDataAccess attaches these rows to the
        /// settings as DomainNames.
        /// </summary>
        internal override string SelectDeviceDomains => @"SELECT ""name""
            FROM ""DeviceAuthenticationDomain""
            WHERE ""device_id"" = @deviceId";

        /// <summary>
        /// The statement is run once per domain, after DeleteDeviceDomains has cleared the old
        /// list.
        /// </summary>
        internal override string InsertDeviceDomains => @"INSERT INTO ""DeviceAuthenticationDomain""
            (""device_id""
            ,""name"")
            VALUES
            (@deviceId
            ,@name)";

        /// <summary>
        /// Clears all domains of the device, so a save can rewrite the full list.
        /// </summary>
        internal override string DeleteDeviceDomains => @"DELETE FROM ""DeviceAuthenticationDomain""
            WHERE ""device_id"" = @deviceId";
        #endregion
        #endregion
    }
}
