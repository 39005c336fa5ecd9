/*
 * Holds the Firebird SQL text for per-device user management: simple login keys, users, password
 * policy, account lockout, network groups, authentication settings and authentication domains.
 * Every statement is tied to one device through the @deviceId parameter. Callers must bind it
 * along with the other named parameters, whose spelling has to match exactly: snake_case for keys,
 * users and authentication, camelCase for network groups. Settings tables are written with
 * Firebird's UPDATE OR INSERT, so a repeated save replaces a row rather than adding one. Multi-row
 * tables have per-device delete statements alongside their row inserts. Password columns are left
 * out of the key listing and read by separate statements keyed by id or login.
 */
using System.Collections.Generic;
using System.Linq;

namespace OBROVIK.DataAccess.Data.DeviceUserManagement.Query
{
    internal class QueriesFirebird
    {
        /// <summary>
        /// Lists a device's simple login keys without login_password, which only
        /// SelectSimpleKeysPasswords returns. A column added here also needs adding to
        /// InsertSimpleKey before it can be stored.
        /// </summary>
        internal const string SelectSimpleKeys = @"
            SELECT ""id""
                  ,""icon_id""
                  ,""name""
                  ,""authentication_mode""
                  ,""login_user_name""
                  ,""login_user_name_id""
                  ,""is_password_login""
                  ,""is_local_default_admin"" FROM ""DeviceSimpleLoginKey"" WHERE ""device_id"" = @deviceId";

        internal const string SelectSimpleKeysPasswords = @"
            SELECT ""id""
                  ,""login_password""
            FROM ""DeviceSimpleLoginKey"" WHERE ""device_id"" = @deviceId AND ""id"" in (@ids)";

        /// <summary>
        /// Inserts one key row and is the only simple-key statement that writes login_password. It
        /// has no MATCHING clause, so it adds a row rather than replacing one.
        /// </summary>
        internal const string InsertSimpleKey = @"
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
        /// Removes every simple key of the device in one statement; there is no per-key delete.
        /// </summary>
        internal const string DeleteSimpleKeys = @"DELETE FROM ""DeviceSimpleLoginKey"" WHERE ""device_id"" = @deviceId";


        /// <summary>
        /// Upsert keyed on device_id alone. If the device already has a row, all eight setting
        /// columns are overwritten; otherwise a row is inserted. Saving through this statement
        /// therefore never creates a second policy row for the same device.
        /// </summary>
        internal const string InsertOrUpdatePasswordPolicy = @"UPDATE OR INSERT INTO ""DeviceUserPasswordSettings""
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
        /// SELECT * returns every column of the policy row, device_id included, so columns added to
        /// the table show up here without changing this text.
        /// </summary>
        internal const string SelectPasswordPolicy = @"SELECT * FROM ""DeviceUserPasswordSettings"" WHERE ""device_id"" = @deviceId";

        /// <summary>
        /// Uses the same device_id upsert as the password policy: repeated saves for one device
        /// replace enable, retries, duration and target in place.
        /// </summary>
        internal const string InsertOrUpdateAccountLockout = @"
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

        /// <summary>
        /// An empty result means no lockout row has been saved for the device.
        /// </summary>
        internal const string SelectAccountLockout = @"SELECT * FROM ""DeviceUserLockoutSettings"" WHERE ""device_id"" = @deviceId";

        /// <summary>
        /// Orders groups by network_group_id ascending, so callers get them in a stable order.
        /// device_id is not selected because the caller already supplies it.
        /// </summary>
        internal static string SelectNetworkGroups = @"SELECT
                 ""network_group_id""
                ,""name""
                ,""access_level""
                ,""is_mono_print_permitted""
                ,""is_color_print_permitted""
                ,""is_mono_copy_permitted""
                ,""is_single_color_copy_permitted""
                ,""is_full_color_copy_permitted""
                ,""is_send_permitted""
                ,""is_fax_tx_permitted""
                ,""is_storing_in_box_permitted""
                ,""is_storing_in_memory_permitted""
                ,""duplex_restriction""
                ,""combine_restriction""
                ,""eco_print_restriction""
            FROM ""DeviceNetworkGroup""
            WHERE ""device_id"" = @deviceId
            ORDER BY ""network_group_id"" ASC";

