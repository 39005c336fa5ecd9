/*
 * Holds the SQL Server text that the device user-management data layer runs against per-device
 * tables: users, simple login keys, network groups, password and lockout policy, authentication
 * settings, group-authorization flag and authentication domains. Every statement is scoped by the
 * @deviceId parameter, so one device's rows are read, replaced or deleted without touching another
 * device. Most entries are fixed strings whose parameter values the caller binds by name. Two
 * methods build a delete statement by splicing numeric group ids into the text. Several "Save" and
 * "InsertOrUpdate" statements upsert by running an UPDATE first and an INSERT only when it matched
 * no row.
 */
using System.Collections.Generic;
using System.Linq;

namespace OBROVIK.DataAccess.Data.DeviceUserManagement.Query
{
    /// <summary>
    /// Pure container of query text with no instance state; the members are internal, so only code
    /// in the same assembly can read them.
    /// </summary>
    internal class Queries
    {
        #region User list constants

        internal static string SelectUserPasswords = @"SELECT
                [login],
                [pass]
              FROM [DeviceUsers]
              WHERE [device_id] = @deviceId AND
                [login] in (@logins)";
        #endregion

        #region simple login constants

        /// <summary>
        /// Select simple login keys without password
        /// </summary>
        internal const string SelectSimpleKeys = @"
            SELECT [id]
                  ,[icon_id]
                  ,[name]
                  ,[authentication_mode]
                  ,[login_user_name]
                  ,[login_user_name_id]
                  ,[is_password_login]
                  ,[is_local_default_admin] FROM [dbo].[DeviceSimpleLoginKey] WHERE [device_id] = @deviceId";

        /// <summary>
        /// Select simple login keys passwords
        /// </summary>
        internal const string SelectSimpleKeysPasswords = @"
            SELECT [id]
                  ,[login_password]
            FROM [DeviceSimpleLoginKey] WHERE [device_id] = @deviceId AND [id] in (@ids)";

        /// <summary>
        /// Insert simple login key
        /// </summary>
        internal const string InsertSimpleKey = @"
                INSERT INTO [dbo].[DeviceSimpleLoginKey]
                   ([device_id]
                   ,[id]
                   ,[icon_id]
                   ,[name]
                   ,[authentication_mode]
                   ,[login_user_name]
                   ,[login_password]
                   ,[login_user_name_id]
                   ,[is_password_login]
                   ,[is_local_default_admin])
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
        /// Deletes simple login keys
        /// </summary>
        internal const string DeleteSimpleKeys = "DELETE FROM DeviceSimpleLoginKey WHERE device_id = @deviceId";
        #endregion

        /// <summary>
        /// Removes every user row of the device in one statement; run before InsertUsers, it lets a
        /// caller replace a device's whole user list rather than merge into it.
        /// </summary>
        internal const string DeleteUsers = "DELETE FROM DeviceUsers WHERE device_id = @deviceId";

        /// <summary>
        /// Reads only login, name and is_default_admin for all users of the device, with no flag
        /// filter, so the default admin rows come back together with ordinary users.
        /// </summary>
        internal const string GetUsersWithDefaultAdmin = @"SELECT [login]
                                                                 ,[name]
                                                                 ,[is_default_admin]
                                                           FROM DeviceUsers 
                                                           WHERE [device_id] = @deviceId";

        /// <summary>
        /// Keeps only rows whose is_default_device_admin is 0, which is a different column from the
        /// is_default_admin flag read by GetUsersWithDefaultAdmin; SELECT * makes the returned
        /// columns follow the table's current layout.
        /// </summary>
        internal const string GetUsers = @"SELECT * FROM DeviceUsers WHERE [device_id] = @deviceId AND is_default_device_admin = 0";

        /// <summary>
        /// Matches on device and login together and returns every row that matches, so the caller
        /// decides how to handle zero or several rows.
        /// </summary>
        internal const string GetUser = @"SELECT * FROM DeviceUsers WHERE [device_id] = @deviceId AND login = @login";

