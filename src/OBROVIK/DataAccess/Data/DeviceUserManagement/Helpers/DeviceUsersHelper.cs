/*
 * Builds parameter arrays for device-user commands covering simple login keys, device users,
 * password-policy settings and account-lockout settings, each keyed by deviceId. Methods that take
 * a set of logins or ids turn it into a string array. They pass that array, with a placeholder
 * token and the query text, to the inherited CreateListParams, which returns an
 * IDbDataParameterForList instead of a plain array. Parameter names must match the ones the
 * command text uses.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using OBROVIK.DataAccess.DbController.Common;
using OBROVIK.DataAccess.DbController.Controller;
using OBROVIK.DataAccess.DbController.Models;
using OBROVIK.Utility.DomainModel.DeviceUsersManagement.SimpleLoginKeys;
using OBROVIK.Utility.DomainModel.DeviceUsersManagement.Users;

namespace OBROVIK.DataAccess.Data.DeviceUserManagement.Helpers
{
    /// <summary>
    /// Derives from BaseDbParamsHelper for CreateListParams; the other methods are static and build
    /// their parameters directly.
    /// </summary>
    internal class DeviceUsersHelper : BaseDbParamsHelper
    {
        /// <summary>
        /// Same single deviceId parameter as DbParamsHelper.CreateDeviceIdParams.
        /// </summary>
        internal static IDbDataParameter[] DeviceParam(IDbController dbController, string deviceId)
        {
            return new IDbDataParameter[]
            {
                dbController.CreateParameter("deviceId", deviceId),
            };
        }


        internal static IDbDataParameter[] InsertSimpleKeyParams(
            IDbController dbController, string deviceId, SimpleLoginValue key)
        {
            // AuthenticationMode is sent as its underlying int. The PasswordLogin and
            // IsLocalDefaultAdmin flags go through Convert.ToInt32, so a true flag is sent as 1
            // and a false one as 0 rather than as booleans. The login password is passed exactly
            // as held on the key.
            return new IDbDataParameter[]
            {
                dbController.CreateParameter("deviceId", deviceId),
                dbController.CreateParameter("id", key.Id),
                dbController.CreateParameter("icon_id", key.IconId),
                dbController.CreateParameter("name", key.Name),
                dbController.CreateParameter("authentication_mode", (int)key.AuthenticationMode),
                dbController.CreateParameter("login_user_name", key.LoginUserName),
                dbController.CreateParameter("login_password", key.LoginPassword),
                dbController.CreateParameter("login_user_name_id", key.LoginUserNameId),
                dbController.CreateParameter("is_password_login", Convert.ToInt32(key.PasswordLogin)),
                dbController.CreateParameter("is_local_default_admin", Convert.ToInt32(key.IsLocalDefaultAdmin)),
            };
        }


        /// <summary>
        /// Pairs deviceId with one login for single-user lookups.
        /// </summary>
        internal static IDbDataParameter[] GetUserParam(IDbController dbController, string deviceId, string login)
        {
            return new IDbDataParameter[]
            {
                dbController.CreateParameter("deviceId", deviceId),
                dbController.CreateParameter("login", login),
            };
        }


        /// <summary>
        /// Takes a NewDeviceUser, so every user field, including the password, restrictions and
        /// default-screen choices, is supplied in one array.
        /// </summary>
        internal static IDbDataParameter[] InsertDeviceUserParams(
            IDbController dbController, string deviceId, NewDeviceUser user)
        {
            // One parameter per user field, with deviceId first. Names such as def_appl_enbaled
            // and id_Card_information must match the command text exactly. Unlike in
            // InsertSimpleKeyParams, flags such as allow_admin_access and is_default_admin are
            // passed without conversion to int.
            return new IDbDataParameter[]
            {
                dbController.CreateParameter("deviceId", deviceId),
                dbController.CreateParameter("login", user.UserLogin),
                dbController.CreateParameter("name", user.UserName),
                dbController.CreateParameter("name_kana", user.UserNameKana),
                dbController.CreateParameter("pass", user.UserPassword),
                dbController.CreateParameter("email", user.UserEmail),
                dbController.CreateParameter("allow_admin_access", user.AllowAdministratorAccess),
                dbController.CreateParameter("allow_admin_access_enabled", user.IsAllowAdministratorAccessEnabled),
                dbController.CreateParameter("account_id", user.UserAccountId),
                dbController.CreateParameter("language", user.UserLanguage),
                dbController.CreateParameter("def_screen", user.DefaultScreen),
                dbController.CreateParameter("def_address_book", user.DefaultAddressBook),
                dbController.CreateParameter("def_screen_for_send_fax", user.DefaultScreenForSendFax),
                dbController.CreateParameter("id_Card_information", user.IdCardInformation),
                dbController.CreateParameter("def_screen_favorites_appl", user.DefaultScreenForFavoritesApplication),
                dbController.CreateParameter("def_application", user.DefaultApplication),
                dbController.CreateParameter("def_appl_enbaled", user.IsDefaultApplicationEnabaled),
                dbController.CreateParameter("restr_print", user.RestrPrintBlackAndWhite),
                dbController.CreateParameter("restr_print_color", user.RestrPrintFullColor),
                dbController.CreateParameter("restr_copy", user.RestrCopyBlackAndWhite),
                dbController.CreateParameter("restr_copy_color", user.RestrCopySingleColor),
                dbController.CreateParameter("restr_copy_full_color", user.RestrCopyFullColor),
                dbController.CreateParameter("restr_fax_tx", user.RestrFaxTX),
                dbController.CreateParameter("restr_send", user.RestrSend),
                dbController.CreateParameter("restr_store_in_box", user.RestrStoreInBox),
                dbController.CreateParameter("restr_store_in_memory", user.RestrStoringInMemory),
                dbController.CreateParameter("restr_duplex", user.RestrDuplex),
                dbController.CreateParameter("restr_combine", user.RestrCombine),
                dbController.CreateParameter("restr_eco_print", user.RestrEcoPrint),
                dbController.CreateParameter("is_id_card_activated", user.IsIdCardActivated),
                dbController.CreateParameter("is_default_admin", user.IsDefaultAdmin),
                dbController.CreateParameter("is_default_device_admin", user.IsDefaultDeviceAdmin)
            };
        }


        internal static IDbDataParameterForList GetUsersParam(
            IDbController dbController, string deviceId, List<string> logins, string query)
        {
            // Copies the logins into an array and hands them, with the @logins token and the
            // query, to CreateListParams.
            return CreateListParams(
                dbController, logins.ToArray(), "@logins", query);
        }


        internal static IDbDataParameterForList GetSimpleLoginKeysParams(
            IDbController dbController, IEnumerable<int> ids, string query)
        {
            // CreateListParams takes strings, so each id is formatted with ToString: ids 3 and 12
            // become "3" and "12". An empty sequence gives an empty array.
            var idsArray = ids.Select(id => id.ToString()).ToArray();

            return CreateListParams(dbController, idsArray, "@ids", query);
        }


        internal static IDbDataParameterForList GetUsersParams(
            IDbController dbController, IEnumerable<string> logins, string query)
        {
            // ToArray enumerates the logins once, so a lazy sequence is not run again later. This
            // overload differs from GetUsersParam in taking any IEnumerable and no deviceId.
            var loginsArray = logins.ToArray();

            return CreateListParams(
                dbController, loginsArray, "@logins", query);
        }

        /// <summary>
        /// The settings type is written fully qualified; it lives in the Authentication namespace
        /// alongside DeviceAuthenticationSettings.
        /// </summary>
        internal static IDbDataParameter[] InsertPasswordPolicySettings(IDbController dbController, string deviceId, Utility.DomainModel.DeviceUsersManagement.Authentication.PasswordPolicySettings settings)
        {
            // Maps each PasswordPolicySettings property to its snake_case parameter, with deviceId
            // first; values are passed unconverted.
            return new IDbDataParameter[]
            {
                dbController.CreateParameter("deviceId", deviceId),
                dbController.CreateParameter("use_password_policy", settings.UsePasswordPolicy),
                dbController.CreateParameter("maximum_password_age", settings.MaximumPasswordAge),
                dbController.CreateParameter("minimum_password_length", settings.MinimumPasswordLength),
                dbController.CreateParameter("no_more_two_identical_chars", settings.NoMoreTwoIdenticalCharaters),
                dbController.CreateParameter("one_uppercase", settings.AtLeastOneUppercase),
                dbController.CreateParameter("one_lowercase", settings.AtLeastOneLowercase),
                dbController.CreateParameter("one_number", settings.AtLeastOneNumber),
                dbController.CreateParameter("one_symbol", settings.AtLeastOneSymbol),
            };
        }

        internal static IDbDataParameter[] InsertAccountLockoutSettings(IDbController dbController, string deviceId, Utility.DomainModel.DeviceUsersManagement.Authentication.AccountLockoutSettings settings)
        {
            // Enable, Duration, Retries and Target are passed as held on AccountLockoutSettings,
            // with deviceId first.
            return new IDbDataParameter[]
            {
                dbController.CreateParameter("deviceId", deviceId),
                dbController.CreateParameter("enable", settings.Enable),
                dbController.CreateParameter("duration", settings.Duration),
                dbController.CreateParameter("retries", settings.Retries),
                dbController.CreateParameter("target", settings.Target)
            };
        }

    }
}