        /// <summary>
        /// Plain insert of one group with no MATCHING clause. SaveNetworkGroup takes the same
        /// parameters and upserts instead.
        /// </summary>
        internal const string InsertNetworkGroup = @"INSERT INTO ""DeviceNetworkGroup""
               (""device_id""
               ,""network_group_id""
               ,""name""
               ,""access_level""
               ,""is_mono_print_permitted""
               ,""is_color_print_permitted""
               ,""is_mono_copy_permitted""
               ,""is_single_color_copy_permitted""
               ,""is_full_color_copy_permitted""
               ,""is_send_permitted""
               ,""is_fax_tx_permitted""
               ,""is_storing_in_box_permitted""
               ,""is_storing_in_memory_permitted""
               ,""duplex_restriction""
               ,""combine_restriction""
               ,""eco_print_restriction"")
         VALUES
               (@deviceId
               ,@networkGroupId
               ,@name
               ,@accessLevel
               ,@isMonoPrintPermitted
               ,@isColorPrintPermitted
               ,@isMonoCopyPermitted
               ,@isSingleColorCopyPermitted
               ,@isFullColorCopyPermitted
               ,@isSendPermitted
               ,@isFaxTxPermitted
               ,@isStoringInBoxPermitted
               ,@isStoringInMemoryPermitted
               ,@duplexRestriction
               ,@combineRestriction
               ,@ecoPrintRestriction)";

        /// <summary>
        /// Matches on device_id and network_group_id together, so only the passed device's row
        /// with that group id is updated.
        /// </summary>
        internal const string UpateNetworkGroup = @"UPDATE ""DeviceNetworkGroup""
            SET  ""device_id"" = @deviceId
                ,""name"" = @name
                ,""access_level"" = @accessLevel
                ,""is_mono_print_permitted"" = @isMonoPrintPermitted
                ,""is_color_print_permitted"" = @isColorPrintPermitted
                ,""is_mono_copy_permitted"" = @isMonoCopyPermitted
                ,""is_single_color_copy_permitted"" = @isSingleColorCopyPermitted
                ,""is_full_color_copy_permitted"" = @isFullColorCopyPermitted
                ,""is_send_permitted"" = @isSendPermitted
                ,""is_fax_tx_permitted"" = @isFaxTxPermitted
                ,""is_storing_in_box_permitted"" = @isStoringInBoxPermitted
                ,""is_storing_in_memory_permitted"" = @isStoringInMemoryPermitted
                ,""duplex_restriction"" = @duplexRestriction
                ,""combine_restriction"" = @combineRestriction
                ,""eco_print_restriction"" = @ecoPrintRestriction
            WHERE ""device_id"" = @deviceId AND ""network_group_id"" = @networkGroupId";

        internal static string DeleteNetworkGroups(IEnumerable<uint> groupIds)
        {
            return @"DELETE FROM ""DeviceNetworkGroup""
            WHERE ""device_id"" = @deviceId AND ""network_group_id"" IN (" + string.Join(",", groupIds.Select(id => id)) + ")";
        }

        /// <summary>
        /// Inverse of DeleteNetworkGroups: the listed groups are kept and the device's other groups
        /// are removed. For example, with rows 1 to 5 and ids 2 and 5, groups 1, 3 and 4 are
        /// deleted.
        /// </summary>
        internal static string DeleteAllNetworkGroupsExceptGroupIds(IEnumerable<uint> groupIds)
        {
            return @"DELETE FROM ""DeviceNetworkGroup""
            WHERE ""device_id"" = @deviceId AND ""network_group_id"" NOT IN (" + string.Join(",", groupIds.Select(id => id)) + ")";
        }

