/*
 * Supplies the SQL Server statement text that the device user-management data layer runs, covering
 * simple login keys, device users, password policy, account lockout, authentication settings,
 * network groups and authentication domains. Each member returns a parameterized string, and every
 * statement written inline here is limited to one device through @deviceId. Some members hand back
 * text from Query.Queries instead, and two build it from a collection of group ids. The class
 * keeps no state, so members can be read in any order; the calling code binds the named parameters
 * and executes the returned text.
 */
using OBROVIK.DataAccess.DbController.Abstract;
using System.Collections.Generic;

namespace OBROVIK.DataAccess.Data.DeviceUserManagement.Query
{
    /// <summary>
    /// Sealed and internal, it overrides the QueryProvider members with T-SQL using bracketed
    /// identifiers and [dbo] schema names where written, and carries the IMsSqlQueryProviderType
    /// marker.
    /// </summary>
    internal sealed class MsSqlQueryProvider : QueryProvider,IMsSqlQueryProviderType
    {
        /// <summary>
        /// Lists a device's simple login keys without the login_password column, so an ordinary
        /// listing never carries stored passwords; those are fetched only through
        /// SelectSimpleKeysPasswords.
        /// </summary>
        public override string SelectSimpleKeys
        {
            get
            {
                return @"
            SELECT [id]
                  ,[icon_id]
                  ,[name]
                  ,[authentication_mode]
                  ,[login_user_name]
                  ,[login_user_name_id]
                  ,[is_password_login]
                  ,[is_local_default_admin] FROM [dbo].[DeviceSimpleLoginKey] WHERE [device_id] = @deviceId";
            }
        }

        public override string SelectSimpleKeysPasswords
        {
            get
            {
                return @"
            SELECT [id]
                  ,[login_password]
            FROM [DeviceSimpleLoginKey] WHERE [device_id] = @deviceId AND [id] in (@ids)";
            }
        }

        public override string InsertSimpleKey
        {
            get
            {
                return @"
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
            }
        }

        /// <summary>
        /// Removes every simple-key row of the device at once, with no id filter, unlike the keyed
        /// selects above.
        /// </summary>
        public override string DeleteSimpleKeys
        {
            get
            {
                return "DELETE FROM DeviceSimpleLoginKey WHERE device_id = @deviceId";
            }
        }

        /// <summary>
        /// Inserts a single device user; each @ parameter name matches its column name exactly, so
        /// the binding code has to use these same names for all 32 values.
        /// </summary>
        public override string InsertDeviceUsers
        {
            get
            {
                return @"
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
            }
        }

        /// <summary>
        /// Deletes all user rows of the device, default admin rows included, because the filter is
        /// device_id alone.
        /// </summary>
        public override string DeleteDeviceUsers
        {
            get
            {
                return "DELETE FROM DeviceUsers WHERE device_id = @deviceId";
            }
        }

        /// <summary>
        /// Returns full user rows but only where is_default_device_admin = 0, so the device's
        /// default admin account is left out of this list.
        /// </summary>
        public override string GetDeviceUsers
        {
            get
            {
                return "SELECT * FROM DeviceUsers WHERE [device_id] = @deviceId AND is_default_device_admin = 0";
            }
        }

        /// <summary>
        /// The text comes from Query.Queries, not from a literal written in this class.
        /// </summary>
        public override string SelectUserPasswords
        {
            get
            {
                return Query.Queries.SelectUserPasswords;
            }
        }

        /// <summary>
        /// Unlike GetDeviceUsers this applies no admin filter: every user of the device is
        /// returned, each with only login, name and the is_default_admin flag.
        /// </summary>
        public override string GetUsersWithDefaultAdmin
        {
            get
            {
                return @"SELECT [login]
                                                                 ,[name]
                                                                 ,[is_default_admin]
                                                           FROM DeviceUsers 
                                                           WHERE [device_id] = @deviceId";
            }
        }

        public override string GetDeviceUsersByLogins
        {
            get
            {
                return "SELECT * FROM DeviceUsers WHERE [device_id] = @deviceId AND login IN (@logins)";
            }
        }

        /// <summary>
        /// Looks up one user by exact login within the device; no row comes back when the login is
        /// absent.
        /// </summary>
        public override string GetDeviceUser
        {
            get
            {
                return "SELECT * FROM DeviceUsers WHERE [device_id] = @deviceId AND login = @login";
            }
        }

        /// <summary>
        /// Acts as an upsert in one batch: it first updates the device's policy row and inserts one
        /// only when nothing was updated.
        /// </summary>
        public override string InsertOrUpdatePasswordPolicy
        {
            get
            {
                // @@ROWCOUNT reports the statement just before it, so the INSERT must follow the
                // UPDATE directly; for a device with no policy row the UPDATE touches 0 rows and
                // the INSERT creates one, while on a second call with the same device the UPDATE
                // touches 1 row and the INSERT is skipped.
                return @"UPDATE [dbo].[DeviceUserPasswordSettings]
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
            }
        }

        /// <summary>
        /// Returns the whole password policy row for the device, or no row if the upsert above has
        /// never run for it.
        /// </summary>
        public override string SelectPasswordPolicy
        {
            get
            {
                return "SELECT * FROM DeviceUserPasswordSettings WHERE device_id = @deviceId";
            }
        }