        internal const string InsertUsers = @"
                INSERT INTO [DeviceUsers]
                   ([device_id]
                   ,[login]
                   ,[name]
                   ,[name_kana]
                   ,[pass]
                   ,[email]
                   ,[allow_admin_access]
                   ,[allow_admin_access_enabled]
                   ,[account_id]
                   ,[language]
                   ,[def_screen]
                   ,[def_address_book]
                   ,[def_screen_for_send_fax]
                   ,[id_card_information]
                   ,[def_screen_favorites_appl]
                   ,[def_application]
                   ,[def_appl_enbaled]
                   ,[restr_print]
                   ,[restr_print_color]
                   ,[restr_copy]
                   ,[restr_copy_color]
                   ,[restr_copy_full_color]
                   ,[restr_fax_tx]
                   ,[restr_send]
                   ,[restr_store_in_box]
                   ,[restr_store_in_memory]
                   ,[restr_duplex]
                   ,[restr_combine]
                   ,[restr_eco_print]
                   ,[is_id_card_activated]
                   ,[is_default_admin]
                   ,[is_default_device_admin])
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

        #region User group methods

        /// <summary>
        /// Lists a device's network groups with their access level and per-function permission and
        /// restriction flags, sorted by network_group_id ascending so callers receive a stable
        /// order; like the other static fields it can be reassigned at run time.
        /// </summary>
        internal static string SelectNetworkGroups = @"SELECT
                 [network_group_id]
                ,[name]
                ,[access_level]
                ,[is_mono_print_permitted]
                ,[is_color_print_permitted]
                ,[is_mono_copy_permitted]
                ,[is_single_color_copy_permitted]
                ,[is_full_color_copy_permitted]
                ,[is_send_permitted]
                ,[is_fax_tx_permitted]
                ,[is_storing_in_box_permitted]
                ,[is_storing_in_memory_permitted]
                ,[duplex_restriction]
                ,[combine_restriction]
                ,[eco_print_restriction]
            FROM [DeviceNetworkGroup]
            WHERE [device_id] = @deviceId
            ORDER BY [network_group_id] ASC";

        internal const string InsertNetworkGroup = @"INSERT INTO [DeviceNetworkGroup]
               ([device_id]
               ,[network_group_id]
               ,[name]
               ,[access_level]
               ,[is_mono_print_permitted]
               ,[is_color_print_permitted]
               ,[is_mono_copy_permitted]
               ,[is_single_color_copy_permitted]
               ,[is_full_color_copy_permitted]
               ,[is_send_permitted]
               ,[is_fax_tx_permitted]
               ,[is_storing_in_box_permitted]
               ,[is_storing_in_memory_permitted]
               ,[duplex_restriction]
               ,[combine_restriction]
               ,[eco_print_restriction])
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
        /// Rewrites every column of one group identified by the pair of group id and device id;
        /// when no such row exists it changes nothing and reports zero affected rows, leaving
        /// creation to InsertNetworkGroup or SaveNetworkGroup.
        /// </summary>
        internal const string UpateNetworkGroup = @"UPDATE [DeviceNetworkGroup]
            SET  [device_id] = @deviceId
                ,[name] = @name
                ,[access_level] = @accessLevel
                ,[is_mono_print_permitted] = @isMonoPrintPermitted
                ,[is_color_print_permitted] = @isColorPrintPermitted
                ,[is_mono_copy_permitted] = @isMonoCopyPermitted
                ,[is_single_color_copy_permitted] = @isSingleColorCopyPermitted
                ,[is_full_color_copy_permitted] = @isFullColorCopyPermitted
                ,[is_send_permitted] = @isSendPermitted
                ,[is_fax_tx_permitted] = @isFaxTxPermitted
                ,[is_storing_in_box_permitted] = @isStoringInBoxPermitted
                ,[is_storing_in_memory_permitted] = @isStoringInMemoryPermitted
                ,[duplex_restriction] = @duplexRestriction
                ,[combine_restriction] = @combineRestriction
                ,[eco_print_restriction] = @ecoPrintRestriction
            WHERE [network_group_id] = @networkGroupId AND [device_id] = @deviceId";

