/*
 * Turns rows from an IDataReader into device-user domain objects: simple-login entries, password
 * maps, users, document box owners, and password-policy and lockout settings. List methods call
 * Read until it returns false and map each row with a single-row helper. The settings methods read
 * only the first row and return null when there is none. Required columns are read through
 * GetOrdinal with the reader's typed getters, optional ones through the Nullable extension
 * readers. The single-row helpers do not advance the reader, so callers must position it first.
 */
using System.Collections.Generic;
using System.Data;
using System.Linq;
using OBROVIK.DataAccess.DbController.Extensions;
using OBROVIK.Utility.DomainModel.DeviceUsersManagement.Authentication;
using OBROVIK.Utility.DomainModel.DeviceUsersManagement.Enums;
using OBROVIK.Utility.DomainModel.DeviceUsersManagement.SimpleLoginKeys;
using OBROVIK.Utility.DomainModel.DeviceUsersManagement.Users;
using OBROVIK.Utility.DomainModel.DocumentBox;

namespace OBROVIK.DataAccess.Data.DeviceUserManagement.Converters
{
    internal static class DeviceUsersConverter
    {
        /// <summary>
        /// Consumes the reader to its end; an empty result yields an empty list, never null.
        /// </summary>
        internal static IEnumerable<SimpleLoginValue> GetSimpleLoginValues(IDataReader dataReader)
        {
            var result = new List<SimpleLoginValue>();

            while(dataReader.Read())
            {
                var r = GetSimpleLoginValue(dataReader);
                result.Add(r);
            }

            return result;
        }

        /// <summary>
        /// Maps the row the reader currently points at without calling Read. icon_id is read with
        /// GetByte, so the column must hold a byte-sized value, and authentication_mode is
        /// converted to AuthenticationType by the GetEnum extension.
        /// </summary>
        internal static SimpleLoginValue GetSimpleLoginValue(IDataReader dataReader)
        {
            return new SimpleLoginValue
            {
                Id = dataReader.GetInt32(dataReader.GetOrdinal("id")),
                IconId = dataReader.GetByte(dataReader.GetOrdinal("icon_id")),
                Name = dataReader.GetStringNullable("name"),
                AuthenticationMode = dataReader.GetEnum<AuthenticationType>("authentication_mode"),
                LoginUserName = dataReader.GetString(dataReader.GetOrdinal("login_user_name")),
                LoginUserNameId = dataReader.GetInt32(dataReader.GetOrdinal("login_user_name_id")),
                PasswordLogin = dataReader.GetBoolean(dataReader.GetOrdinal("is_password_login")),
                IsLocalDefaultAdmin = dataReader.GetBoolean(dataReader.GetOrdinal("is_local_default_admin")),
            };
        }

        /// <summary>
        /// Maps each simple-login id to its login password. Dictionary.Add throws ArgumentException
        /// if two rows share an id, so the query must return each id once.
        /// </summary>
        internal static Dictionary<int, string> GetSimpleLoginPasswords(IDataReader dataReader)
        {
            var result = new Dictionary<int, string>();

            while(dataReader.Read())
            {
                int id = dataReader.GetInt32(dataReader.GetOrdinal("id"));
                var pass = dataReader.GetStringNullable("login_password");
                result.Add(id, pass);
            }

            return result;
        }

        /// <summary>
        /// Maps each login to its password, keeping only the first row per login: rows (a, x) then
        /// (a, y) give a → x. Keys use the default ordinal, case-sensitive comparer, so logins that
        /// differ only in case stay separate entries.
        /// </summary>
        internal static Dictionary<string, string> GetDeviceUsersPasswords(IDataReader dataReader)
        {
            var result = new Dictionary<string, string>();

            while(dataReader.Read())
            {
                var login = dataReader.GetString(dataReader.GetOrdinal("login"));
                var pass = dataReader.GetStringNullable("pass");

                if (!result.ContainsKey(login))
                {
                    result.Add(login, pass);
                }
            }

            return result;
        }

        /// <summary>
        /// Reads every row through GetUsers and returns the first user, or null when the reader has
        /// no rows.
        /// </summary>
        internal static DeviceUser GetUser(IDataReader dataReader)
        {
            return GetUsers(dataReader).FirstOrDefault();
        }

        internal static IEnumerable<DeviceUser> GetUsers(IDataReader dataReader)
        {
            var result = new List<DeviceUser>();

            while(dataReader.Read())
            {
                var r = GetOneUser(dataReader);
                result.Add(r);
            }

            return result;
        }

        /// <summary>
        /// Builds one owner per row. For the default admin the login is cleared to null while the
        /// name is kept.
        /// </summary>
        internal static IEnumerable<DocumentBoxOwner> GetUsersWithDefaultAdmin(IDataReader dataReader)
        {
            var result = new List<DocumentBoxOwner>();

            while(dataReader.Read())
            {
                var r = new DocumentBoxOwner();
                r.Login = dataReader.GetString(dataReader.GetOrdinal("login"));
                r.UserName = dataReader.GetStringNullable("name");

                if (dataReader.GetBoolean(dataReader.GetOrdinal("is_default_admin")))
                {
                    r.Login = null;
                }

                result.Add(r);
            }

            return result;
        }