        public override string InsertOrUpdateAccountLockout
        {
            get
            {
                return @"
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
            }
        }

        /// <summary>
        /// Reads back the lockout row written by InsertOrUpdateAccountLockout, returning every
        /// column.
        /// </summary>
        public override string SelectAccountLockout
        {
            get
            {
                return "SELECT * FROM DeviceUserLockoutSettings WHERE device_id = @deviceId";
            }
        }

        #region Ldap Device
        /// <summary>
        /// Network group reads and saves come from Query.Queries, not from text written in this
        /// class.
        /// </summary>
        internal override string SelectNetworkGroups => Query.Queries.SelectNetworkGroups;

        internal override string SaveNetworkGroup => Query.Queries.SaveNetworkGroup;

        /// <summary>
        /// Builds its statement from the given group ids through Query.Queries, so the text varies
        /// with the collection passed in.
        /// </summary>
        internal override string DeleteNetworkGroups(IEnumerable<uint> groupIds) => Query.Queries.DeleteNetworkGroups(groupIds);

        /// <summary>
        /// Clears every network group of the device regardless of id.
        /// </summary>
        internal override string DeleteAllNetworkGroups =>
            @"DELETE FROM [DeviceNetworkGroup]
            WHERE [device_id] = @deviceId";

        /// <summary>
        /// Also built by Query.Queries from the ids supplied, and the counterpart of
        /// DeleteNetworkGroups for keeping only the listed groups.
        /// </summary>
        internal override string DeleteAllNetworkGroupsExceptGroupIds(IEnumerable<uint> groupIds) => Query.Queries.DeleteAllNetworkGroupsExceptGroupIds(groupIds);

        /// <summary>
        /// The LEFT JOIN keeps the authentication row even when the device has no
        /// DeviceNetworkGroupSetting row, in which case enable_group_authorization comes back NULL;
        /// with no DeviceAuthenticationSetting row for the device the query returns nothing.
        /// </summary>
        internal override string SelectAuthenticationSetting =>
            @"SELECT                 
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
        /// Stores every authentication column except enable_group_authorization, which belongs to
        /// DeviceNetworkGroupSetting and is written through the network group setting statements.
        /// </summary>
        internal override string InsertAuthenticationSetting =>
            @"INSERT INTO [DeviceAuthenticationSetting]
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
        /// Overwrites all authentication columns of the device's existing row; it adds no row when
        /// none exists, which is what InsertAuthenticationSetting is for.
        /// </summary>
        internal override string UpdateAuthenticationSetting =>
            @"UPDATE [DeviceAuthenticationSetting]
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
        /// The combined save text is taken from Query.Queries and is separate from the explicit
        /// insert and update above.
        /// </summary>
        internal override string SaveAuthenticationSetting => Query.Queries.SaveAuthenticationSetting;

        /// <summary>
        /// Removes only the authentication row, leaving any DeviceNetworkGroupSetting row that
        /// SelectAuthenticationSetting joins in.
        /// </summary>
        internal override string DeleteAuthenticationSetting =>
            @"DELETE FROM [DeviceAuthenticationSetting]
            WHERE [device_id] = @deviceId";


        /// <summary>
        /// Reads the single group authorization flag on its own, without the authentication columns
        /// joined in above.
        /// </summary>
        internal override string SelectNetworkGroupSetting =>
            @"SELECT
                [enable_group_authorization]
            FROM [DeviceNetworkGroupSetting]
            WHERE [device_id] = @deviceId";

        /// <summary>
        /// Creates the group setting row for a device, and with it the value
        /// SelectAuthenticationSetting picks up through its join.
        /// </summary>
        internal override string InsertNetworkGroupSetting =>
            @"INSERT INTO [DeviceNetworkGroupSetting]
            ([device_id]
            ,[enable_group_authorization])
            VALUES
            (@deviceId
            ,@enable_group_authorization)";

        /// <summary>
        /// Changes the flag on an existing row only; a device with no row is left unchanged.
        /// </summary>
        internal override string UpdateNetworkGroupSetting =>
            @"UPDATE [DeviceNetworkGroupSetting]
            SET 
                [enable_group_authorization] = @enable_group_authorization
            WHERE [device_id] = @deviceId";

        internal override string DeleteNetworkGroupSetting =>
            @"DELETE FROM [DeviceNetworkGroupSetting]
            WHERE [device_id] = @deviceId";

        /// <summary>
        /// As with SaveAuthenticationSetting, the save text comes from Query.Queries.
        /// </summary>
        internal override string SaveNetworkGroupSetting => Query.Queries.SaveNetworkGroupSetting;

        /// <summary>
        /// Returns only domain names, one row per stored domain of the device.
        /// </summary>
        internal override string SelectDeviceDomains =>
            @"SELECT [name]
            FROM [DeviceAuthenticationDomain]
            WHERE device_id = @deviceId";

        internal override string InsertDeviceDomains =>
            @"INSERT INTO [DeviceAuthenticationDomain]
           ([device_id]
           ,[name])
            VALUES
           (@deviceId
           ,@name)";

        /// <summary>
        /// Removes every stored domain of the device, as the filter is device_id alone.
        /// </summary>
        internal override string DeleteDeviceDomains =>
            @"DELETE FROM [DeviceAuthenticationDomain]
            WHERE device_id = @deviceId";
        #endregion


    }
}