        internal static string SaveNetworkGroup = @"UPDATE [DeviceNetworkGroup]
            SET  [device_id] = @deviceId
                ,[name] = @name
                ,[access_level] = @accessLevel
                ,[is_mono_print_permitted] = @isMonoPrintPermitted
                ,[is_color_print_permitted] = @isColorPrintPermitted
                ,[is_mono_copy_permitted] = @isMonoCopyPermitted
                ,[is_single_color_copy_permitted] = @isSingleColorCopyPermitted
                ,[is_full_color_copy_permitted] = @isFullColorCopyPermitted
                ,[is_send_permitted] = @isSendPermitted
                ,[is_fax_tx_permitted] = @isFaxTxPermitted
                ,[is_storing_in_box_permitted] = @isStoringInBoxPermitted
                ,[is_storing_in_memory_permitted] = @isStoringInMemoryPermitted
                ,[duplex_restriction] = @duplexRestriction
                ,[combine_restriction] = @combineRestriction
                ,[eco_print_restriction] = @ecoPrintRestriction
            WHERE [network_group_id] = @networkGroupId AND [device_id] = @deviceId
            IF @@ROWCOUNT = 0
            INSERT INTO [DeviceNetworkGroup]
               ([device_id]
               ,[network_group_id]
               ,[name]
               ,[access_level]
               ,[is_mono_print_permitted]
               ,[is_color_print_permitted]
               ,[is_mono_copy_permitted]
               ,[is_single_color_copy_permitted]
               ,[is_full_color_copy_permitted]
               ,[is_send_permitted]
               ,[is_fax_tx_permitted]
               ,[is_storing_in_box_permitted]
               ,[is_storing_in_memory_permitted]
               ,[duplex_restriction]
               ,[combine_restriction]
               ,[eco_print_restriction])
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
        /// Builds a delete that keeps only the listed groups of the device and removes all others.
        /// The ids are uint and are written as decimal text, so ids {1, 4, 7} give "NOT IN
        /// (1,4,7)". The sequence is enumerated once when the string is built. It needs at least
        /// one id, because an empty sequence yields "NOT IN ()", which SQL Server rejects as a
        /// syntax error; DeleteAllNetworkGroups covers removing every group.
        /// </summary>
        internal static string DeleteAllNetworkGroupsExceptGroupIds(IEnumerable<uint> groupIds)
        {
            // The Select(id => id) projection returns each id unchanged, so string.Join receives
            // the same uint values and joins them with commas between them and no spaces.
            return @"DELETE FROM [DeviceNetworkGroup]
            WHERE [device_id] = @deviceId AND [network_group_id] NOT IN ("+ string.Join(",", groupIds.Select(id => id)) + ")";
        }

        /// <summary>
        /// Removes every network group of the device with no id filter, the case that
        /// DeleteAllNetworkGroupsExceptGroupIds cannot express with an empty list.
        /// </summary>
        internal const string DeleteAllNetworkGroups = @"DELETE FROM [DeviceNetworkGroup]
            WHERE [device_id] = @deviceId";

        /// <summary>
        /// Builds the opposite filter to DeleteAllNetworkGroupsExceptGroupIds: only the listed
        /// groups of the device are removed. Ids {2, 5} produce "IN (2,5)"; an empty sequence
        /// produces "IN ()", which SQL Server rejects, so the caller must pass at least one id.
        /// </summary>
        internal static string DeleteNetworkGroups(IEnumerable<uint> groupIds)
        {
            // The @deviceId condition is kept beside the spliced id list, so ids that match groups
            // on other devices are never deleted by this statement.
            return @"DELETE FROM [DeviceNetworkGroup]
            WHERE [device_id] = @deviceId AND [network_group_id] IN ("+ string.Join(",", groupIds.Select(id => id)) +")";
        }
        #endregion