        /// <summary>
        /// Clears every group of the device without building an id list.
        /// </summary>
        internal const string DeleteAllNetworkGroups = @"DELETE FROM ""DeviceNetworkGroup""
            WHERE ""device_id"" = @deviceId";

        /// <summary>
        /// Joins the authentication row to the device's group-setting row so
        /// enable_group_authorization comes back in the same result. Because it is a LEFT JOIN, a
        /// device without a group-setting row still returns its authentication row with that column
        /// null. A device without an authentication row returns no rows at all.
        /// </summary>
        internal const string SelectAuthenticationSetting = @"SELECT                 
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
        /// Inserts twenty authentication columns besides device_id. enable_group_authorization is
        /// not part of this table; it is written through the group-setting statements.
        /// </summary>
        internal const string InsertAuthenticationSetting = @"INSERT INTO ""DeviceAuthenticationSetting""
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

        /// <summary>
        /// Overwrites all twenty columns of the device's row. If the device has no row yet, no row
        /// is changed and nothing is inserted.
        /// </summary>
        internal const string UpdateAuthenticationSetting = @"UPDATE ""DeviceAuthenticationSetting""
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
        /// Removes only the authentication row; the group-setting row read through the join has its
        /// own delete.
        /// </summary>
        internal const string DeleteAuthenticationSetting = @"DELETE FROM ""DeviceAuthenticationSetting""
            WHERE ""device_id"" = @deviceId";

        /// <summary>
        /// Reads only the flag, which SelectAuthenticationSetting also returns through its join.
        /// </summary>
        internal const string SelectNetworkGroupSetting = @"SELECT
                ""enable_group_authorization""
            FROM ""DeviceNetworkGroupSetting""
            WHERE ""device_id"" = @deviceId";

        /// <summary>
        /// Inserts the flag row. UpdateNetworkGroupSetting changes an existing row, and
        /// SaveNetworkGroupSetting does either.
        /// </summary>
        internal const string InsertNetworkGroupSetting = @"INSERT INTO ""DeviceNetworkGroupSetting""
            (""device_id""
            ,""enable_group_authorization"")
            VALUES
            (@deviceId
            ,@enable_group_authorization)";

        /// <summary>
        /// Affects zero rows when the device has no setting row yet.
        /// </summary>
        internal const string UpdateNetworkGroupSetting = @"UPDATE ""DeviceNetworkGroupSetting""
            SET 
                ""enable_group_authorization"" = @enable_group_authorization
            WHERE ""device_id"" = @deviceId";

        internal const string DeleteNetworkGroupSetting = @"DELETE FROM ""DeviceNetworkGroupSetting""
            WHERE ""device_id"" = @deviceId";

        /// <summary>
        /// Upsert matched on device_id and network_group_id together, so the same group id on two
        /// devices stays as two rows. On a match the other fourteen columns are overwritten;
        /// otherwise a row is inserted.
        /// </summary>
        internal static string SaveNetworkGroup = @"UPDATE OR INSERT INTO ""DeviceNetworkGroup""
               (""device_id""
               ,""network_group_id""
               ,""name""
               ,""access_level""
               ,""is_mono_print_permitted""
               ,""is_color_print_permitted""
               ,""is_mono_copy_permitted""
               ,""is_single_color_copy_permitted""
               ,""is_full_color_copy_permitted""
               ,""is_send_permitted""
               ,""is_fax_tx_permitted""
               ,""is_storing_in_box_permitted""
               ,""is_storing_in_memory_permitted""
               ,""duplex_restriction""
               ,""combine_restriction""
               ,""eco_print_restriction"")
         VALUES
               (@deviceId
               ,@networkGroupId
               ,@name
               ,@accessLevel
               ,@isMonoPrintPermitted
               ,@isColorPrintPermitted
               ,@isMonoCopyPermitted
               ,@isSingleColorCopyPermitted
               ,@isFullColorCopyPermitted
               ,@isSendPermitted
               ,@isFaxTxPermitted
               ,@isStoringInBoxPermitted
               ,@isStoringInMemoryPermitted
               ,@duplexRestriction
               ,@combineRestriction
               ,@ecoPrintRestriction) MATCHING (""device_id"", ""network_group_id"")";

