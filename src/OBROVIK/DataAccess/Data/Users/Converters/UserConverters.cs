/*
 * Turns rows from an IDataReader into user objects, login and id pairs, and single values such as
 * counts, hashes and timestamps. Most mappers pass a per-row lambda to GetListFromDataReader,
 * which reads every remaining row. The single-value methods loop over all rows too and keep the
 * last value, except PasswordHash, UserIsNotRegistered and UserIdFrom, which read only the first
 * row. Each call moves the reader it is given forward, so a reader used by one method has no rows
 * left for the next. Lock and expiry flags are worked out against the local clock at the moment of
 * mapping.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using OBROVIK.DataAccess.Data.Users.Models;
using OBROVIK.Utility.DomainModel.Auth.Enums;
using OBROVIK.Utility.DomainModel.Users;
using OBROVIK.Utility.DomainModel.Users.Enums;
using OBROVIK.DataAccess.DbController.Extensions;
using OBROVIK.Utility.DomainModel.Auth;

namespace OBROVIK.DataAccess.Data.Users.Converters
{
    public class UserConverters
    {
        /// <summary>
        /// Builds one User per row. Optional text columns are checked for DBNull and left unset
        /// when null. Email, login, id, dates, lock flag and failed-attempt count are read with no
        /// null check, so these columns must hold values.
        /// </summary>
        public static List<User> UsersFrom(IDataReader dataReader)
        {
            return GetListFromDataReader(dataReader, d =>
            {
                User user = new User();

                if (!d.IsDBNull(d.GetOrdinal("user_description")))
                    user.Description = d.GetString(d.GetOrdinal("user_description"));

                user.EmailAddress = d.GetString(d.GetOrdinal("email_address"));

                if (!d.IsDBNull(d.GetOrdinal("first_name")))
                    user.FirstName = d.GetString(d.GetOrdinal("first_name"));

                if (!d.IsDBNull(d.GetOrdinal("last_name")))
                    user.LastName = d.GetString(d.GetOrdinal("last_name"));

                if (!d.IsDBNull(d.GetOrdinal("mobile_number")))
                    user.MobileNumber = d.GetString(d.GetOrdinal("mobile_number"));

                if (!d.IsDBNull(d.GetOrdinal("organization_name")))
                    user.OrganizationName = d.GetString(d.GetOrdinal("organization_name"));

                if (!d.IsDBNull(d.GetOrdinal("phone_number")))
                    user.PhoneNumber = d.GetString(d.GetOrdinal("phone_number"));

                user.UserId = d.GetInt32(d.GetOrdinal("user_id"));

                if (!d.IsDBNull(d.GetOrdinal("language")))
                    user.Language = d.GetString(d.GetOrdinal("language"));

                // ToUniversalTime treats a value of Unspecified kind as local time. On a UTC+2
                // server, a stored 12:00 becomes 10:00 UTC.
                user.RegistrationDate = d.GetDateTime(d.GetOrdinal("registration_date")).ToUniversalTime();
                user.LastLogin = d.GetDateTime(d.GetOrdinal("last_login_date")).ToUniversalTime();
                user.UpdateDate = d.GetDateTime(d.GetOrdinal("update_date")).ToUniversalTime();

                user.Login = d.GetString(d.GetOrdinal("login"));
                user.Role = d.GetEnum<UserRoles>("user_role");
                user.IsUserLocked = d.GetBoolean(d.GetOrdinal("is_locked"));

                // A permanent lock in is_locked wins, and temp_lock_until is not read for such a
                // user. Otherwise the user counts as locked only while the temporary lock lies in
                // the future. For example, with temp_lock_until at 10:30 and a local time of 10:00
                // the user is locked, and at 10:31 the user is not.
                if (!user.IsUserLocked)
                {
                    var lockUntilDatetime = d.GetDateTimeNullable("temp_lock_until");

                    if (lockUntilDatetime is not null)
                    {
                        user.IsUserLocked = lockUntilDatetime > DateTime.Now;
                    }
                }

                // The expiry check compares the raw stored value with local DateTime.Now before
                // the value is converted to UTC for storage on the User. When the column is null,
                // IsPasswordExpired and PasswordExpiration keep the User's defaults.
                var passwordExpirationDate = d.GetDateTimeNullable("password_expiration");

                if (passwordExpirationDate is not null)
                {
                    user.IsPasswordExpired = passwordExpirationDate < DateTime.Now;
                    user.PasswordExpiration = passwordExpirationDate.Value.ToUniversalTime();
                }

                user.FailedLoginAttempts = d.GetInt32(d.GetOrdinal("access_failed_count"));
                user.PasswordChangeReason = d.GetEnum<PasswordChangeReason>("password_change_reason");

                return user;
            });
        }

        /// <summary>
        /// Uses the same row mapping as UsersFrom but keeps only the first row. It returns null
        /// when the reader has no rows, so callers must check for null.
        /// </summary>
        public static User UserFrom(IDataReader dataReader)
        {
            List<User> userList = GetListFromDataReader(dataReader, d =>
            {
                User user = new User();

                if (!d.IsDBNull(d.GetOrdinal("user_description")))
                    user.Description = d.GetString(d.GetOrdinal("user_description"));

                user.EmailAddress = d.GetString(d.GetOrdinal("email_address"));

                if (!d.IsDBNull(d.GetOrdinal("first_name")))
                    user.FirstName = d.GetString(d.GetOrdinal("first_name"));

                if (!d.IsDBNull(d.GetOrdinal("last_name")))
                    user.LastName = d.GetString(d.GetOrdinal("last_name"));

                if (!d.IsDBNull(d.GetOrdinal("mobile_number")))
                    user.MobileNumber = d.GetString(d.GetOrdinal("mobile_number"));

                if (!d.IsDBNull(d.GetOrdinal("organization_name")))
                    user.OrganizationName = d.GetString(d.GetOrdinal("organization_name"));

                if (!d.IsDBNull(d.GetOrdinal("phone_number")))
                    user.PhoneNumber = d.GetString(d.GetOrdinal("phone_number"));

                user.UserId = d.GetInt32(d.GetOrdinal("user_id"));

                if (!d.IsDBNull(d.GetOrdinal("language")))
                    user.Language = d.GetString(d.GetOrdinal("language"));

                user.RegistrationDate = d.GetDateTime(d.GetOrdinal("registration_date")).ToUniversalTime();
                user.LastLogin = d.GetDateTime(d.GetOrdinal("last_login_date")).ToUniversalTime();
                user.UpdateDate = d.GetDateTime(d.GetOrdinal("update_date")).ToUniversalTime();

                user.Login = d.GetString(d.GetOrdinal("login"));
                user.Role = d.GetEnum<UserRoles>("user_role");
                user.IsUserLocked = d.GetBoolean(d.GetOrdinal("is_locked"));

                if (!user.IsUserLocked)
                {
                    var lockUntilDatetime = d.GetDateTimeNullable("temp_lock_until");

                    if (lockUntilDatetime is not null)
                    {
                        user.IsUserLocked = lockUntilDatetime > DateTime.Now;
                    }
                }

                var passwordExpirationDate = d.GetDateTimeNullable("password_expiration");

                if (passwordExpirationDate is not null)
                {
                    user.IsPasswordExpired = passwordExpirationDate < DateTime.Now;
                    user.PasswordExpiration = passwordExpirationDate.Value.ToUniversalTime();
                }

                user.FailedLoginAttempts = d.GetInt32(d.GetOrdinal("access_failed_count"));
                user.PasswordChangeReason = d.GetEnum<PasswordChangeReason>("password_change_reason");

                return user;
            });

            return userList.FirstOrDefault();
        }

        /// <summary>
        /// Returns false both when there is no row and when the first row's login is empty. Rows
        /// after the first are read but ignored.
        /// </summary>
        public static bool IsExistFrom(IDataReader dataReader)
        {
            List<string> stringList = GetListFromDataReader(dataReader, d =>
            {
                return d.GetString(d.GetOrdinal("login"));
            });

            return !string.IsNullOrEmpty(stringList.FirstOrDefault());
        }

        /// <summary>
        /// Returns null when no row comes back. If several rows come back, the first one is used.
        /// </summary>
        public static UserLoginInfo UserHashAndIdFrom(IDataReader dataReader)
        {
            List<UserLoginInfo> userInfoList = GetListFromDataReader(dataReader, d =>
            {
                return new UserLoginInfo()
                {
                    HashPass = d.GetString(d.GetOrdinal("password_hash")),
                    UserId = d.GetInt32(d.GetOrdinal("user_id"))
                };
            });

            return userInfoList.FirstOrDefault();
        }

        /// <summary>
        /// Reads only the first row and returns null when there is none. This differs from
        /// GetPasswordHash, which returns an empty string in that case.
        /// </summary>
        public static string PasswordHash(IDataReader dataReader)
        {
            return GetObjectFromDataReader(dataReader, d =>
            {
                return d.GetString(d.GetOrdinal("password_hash"));
            });
        }

        /// <summary>
        /// Keeps the value from the last row read and gives 0 when the reader has no rows.
        /// </summary>
        public static int GetTotalUserCount(IDataReader dataReader)
        {
            var userCount = 0;

            while (dataReader.Read())
            {
                userCount = dataReader.GetInt32(dataReader.GetOrdinal("user_count"));
            }

            return userCount;
        }

        /// <summary>
        /// Works the same way as GetTotalUserCount. No rows give 0, and otherwise the last row's
        /// count is returned.
        /// </summary>
        public static int GetAccessFailedCount(IDataReader dataReader)
        {
            var accessFailedCount = 0;

            while (dataReader.Read())
            {
                accessFailedCount = dataReader.GetInt32(dataReader.GetOrdinal("access_failed_count"));
            }

            return accessFailedCount;
        }

        /// <summary>
        /// Keeps the last non-null uuid_active_time. A later row with a null value does not clear
        /// an earlier value. Null is returned when no row has a value. Unlike the User dates, this
        /// value is returned without conversion to UTC.
        /// </summary>
        public static DateTime? IsResetLinkLocked(IDataReader dataReader)
        {
            DateTime? uuidActiveTime = null;          

            while (dataReader.Read())
            {
                if (!dataReader.IsDBNull(dataReader.GetOrdinal("uuid_active_time")))
                {
                    uuidActiveTime = dataReader.GetDateTime(dataReader.GetOrdinal("uuid_active_time"));
                }
            }

            return uuidActiveTime;
        }

        /// <summary>
        /// No rows give an empty string, not null. With several rows, the last row's hash is
        /// returned.
        /// </summary>
        public static string GetPasswordHash(IDataReader dataReader)
        {
            string passwordHash = string.Empty;

            while (dataReader.Read())
            {
                passwordHash = dataReader.GetString(dataReader.GetOrdinal("password_hash"));
            }

            return passwordHash;
        }

        public static List<string> UserLoginsFrom(IDataReader dataReader)
        {
            return GetListFromDataReader(dataReader, d =>
            {
                return d.GetString(d.GetOrdinal("login"));
            });
        }

        /// <summary>
        /// All rows are read through UserLoginsFrom, and the first login is returned. An empty
        /// result becomes an empty string, so callers never receive null.
        /// </summary>
        public static string GetUserLogin(IDataReader dataReader)
        {
            var userLogins = UserLoginsFrom(dataReader);

            return userLogins.FirstOrDefault() ?? string.Empty;
        }

        /// <summary>
        /// Maps every row to an id and login pair in reader order. Both columns are read with no
        /// null check.
        /// </summary>
        public static List<UserBaseInfo> UserBaseInfosFrom(IDataReader dataReader)
        {
            var userInfoList = new List<UserBaseInfo>();

            while (dataReader.Read())
            {
                var userInfo = new UserBaseInfo
                {
                    UserId = dataReader.GetInt32(dataReader.GetOrdinal("user_id")),
                    Login = dataReader.GetString(dataReader.GetOrdinal("login"))
                };

                userInfoList.Add(userInfo);
            }

            return userInfoList;
        }

        /// <summary>
        /// Returns true only when a row exists and its user_id is null. When there is no row at
        /// all, the result is false, so "not registered" is not the same as "nothing found".
        /// </summary>
        internal static bool UserIsNotRegistered(IDataReader dataReader)
        {
            if (dataReader.Read())
                return dataReader.GetIntNullable("user_id") == null;

            return false;
        }

        /// <summary>
        /// Reads user_id from the first row without checking the result of Read. The reader must
        /// return at least one row.
        /// </summary>
        internal static int UserIdFrom(IDataReader dataReader)
        {
            dataReader.Read();

            return dataReader.GetInt32(dataReader.GetOrdinal("user_id"));
        }

        public static Dictionary<int, string> DomainUserSids(IDataReader dataReader)
        {
            var sids = new Dictionary<int, string>();

            while (dataReader.Read())
            {
                int userId = dataReader.GetInt32(dataReader.GetOrdinal("user_id"));
                string sid = dataReader.GetString(dataReader.GetOrdinal("sid"));

                // Dictionary.Add throws on a repeated key, so each user_id may appear only once in
                // the result set.
                sids.Add(userId, sid);
            }

            return sids;
        }

        /// <summary>
        /// The class constraint makes default(T) null, which is what the method returns when there
        /// is no row. Only the first row is mapped, and any later rows stay unread on the reader.
        /// </summary>
        private static T GetObjectFromDataReader<T>(IDataReader dataReader, Func<IDataReader, T> map) where T : class
        {
            T result = default(T);

            if (dataReader.Read())
            {
                result = map(dataReader);
            }

            return result;
        }

        /// <summary>
        /// Calls map once per row while Read returns true and keeps the rows in reader order. An
        /// empty reader gives an empty list, never null. The reader is positioned on the current
        /// row when map runs, so map must read from it and must not advance it.
        /// </summary>
        private static List<T> GetListFromDataReader<T>(IDataReader dataReader, Func<IDataReader, T> map)
        {
            var resultList = new List<T>();

            while (dataReader.Read())
            {
                T item = map(dataReader);
                resultList.Add(item);
            }

            return resultList;
        }
    }
}