        #region User policy methods
        internal const string InsertOrUpdatePasswordPolicy = @"UPDATE [dbo].[DeviceUserPasswordSettings]
               SET [use_password_policy] = @use_password_policy
                  ,[maximum_password_age] = @maximum_password_age
                  ,[minimum_password_length] = @minimum_password_length
                  ,[no_more_two_identical_chars] = @no_more_two_identical_chars
                  ,[one_uppercase] = @one_uppercase
                  ,[one_lowercase] = @one_lowercase
                  ,[one_number] = @one_number
                  ,[one_symbol] = @one_symbol
              WHERE [device_id] = @deviceId

              IF @@ROWCOUNT = 0
                INSERT INTO [dbo].[DeviceUserPasswordSettings]
                   ([device_id]
                   ,[use_password_policy]
                   ,[maximum_password_age]
                   ,[minimum_password_length]
                   ,[no_more_two_identical_chars]
                   ,[one_uppercase]
                   ,[one_lowercase]
                   ,[one_number]
                   ,[one_symbol])
             VALUES
                   (@deviceId
                   ,@use_password_policy
                   ,@maximum_password_age
                   ,@minimum_password_length
                   ,@no_more_two_identical_chars
                   ,@one_uppercase
                   ,@one_lowercase
                   ,@one_number
                   ,@one_symbol)";

        /// <summary>
        /// Returns all columns of the device's password policy; a device that was never saved
        /// yields an empty result rather than default values.
        /// </summary>
        internal const string SelectPasswordPolicy = @"SELECT * FROM DeviceUserPasswordSettings WHERE device_id = @deviceId";


        /// <summary>
        /// Same update-then-insert pattern as the password policy, applied to the lockout flag,
        /// retry count, duration and target of one device.
        /// </summary>
        internal const string InsertOrUpdateAccountLockout = @"
            UPDATE [dbo].[DeviceUserLockoutSettings]
               SET [enable] = @enable
                  ,[retries] = @retries
                  ,[duration] = @duration
                  ,[target] = @target
            WHERE [device_id] = @deviceId

            IF @@ROWCOUNT = 0
               INSERT INTO [dbo].[DeviceUserLockoutSettings]
                   ([device_id]
                   ,[enable]
                   ,[retries]
                   ,[duration]
                   ,[target])
             VALUES
                   (@deviceId
                   ,@enable
                   ,@retries
                   ,@duration
                   ,@target)";

        /// <summary>
        /// Reads the lockout settings row of the device with every column; an empty result means no
        /// lockout settings have been stored.
        /// </summary>
        internal const string SelectAccountLockout = @"SELECT * FROM DeviceUserLockoutSettings WHERE device_id = @deviceId";

        internal const string GetDeviceUsersByLogins = @"SELECT * FROM DeviceUsers WHERE [device_id] = @deviceId AND login IN (@logins)";

        #endregion

        #region Authentication Settings
        /// <summary>
        /// Joins the authentication settings to the group-setting table on device id with a LEFT
        /// JOIN, so a device with authentication settings but no group-setting row still returns
        /// its row, with enable_group_authorization as NULL. A device with no authentication row
        /// returns no rows at all, since the filter is on da.[device_id].
        /// </summary>
        internal const string SelectAuthenticationSetting = @"SELECT                 
                 [authentication_type]
                ,[domain_name]                
                ,[authentication_server_type]
                ,[server_name]
                ,[port_number]
                ,[permit_unknown_job]
                ,[local_authorization]
                ,[simple_login]
                ,[keyboard_login]
                ,[password_login]
                ,[default_domain_name_index]
                ,[get_network_user_prop]
                ,[ldap_server_name]
                ,[ldap_port_number]
                ,[search_timeout]
                ,[ldap_ecryption]
                ,[ldap_authentication_type]
                ,[name_1]
                ,[name_2]
                ,[email_address]
                ,[enable_group_authorization]
            FROM [DeviceAuthenticationSetting] AS da 
                LEFT JOIN [DeviceNetworkGroupSetting] AS dns ON  dns.[device_id] = da.[device_id]
            WHERE da.[device_id] = @deviceId";