        /// <summary>
        /// Has no MATCHING clause, so Firebird decides between update and insert by the table's
        /// primary key. Its columns and parameters are the same as InsertAuthenticationSetting.
        /// </summary>
        internal static string SaveAuthenticationSetting = @"UPDATE OR INSERT INTO ""DeviceAuthenticationSetting""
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

        /// <summary>
        /// Also lacks MATCHING, so Firebird matches on the table's primary key to decide between
        /// updating the flag and inserting it.
        /// </summary>
        internal static string SaveNetworkGroupSetting = @"UPDATE OR INSERT INTO ""DeviceNetworkGroupSetting""
            (""device_id""
            ,""enable_group_authorization"")
            VALUES
            (@deviceId
            ,@enable_group_authorization)";

        public static string GetDeviceUsersByLogins = @"SELECT * FROM ""DeviceUsers"" WHERE ""device_id"" = @deviceId AND ""login"" IN (@logins)";

        /// <summary>
        /// Deletes every user of the device, default admins included, since no flag is filtered.
        /// </summary>
        public static string DeleteUsers = @"DELETE FROM ""DeviceUsers"" WHERE ""device_id"" = @deviceId";

        /// <summary>
        /// Looks up one user by login within the device; at most the rows sharing that device and
        /// login come back.
        /// </summary>
        public static string GetUser = @"SELECT * FROM ""DeviceUsers"" WHERE ""device_id"" = @deviceId AND ""login"" = @login";

        /// <summary>
        /// Returns only rows whose is_default_device_admin equals 0, so rows flagged as the default
        /// device admin are left out.
        /// </summary>
        public static string GetUsers = @"SELECT * FROM ""DeviceUsers"" WHERE ""device_id"" = @deviceId AND ""is_default_device_admin""=0";
        /// <summary>
        /// Unlike GetUsers, this applies no admin filter and returns only login, name and
        /// is_default_admin. is_default_admin is a different column from the
        /// is_default_device_admin filter used in GetUsers.
        /// </summary>
        public static string GetUsersWithDefaultAdmin = @"SELECT ""login""
                                                                 ,""name""
                                                                 ,""is_default_admin""
                                                           FROM ""DeviceUsers"" 
                                                           WHERE ""device_id"" = @deviceId";

        /// <summary>
        /// Inserts one user with thirty-one columns besides device_id. Parameter names copy the
        /// column names exactly, including def_appl_enbaled. Both admin flags read by the listing
        /// queries are set here.
        /// </summary>
        internal const string InsertUsers = @"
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


        /// <summary>
        /// Returns only login and pass pairs for the listed logins of one device, so passwords can
        /// be loaded without full user rows.
        /// </summary>
        internal static string SelectUserPasswords = @"SELECT
                ""login"",
                ""pass""
              FROM ""DeviceUsers""
              WHERE ""device_id"" = @deviceId AND
                ""login"" in (@logins)";

        /// <summary>
        /// Reads only the name column of the device's domains.
        /// </summary>
        internal const string SelectDeviceDomains = @"SELECT ""name""
            FROM ""DeviceAuthenticationDomain""
            WHERE ""device_id"" = @deviceId";

        /// <summary>
        /// Inserts one domain name, so saving several domains takes one execution per name.
        /// </summary>
        internal const string InsertDeviceDomains = @"INSERT INTO ""DeviceAuthenticationDomain""
            (""device_id""
            ,""name"")
            VALUES
            (@deviceId
            ,@name)";

        /// <summary>
        /// Clears all of the device's domains; there is no per-name delete.
        /// </summary>
        internal const string DeleteDeviceDomains = @"DELETE FROM ""DeviceAuthenticationDomain""
            WHERE ""device_id"" = @deviceId";
    }
}