        /// <summary>
        /// Reads only the first row and returns null when there is none. Each Use flag requires
        /// UsePasswordPolicy to be exactly true, so null or false turns it off. It also requires
        /// the value to differ from 0 under lifted comparison: an age of 90 gives true, 0 gives
        /// false, and a NULL age also gives true because null != 0.
        /// </summary>
        internal static PasswordPolicySettings GetPasswordPolicySettings(IDataReader dataReader)
        {
            if (!dataReader.Read())
            {
                return null;
            }

            var result = new PasswordPolicySettings();
            result.UsePasswordPolicy = dataReader.GetBooleanNullable("use_password_policy");
            result.MaximumPasswordAge = dataReader.GetIntNullable("maximum_password_age");
            result.UseMaximumPasswordAge = (result.UsePasswordPolicy == true && result.MaximumPasswordAge != 0);
            result.MinimumPasswordLength = dataReader.GetIntNullable("minimum_password_length");
            result.UseMinimumPasswordLength = (result.UsePasswordPolicy == true && result.MinimumPasswordLength != 0);
            result.NoMoreTwoIdenticalCharaters = dataReader.GetBooleanNullable("no_more_two_identical_chars");
            result.AtLeastOneUppercase = dataReader.GetBooleanNullable("one_uppercase");
            result.AtLeastOneLowercase = dataReader.GetBooleanNullable("one_lowercase");
            result.AtLeastOneNumber = dataReader.GetBooleanNullable("one_number");
            result.AtLeastOneSymbol = dataReader.GetBooleanNullable("one_symbol");

            return result;
        }

        /// <summary>
        /// Reads the first row only and returns null when no row exists. Every field is read with a
        /// nullable reader and stored in the object as it comes.
        /// </summary>
        internal static AccountLockoutSettings GetAccountLockoutSettings(IDataReader dataReader)
        {
            if (!dataReader.Read())
            {
                return null;
            }

            return new AccountLockoutSettings
            {
                Enable = dataReader.GetBooleanNullable("enable"),
                Duration = dataReader.GetIntNullable("duration"),
                Retries = dataReader.GetIntNullable("retries"),
                Target = dataReader.GetEnumNullable<LockoutTarget>("target"),
            };
        }

        /// <summary>
        /// Maps the current row to a DeviceUser without advancing the reader. login, account_id,
        /// language and all the boolean flags use the typed getters, while name, password, email,
        /// ID card and default-screen fields use the nullable readers. The three restriction enums
        /// go through GetEnum.
        /// </summary>
        private static DeviceUser GetOneUser(IDataReader dataReader)
        {
            return new DeviceUser
            {
                UserLogin = dataReader.GetString(dataReader.GetOrdinal("login")),
                UserName = dataReader.GetStringNullable("name"),
                UserNameKana = dataReader.GetStringNullable("name_kana"),
                UserPassword = dataReader.GetStringNullable("pass"),
                UserEmail = dataReader.GetStringNullable("email"),
                AllowAdministratorAccess = dataReader.GetBoolean(dataReader.GetOrdinal("allow_admin_access")),
                IsAllowAdministratorAccessEnabled = dataReader.GetBoolean(dataReader.GetOrdinal("allow_admin_access_enabled")),
                UserAccountId = dataReader.GetString(dataReader.GetOrdinal("account_id")),
                UserLanguage = dataReader.GetString(dataReader.GetOrdinal("language")),
                DefaultScreen = dataReader.GetStringNullable("def_screen"),
                DefaultAddressBook = dataReader.GetStringNullable("def_address_book"),
                DefaultScreenForSendFax = dataReader.GetStringNullable("def_screen_for_send_fax"),
                IdCardInformation = dataReader.GetStringNullable("id_card_information"),
                DefaultScreenForFavoritesApplication = dataReader.GetStringNullable("def_screen_favorites_appl"),
                DefaultApplication = dataReader.GetStringNullable("def_application"),
                IsDefaultApplicationEnabaled = dataReader.GetBoolean(dataReader.GetOrdinal("def_appl_enbaled")),
                RestrPrintBlackAndWhite = dataReader.GetBoolean(dataReader.GetOrdinal("restr_print")),
                RestrPrintFullColor = dataReader.GetBoolean(dataReader.GetOrdinal("restr_print_color")),
                RestrCopyBlackAndWhite = dataReader.GetBoolean(dataReader.GetOrdinal("restr_copy")),
                RestrCopySingleColor = dataReader.GetBoolean(dataReader.GetOrdinal("restr_copy_color")),
                RestrCopyFullColor = dataReader.GetBoolean(dataReader.GetOrdinal("restr_copy_full_color")),
                RestrFaxTX = dataReader.GetBoolean(dataReader.GetOrdinal("restr_fax_tx")),
                RestrSend = dataReader.GetBoolean(dataReader.GetOrdinal("restr_send")),
                RestrStoreInBox = dataReader.GetBoolean(dataReader.GetOrdinal("restr_store_in_box")),
                RestrStoringInMemory = dataReader.GetBoolean(dataReader.GetOrdinal("restr_store_in_memory")),
                RestrDuplex = dataReader.GetEnum<DuplexRestriction>("restr_duplex"),
                RestrCombine = dataReader.GetEnum<CombineRestriction>("restr_combine"),
                RestrEcoPrint = dataReader.GetEnum<EcoPrintRestriction>("restr_eco_print"),
                IsIdCardActivated = dataReader.GetBoolean(dataReader.GetOrdinal("is_id_card_activated")),
                IsDefaultAdmin = dataReader.GetBoolean(dataReader.GetOrdinal("is_default_admin")),
            };
        }
    }
}