        /// <summary>
        /// Writes a new authentication row without enable_group_authorization, because that flag
        /// lives in DeviceNetworkGroupSetting and is written by the network-group-setting
        /// statements. Note that the column and parameter for LDAP encryption are spelled
        /// ldap_ecryption and must be bound that way.
        /// </summary>
        internal const string InsertAuthenticationSetting = @"INSERT INTO [DeviceAuthenticationSetting]
               ([device_id]
               ,[authentication_type]
               ,[domain_name]               
               ,[authentication_server_type]
               ,[server_name]
               ,[port_number]
               ,[permit_unknown_job]
               ,[local_authorization]
               ,[simple_login]
               ,[keyboard_login]
               ,[password_login]
               ,[default_domain_name_index]
               ,[get_network_user_prop]
               ,[ldap_server_name]
               ,[ldap_port_number]
               ,[search_timeout]
               ,[ldap_ecryption]
               ,[ldap_authentication_type]
               ,[name_1]
               ,[name_2]
               ,[email_address])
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

        internal static string SaveAuthenticationSetting = @"UPDATE [DeviceAuthenticationSetting]
               SET
                   [authentication_type] = @authentication_type
                  ,[domain_name] = @domain_name
                  ,[authentication_server_type] = @authentication_server_type
                  ,[server_name] = @server_name
                  ,[port_number] = @port_number
                  ,[permit_unknown_job] = @permit_unknown_job
                  ,[local_authorization] = @local_authorization
                  ,[simple_login] = @simple_login
                  ,[keyboard_login] = @keyboard_login
                  ,[password_login] = @password_login
                  ,[default_domain_name_index] = @default_domain_name_index
                  ,[get_network_user_prop] = @get_network_user_prop
                  ,[ldap_server_name] = @ldap_server_name
                  ,[ldap_port_number] = @ldap_port_number
                  ,[search_timeout] = @search_timeout
                  ,[ldap_ecryption] = @ldap_ecryption
                  ,[ldap_authentication_type] = @ldap_authentication_type
                  ,[name_1] = @name_1
                  ,[name_2] = @name_2
                  ,[email_address] = @email_address
             WHERE [device_id] = @deviceId
            IF @@ROWCOUNT = 0
            INSERT INTO [DeviceAuthenticationSetting]
               ([device_id]
               ,[authentication_type]
               ,[domain_name]               
               ,[authentication_server_type]
               ,[server_name]
               ,[port_number]
               ,[permit_unknown_job]
               ,[local_authorization]
               ,[simple_login]
               ,[keyboard_login]
               ,[password_login]
               ,[default_domain_name_index]
               ,[get_network_user_prop]
               ,[ldap_server_name]
               ,[ldap_port_number]
               ,[search_timeout]
               ,[ldap_ecryption]
               ,[ldap_authentication_type]
               ,[name_1]
               ,[name_2]
               ,[email_address])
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
        /// Update-only form of SaveAuthenticationSetting: when the device has no row it affects
        /// zero rows and inserts nothing, so the caller must create the row with
        /// InsertAuthenticationSetting first.
        /// </summary>
        internal const string UpdateAuthenticationSetting = @"UPDATE [DeviceAuthenticationSetting]
               SET
                   [authentication_type] = @authentication_type
                  ,[domain_name] = @domain_name
                  ,[authentication_server_type] = @authentication_server_type
                  ,[server_name] = @server_name
                  ,[port_number] = @port_number
                  ,[permit_unknown_job] = @permit_unknown_job
                  ,[local_authorization] = @local_authorization
                  ,[simple_login] = @simple_login
                  ,[keyboard_login] = @keyboard_login
                  ,[password_login] = @password_login
                  ,[default_domain_name_index] = @default_domain_name_index
                  ,[get_network_user_prop] = @get_network_user_prop
                  ,[ldap_server_name] = @ldap_server_name
                  ,[ldap_port_number] = @ldap_port_number
                  ,[search_timeout] = @search_timeout
                  ,[ldap_ecryption] = @ldap_ecryption
                  ,[ldap_authentication_type] = @ldap_authentication_type
                  ,[name_1] = @name_1
                  ,[name_2] = @name_2
                  ,[email_address] = @email_address
             WHERE [device_id] = @deviceId";

        /// <summary>
        /// Removes the authentication row of the device; the group-authorization flag in
        /// DeviceNetworkGroupSetting is deleted separately by DeleteNetworkGroupSetting.
        /// </summary>
        internal const string DeleteAuthenticationSetting = @"DELETE FROM [DeviceAuthenticationSetting]
            WHERE [device_id] = @deviceId";

        #endregion

        #region NetworkGroupSetting

        /// <summary>
        /// Reads only the group-authorization flag of the device; no row means the flag was never
        /// stored for it.
        /// </summary>
        internal const string SelectNetworkGroupSetting = @"SELECT
                [enable_group_authorization]
            FROM [DeviceNetworkGroupSetting]
            WHERE [device_id] = @deviceId";

        /// <summary>
        /// Inserts the flag row for a device; together with SelectAuthenticationSetting's LEFT
        /// JOIN, this row is what turns the NULL flag in that result into a stored value.
        /// </summary>
        internal const string InsertNetworkGroupSetting = @"INSERT INTO [DeviceNetworkGroupSetting]
            ([device_id]
            ,[enable_group_authorization])
            VALUES
            (@deviceId
            ,@enable_group_authorization)";

        internal static string SaveNetworkGroupSetting = @"UPDATE [DeviceNetworkGroupSetting]
            SET 
                [enable_group_authorization] = @enable_group_authorization
            WHERE [device_id] = @deviceId
            IF @@ROWCOUNT = 0
            INSERT INTO [DeviceNetworkGroupSetting]
            ([device_id]
            ,[enable_group_authorization])
            VALUES
            (@deviceId
            ,@enable_group_authorization)";

        /// <summary>
        /// Changes the flag only when a row for the device already exists; otherwise it affects
        /// zero rows and nothing is created.
        /// </summary>
        internal const string UpdateNetworkGroupSetting = @"UPDATE [DeviceNetworkGroupSetting]
            SET 
                [enable_group_authorization] = @enable_group_authorization
            WHERE [device_id] = @deviceId";

        /// <summary>
        /// Removes the group-setting row of the device, after which SelectAuthenticationSetting
        /// returns NULL for enable_group_authorization.
        /// </summary>
        internal const string DeleteNetworkGroupSetting = @"DELETE FROM [DeviceNetworkGroupSetting]
            WHERE [device_id] = @deviceId";

        #endregion
        #region Authentication Domains
        /// <summary>
        /// Lists the domain names stored for the device; without an ORDER BY, SQL Server does not
        /// guarantee the order of the returned names.
        /// </summary>
        internal const string SelectDeviceDomains = @"SELECT [name]
            FROM [DeviceAuthenticationDomain]
            WHERE device_id = @deviceId";

        internal const string InsertDeviceDomains = @"INSERT INTO [DeviceAuthenticationDomain]
           ([device_id]
           ,[name])
            VALUES
           (@deviceId
           ,@name)";

        /// <summary>
        /// Removes every domain of the device; running it before the inserts replaces the domain
        /// list instead of adding duplicates to it.
        /// </summary>
        internal const string DeleteDeviceDomains = @"DELETE FROM [DeviceAuthenticationDomain]
            WHERE device_id = @deviceId";
        #endregion
    }
}
