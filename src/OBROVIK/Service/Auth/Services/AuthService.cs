/*
 * Authenticates and manages users for web requests. Users are looked up through lazily resolved
 * data access, passwords are checked against stored hashes, and login tokens are issued through
 * RequestUserService with timeouts taken from login control settings. Account lockout and a
 * minimum delay between consecutive logins are enforced here. Password changes and resets are
 * checked against the password policy and given an expiration derived from its validity time.
 * Reset links and administrator notices are emailed only after the SMTP settings have been read
 * from system configuration, decrypted and tested.
 */
using Microsoft.AspNetCore.Http;
using Microsoft.Extensions.Logging;
using Microsoft.Extensions.Options;
using Newtonsoft.Json;
using OBROVIK.DataAccess.Data.Abstract;
using OBROVIK.DataAccess.DbController;
using OBROVIK.Service.Auth.Services.Abstract;
using OBROVIK.Service.SystemConfiguration.Services;
using OBROVIK.Utility.Common.Authentication;
using OBROVIK.Utility.Common.Email.Abstract;
using OBROVIK.Utility.Common.Security;
using OBROVIK.Utility.Common.Security.Abstract;
using OBROVIK.Utility.Common.Validation;
using OBROVIK.Utility.DomainModel.Application;
using OBROVIK.Utility.DomainModel.Auth;
using OBROVIK.Utility.DomainModel.Auth.Enums;
using OBROVIK.Utility.DomainModel.Connection;
using OBROVIK.Utility.DomainModel.Email;
using OBROVIK.Utility.DomainModel.Exceptions;
using OBROVIK.Utility.DomainModel.SystemConfiguration;
using OBROVIK.Utility.DomainModel.SystemConfiguration.Enums;
using OBROVIK.Utility.DomainModel.Users;
using OBROVIK.Utility.DomainModel.Users.Enums;
using OBROVIK.Utility.Ioc;
using OBROVIK.Utility.Resources;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Net;
using System.Text.RegularExpressions;

namespace OBROVIK.Service.Auth.Services
{
    /// <summary>
    /// Most collaborators are resolved from the IoC container on first use, so constructing the
    /// service touches neither the database nor the mail sender. Only the domain user service is
    /// injected through the constructor.
    /// </summary>
    public class AuthService : IAuthService
    {
        /// <summary>
        /// Each Lazy defers container resolution until its first .Value access, and every user read
        /// or write in this class goes through this one instance.
        /// </summary>
        private readonly Lazy<IUsersDataAccess> _usersDataAccess = IoC.Instance().GetLazy<IUsersDataAccess>();
        private readonly Lazy<ILogger<AuthService>> _logger = IoC.Instance().GetLazy<ILogger<AuthService>>();
        private readonly Lazy<IEmailSender> _emailSender = IoC.Instance().GetLazy<IEmailSender>();
        private readonly Lazy<ISystemConfigurationDataAccess> _systemConfigurationDataAccess = IoC.Instance().GetLazy<ISystemConfigurationDataAccess>();

        /// <summary>
        /// Used only by GetDomainUserInfo to query the directory with domain credentials.
        /// </summary>
        private IAdUserService _adUserService;
        /// <summary>
        /// Static and shared by all instances; it decrypts the SMTP authentication password read
        /// from configuration before each test connection and send.
        /// </summary>
        private static IEncryption _mailServerEncryptor = EncryptWithRijndaelAlgorithm.Instance;
        /// <summary>
        /// Maps a login to the time of its last recorded login. It is static so every instance sees
        /// the same history. TryAddConseclusiveLogin keeps it at CONSECUTIVE_LOGINS_CACHE_SIZE
        /// entries or fewer by clearing it whole when it is full. The constant here is only the
        /// initial capacity.
        /// </summary>
        private static Dictionary<string, DateTime> _lastLoginForUsers = new Dictionary<string, DateTime>(CONSECUTIVE_LOGINS_CACHE_SIZE);
        /// <summary>
        /// Every read and write of _lastLoginForUsers takes this lock, because a Dictionary allows
        /// no concurrent writers.
        /// </summary>
        private static readonly object _lastLoginForUsersLock = new object();
        /// <summary>
        /// Key of the system configuration value that holds the SMTP settings as JSON.
        /// </summary>
        private const string SMTP_SERVER_SETTINGS = "smtpServerSettings";
        /// <summary>
        /// ChangePassword leaves this user's expiration untouched, and ResetPassword gives its
        /// login a null expiration.
        /// </summary>
        private const int FIRST_ADMINISTRATOR_USER_ID = 1;
        private const int CONSECUTIVE_LOGINS_CACHE_SIZE = 50;

        public AuthService(IAdUserService adUserService)
        {
            _adUserService = adUserService;
        }

        /// <summary>
        /// The user is looked up first so the token carries the stored role. An unknown login, or a
        /// lookup that failed and was turned into null, raises InvalidOperationException.
        /// </summary>
        public void AddTokenToResponse(HttpContext context, string login, bool isTempLoginForLocalUser = false)
        {
            var user = GetUserByLogin(login);
            if (user is null)
            {
                throw new InvalidOperationException();
            }

            AddTokenToResponse(context, user, isTempLoginForLocalUser);
        }

        public void AddTokenToResponse(HttpContext context, User user, bool isTempLoginForLocalUser = false)
        {
            // Login control settings are read from the database on every call, so a change to
            // automatic logout applies from the next token issued.
            var settings = SystemSecurityService.Create(ConnectionStringProvider.DatabaseSettings(), ConnectionStringProvider.ConnectionString()).GetLoginControlSettings();
            AddTokenToResponse(context, user, settings, isTempLoginForLocalUser);
        }

        public void AddTokenToResponse(HttpContext context, User user, LoginControlSettings settings, bool isTempLoginForLocalUser = false)
        {
            // With automatic logout on, the inactivity period is passed so the token is tied to
            // that idle time; otherwise the overload without a period is used. The HTTPS flag is
            // passed in both cases.
            if (settings.AutomaticAccountLogout)
            {
                RequestUserService.LogInKdmUser(context, user.Login, user.Role, isTempLoginForLocalUser, SystemSecurityService.IsHttpsConfigured, settings.InactivityPeriod);
            }
            else
            {
                RequestUserService.LogInKdmUser(context, user.Login, user.Role, isTempLoginForLocalUser, SystemSecurityService.IsHttpsConfigured);
            }
        }

        /// <summary>
        /// Same token logic as the User overload, for callers that already have a login and role
        /// without a User record.
        /// </summary>
        public void AddTokenToResponse(HttpContext context, string login, UserRoles userRole, bool isTempLoginForLocalUser = false)
        {
            var settings = SystemSecurityService.Create(ConnectionStringProvider.DatabaseSettings(), ConnectionStringProvider.ConnectionString()).GetLoginControlSettings();
            if (settings.AutomaticAccountLogout)
            {
                RequestUserService.LogInKdmUser(context, login, userRole, isTempLoginForLocalUser, SystemSecurityService.IsHttpsConfigured, settings.InactivityPeriod);
            }
            else
            {
                RequestUserService.LogInKdmUser(context, login, userRole, isTempLoginForLocalUser, SystemSecurityService.IsHttpsConfigured);
            }
        }

        /// <summary>
        /// For a named identity, the manual-login flag is stored as true before RequestUserService
        /// clears the session, so IsManualLoginRequired reports it afterwards. An anonymous context
        /// skips the flag and is only logged out.
        /// </summary>
        public void LogOut(HttpContext context)
        {
            string userName = context.User.Identity?.Name;
            if (!string.IsNullOrEmpty(userName))
            {
                SetManualLoginRequired(userName, true);
            }

            RequestUserService.LogOut(context);
        }

        public string GetUserLogin(HttpContext context)
        {
            return RequestUserService.GetUserLogin(context.User);
        }

        public User GetUser(string login)
        {
            var user = GetUserByLogin(login);
            if (user is null)
            {
                throw new InvalidOperationException();
            }

            return user;
        }

        public User GetUser(int id)
        {
            var user = GetUserByID(id);
            if (user is null)
            {
                throw new InvalidOperationException();
            }

            return user;
        }

        /// <summary>
        /// Returns null both when the data access finds no user and when it throws. Any exception
        /// is logged and passed to ThrowIfDatabaseNotAvaileble, which may rethrow it; if that call
        /// returns, the caller sees null.
        /// </summary>
        public User GetUserByLogin(string login)
        {
            try
            {
                return _usersDataAccess.Value.Get(login);
            }
            catch (Exception ex)
            {
                _logger.Value.LogError($"{nameof(GetUserByLogin)}(): Exception occurred during getting user by login '{login}'");
                ex.ThrowIfDatabaseNotAvaileble();
                return null;
            }
        }

        /// <summary>
        /// Same null-on-failure behaviour as GetUserByLogin, keyed by numeric ID.
        /// </summary>
        public User GetUserByID(int id)
        {
            try
            {
                return _usersDataAccess.Value.Get(id);
            }
            catch (Exception ex)
            {
                _logger.Value.LogError($"{nameof(GetUserByLogin)}(): Exception occurred during getting user by ID '{id}'");
                ex.ThrowIfDatabaseNotAvaileble();
                return null;
            }
        }

        public int GetDomainUserId(string sid)
        {
            return _usersDataAccess.Value.GetDomainUserId(sid);
        }

        /// <summary>
        /// Returns false with no change when the current password does not match. Otherwise the new
        /// password is checked by UserPasswordValidator before anything is written, and the user is
        /// then re-read, updated and saved, and true is returned.
        /// </summary>
        public bool ChangePassword(ChangePasswordRequest request)
        {
            bool result = false;

            if (ValidateUser(request.Login, request.CurrentPassword))
            {
                // Policy settings come from the AppSettings options here, while other methods use
                // ConnectionStringProvider; both supply database settings and a connection string.
                var appSettingsProvider = IoC.Instance().Get<IOptions<AppSettings>>();
                var passwordPolicySettings = SystemSecurityService.Create(appSettingsProvider.Value.DatabaseSettings, appSettingsProvider.Value.ConnectionString).GetPasswordPolicySettings();
                new UserPasswordValidator(request.NewPassword, passwordPolicySettings).Validate();

                var user = _usersDataAccess.Value.Get(request.Login);

                user.Pass = request.NewPassword;
                // For example, with ThreeMonths the expiration becomes DateTime.Now plus three
                // months, and with NoExpiration it is cleared. A validity value not listed in the
                // switch leaves the existing expiration as it was, and the first administrator's
                // expiration is never touched.
                if (user.UserId != FIRST_ADMINISTRATOR_USER_ID)
                {
                    switch (passwordPolicySettings.PasswordValidityTime)
                    {
                        case PasswordValidityTime.NoExpiration:
                            user.PasswordExpiration = null;
                            break;
                        case PasswordValidityTime.OneMonth:
                            user.PasswordExpiration = DateTime.Now.AddMonths(1);
                            break;
                        case PasswordValidityTime.ThreeMonths:
                            user.PasswordExpiration = DateTime.Now.AddMonths(3);
                            break;
                        case PasswordValidityTime.OneYear:
                            user.PasswordExpiration = DateTime.Now.AddYears(1);
                            break;
                    }
                }
                _usersDataAccess.Value.Edit(user);

                result = true;
            }

            return result;
        }

        /// <summary>
        /// Validation runs in two stages. DomainMapper first converts the domain after '@' to its
        /// ASCII form, and the whole address is then matched against a pattern. Null or empty
        /// input, an invalid domain and any regex timeout all return false.
        /// </summary>
        public bool IsValidEmail(string emailAddress)
        {
            if (string.IsNullOrEmpty(emailAddress))
            {
                return false;
            }

            _logger.Value.LogError($"{nameof(IsValidEmail)}(): Start to validate email address '{emailAddress}'");

            try
            {
                // The 200 ms timeout bounds the replacement. IdnMapping.GetAscii throws
                // ArgumentException for a domain it cannot convert, and that exception is caught
                // below.
                emailAddress = Regex.Replace(
                    emailAddress,
                    "(@)(.+)$",
                    new MatchEvaluator(DomainMapper),
                    RegexOptions.None,
                    TimeSpan.FromMilliseconds(200)
                );
            }
            catch (RegexMatchTimeoutException)
            {
                _logger.Value.LogError($"{nameof(IsValidEmail)}(): Timeout is reached during converting Unicode domain names");
                return false;
            }
            catch (ArgumentException ex)
            {
                _logger.Value.LogError($"{nameof(IsValidEmail)}(): Argument exception occurred during converting Unicode domain names: {ex}");
                return false;
            }

            try
            {
                return Regex.IsMatch(emailAddress,
                    @"^(?("")("".+?(?<!\\)""@)|(([0-9a-z]((\.(?!\.))|[-!#\$%&'\*\+/=\?\^`\{\}\|~\w])*)(?<=[0-9a-z])@))" +
                    @"(?(\[)(\[(\d{1,3}\.){3}\d{1,3}\])|(([0-9a-z][-\w]*[0-9a-z]*\.)+[a-z0-9][\-a-z0-9]{0,22}[a-z0-9]))$",
                    RegexOptions.IgnoreCase,
                    TimeSpan.FromMilliseconds(250));
            }
            catch (RegexMatchTimeoutException)
            {
                _logger.Value.LogError($"{nameof(IsValidEmail)}(): Timeout is reached during validating email address");
                return false;
            }
        }

        /// <summary>
        /// Three results: a found user gives its address, or an empty string when none is stored. A
        /// missing user or a failed lookup gives null, so callers can tell "no address" from "no
        /// user".
        /// </summary>
        public string GetEmail(string login)
        {
            try
            {
                var user = _usersDataAccess.Value.Get(login);
                if (user != null)
                {
                    return user.EmailAddress ?? string.Empty;
                }
            }
            catch (Exception ex)
            {
                _logger.Value.LogError($"{nameof(ChangeEmail)}(): Exception occurred during getting email address for user '{login}': {ex}");
            }

            return null;
        }

        /// <summary>
        /// Any failure returns false, including an unknown login, where the assignment on a null
        /// user throws and the exception is caught. The address is stored as given, with no format
        /// check here.
        /// </summary>
        public bool ChangeEmail(ChangeEmailRequest request)
        {
            try
            {
                var user = _usersDataAccess.Value.Get(request.Login);
                user.EmailAddress = request.Email;
                _usersDataAccess.Value.Edit(user);
                return true;
            }
            catch (Exception ex)
            {
                _logger.Value.LogError($"{nameof(ChangeEmail)}(): Exception occurred during changing email address for user '{request.Login}' (email = '{request.Email}'): {ex}");
                return false;
            }
        }

        /// <summary>
        /// A login with no stored hash returns false. Unknown users and users without a local
        /// password therefore fail just like a wrong password. Otherwise PasswordHelper compares
        /// the plain password with the stored hash.
        /// </summary>
        public bool ValidateUser(string login, string password)
        {
            var userInfo = _usersDataAccess.Value.GetHashPass(login);
            if (userInfo == null || string.IsNullOrEmpty(userInfo.HashPass))
            {
                return false;
            }

            return PasswordHelper.ValidatePassword(password, userInfo.HashPass);
        }

        /// <summary>
        /// The directory result is returned even if saving it to the users table fails; that
        /// failure is only logged. Exceptions from the directory lookup itself are not caught here.
        /// </summary>
        public DomainUserInfo GetDomainUserInfo(string domainName, string userName, string password)
        {
            var userInfo = _adUserService.GetDomainUserInfo(domainName, userName, password);

            try
            {
                _usersDataAccess.Value.AddOrUpdateDomainUser(userInfo);
            }
            catch (Exception ex)
            {
                _logger.Value.LogError(ex, "Exception occurred while obtaining domain user ID from the database");
            }

            return userInfo;
        }

        public bool CheckIfLocalCaller(HttpContext context)
        {
            var localEndPoint = context.Connection.LocalIpAddress.GetAddressBytes();
            var remoteEndPoint = context.Connection.RemoteIpAddress.GetAddressBytes();

            return localEndPoint.SequenceEqual(remoteEndPoint);
        }

        public SessionInfo GetSessionInfo(HttpContext context)
        {
            return new SessionInfo
            {
                IsLocalCaller = CheckIfLocalCaller(context),
                TraceIdentifier = context.TraceIdentifier
            };
        }

        private string DomainMapper(Match match)
        {
            // IdnMapping class with default property values.
            IdnMapping idn = new IdnMapping();

            string domainName = match.Groups[2].Value;
            domainName = idn.GetAscii(domainName);

            return match.Groups[1].Value + domainName;
        }

        // returns value indicating if user account has been blocked
        public bool LockUserIfNecessary(User user)
        {
            var settings = SystemSecurityService.Create(ConnectionStringProvider.DatabaseSettings(), ConnectionStringProvider.ConnectionString()).GetLoginControlSettings();

            // The threshold counts the current failure. With ConsecutiveFailedLogins = 3 and two
            // recorded failures, 2 + 1 >= 3 locks the account for AccountLockPeriod minutes,
            // clears the failure chain and notifies administrators. Otherwise, including when
            // locking is disabled, the counter is incremented and false is returned.
            if (settings.LockAccountAccess && user.FailedLoginAttempts + 1 >= settings.ConsecutiveFailedLogins)
            {
                _usersDataAccess.Value.LockUserTemporarilyAndCleanFailedLoginsChain(user.UserId, DateTime.Now.AddMinutes(settings.AccountLockPeriod));

                // The result of the notification is not checked, so an SMTP failure leaves the
                // lock, already written above, in place.
                SendEmailToAdministrator(user.Login, StringKey.otherAccountBlocked_email_subject, StringKey.otherAccountBlocked_email_bodyLogin);
                return true;
            }
            
            _usersDataAccess.Value.IncrementFailedLoginAttemptsCounter(user.UserId);
            return false;
        }
        /// <summary>
        /// Checks run in order: unknown user, expired password, missing SMTP settings, failed SMTP
        /// test. Each one returns its own result before anything is written. Only when all of them
        /// pass is a new GUID stored and emailed as a link.
        /// </summary>
        public ResetPasswordResult SendResetPassword(string login)
        {
            var user = _usersDataAccess.Value.Get(login);

            if (user == null)
            {
                _logger.Value.LogWarning($"{nameof(SendResetPassword)}(): Unable to find user with login '{login}'");
                return ResetPasswordResult.USER_NOT_FOUND;
            }

            if (user.PasswordExpiration != null && user.PasswordExpiration <= DateTime.Now)
            {
                _logger.Value.LogWarning($"{nameof(SendResetPassword)}(): Password of user with login '{login}' has expired");
                return ResetPasswordResult.PASSWORD_EXPIRED;
            }

            var smtpServerSettingsStr = _systemConfigurationDataAccess.Value.GetValue(SMTP_SERVER_SETTINGS);
            if (string.IsNullOrEmpty(smtpServerSettingsStr))
            {
                _logger.Value.LogWarning($"{nameof(SendResetPassword)}(): Unable to obtain SMTP server settings");
                return ResetPasswordResult.SMTP_ERROR;
            }

            // Get SMTP server settings from DB
            var smtpServerSettings = JsonConvert.DeserializeObject<SmtpServerSettings>(smtpServerSettingsStr);
            // The password is decrypted in place on this deserialized copy, so both the connection
            // test and the send below use the plain value.
            smtpServerSettings.AuthenticationPassword = _mailServerEncryptor.Decrypt(smtpServerSettings.AuthenticationPassword);
            var testConnectionResult = _emailSender.Value.TestConnection(smtpServerSettings);
            if (testConnectionResult.Status != Status.Succeeded)
            {
                _logger.Value.LogWarning($"{nameof(SendResetPassword)}(): Checking connection with SMTP server failed");
                return ResetPasswordResult.SMTP_ERROR;
            }

            Guid guid = Guid.NewGuid();
            // The stored time makes the link valid for 30 minutes from now.
            // IsResetPasswordLinkAvailable and GetUserLogin(string) later find the user by this
            // GUID.
            _usersDataAccess.Value.UpdateRestorePasswordUUID(user.Login, DateTime.Now.AddMinutes(30), guid);

            var appSettingsProvider = IoC.Instance().Get<IOptions<AppSettings>>();
            var resourceManager = IoC.Instance().Get<IResourceManager>();

            string uiUrl;
            try
            {
                var uri = new Uri(appSettingsProvider.Value.UIProcessUrl);
                var domain = Dns.GetHostEntryAsync(uri.Host).Result;
                uiUrl = $"{uri.Scheme}://{domain.HostName}:{uri.Port}/#/resetPassword?guid={guid}";
            }
            catch(Exception ex)
            {
                uiUrl = $"{appSettingsProvider.Value.UIProcessUrl}/#/resetPassword?guid={guid}";
                _logger.Value.LogError($"{nameof(SendResetPassword)}(): Exception occurred: {ex}");
            }

            // The link is formatted as ='url' into placeholder {0} of the localized HTML template
            // and sent only to the user's own address.
            _emailSender.Value.Send(new EmailModel
            {
                IsBodyHtml = true,
                SendToAddresses = new[] { user.EmailAddress },
                Subject = resourceManager.GetString(StringKey.global_passwordRestoration),
                Body = string.Format(resourceManager.GetString(StringKey.samplCore_email_template_resetPassword), $"='{uiUrl}'")
            }, smtpServerSettings);

            // The link is written to the debug log only after passing through
            // LogProtector.Protect.
            _logger.Value.LogDebug($"{nameof(SendResetPassword)}(): A reset password link has been successfully generated and sent to user '{login}'. Generated link: '{LogProtector.Protect(uiUrl)}'");
            return ResetPasswordResult.SUCCESS;
        }

        /// <summary>
        /// A null date returns false; otherwise the link is usable while its stored expiry is not
        /// earlier than now.
        /// </summary>
        public bool IsResetPasswordLinkAvailable(string guid)
        {
            var date = _usersDataAccess.Value.IsRestoreLinkActive(guid);
            return date.HasValue && date >= DateTime.Now;
        }

        public string GetUserLogin(string resetPasswordKey)
        {
            return _usersDataAccess.Value.GetUserLoginByResetPasswordUuid(resetPasswordKey);
        }

        /// <summary>
        /// The new password is checked against the policy before anything else. The login is then
        /// resolved from the reset GUID to choose the expiration. The first administrator is
        /// recognised by comparing logins, since only the GUID identifies the user here, and its
        /// reset gets a null expiration.
        /// </summary>
        public void ResetPassword(ResetPasswordRequest request)
        {
            var appSettingsProvider = IoC.Instance().Get<IOptions<AppSettings>>();
            var passwordPolicySettings = SystemSecurityService.Create(appSettingsProvider.Value.DatabaseSettings, appSettingsProvider.Value.ConnectionString).GetPasswordPolicySettings();
            new UserPasswordValidator(request.NewPassword, passwordPolicySettings).Validate();

            string login = _usersDataAccess.Value.GetUserLoginByResetPasswordUuid(request.Guid);

            var adminUser = _usersDataAccess.Value.Get(FIRST_ADMINISTRATOR_USER_ID);
            DateTime? passwordExpiration = null;
            if (login != adminUser.Login)
            {
                switch (passwordPolicySettings.PasswordValidityTime)
                {
                    case PasswordValidityTime.NoExpiration:
                        passwordExpiration = null;
                        break;
                    case PasswordValidityTime.OneMonth:
                        passwordExpiration = DateTime.Now.AddMonths(1);
                        break;
                    case PasswordValidityTime.ThreeMonths:
                        passwordExpiration = DateTime.Now.AddMonths(3);
                        break;
                    case PasswordValidityTime.OneYear:
                        passwordExpiration = DateTime.Now.AddYears(1);
                        break;
                }
            }

            // The data access receives the GUID, not the login, together with the plain new
            // password and the computed expiration.
            _usersDataAccess.Value.SetNewPassword(request.Guid, request.NewPassword, passwordExpiration);
        }

        /// <summary>
        /// A user whose change reason is PasswordExpired only has its login date updated. Every
        /// other user goes through UpdateOnLogin.
        /// </summary>
        public void UpdateOnLocalLogin(User user)
        {
            if (user.PasswordChangeReason == PasswordChangeReason.PasswordExpired)
            {
                _usersDataAccess.Value.UpdateLoginDate(user.UserId);
            }
            else
            {
                UpdateOnLogin(user.UserId);
            }
        }

        public void UpdateOnLogin(int userId)
        {
            _usersDataAccess.Value.UpdateOnLogin(userId);
        }

        /// <summary>
        /// InitialLogin is reported only while the policy requires a reset after the first login;
        /// with that setting off it is downgraded to None. Any other stored reason is returned as
        /// it is.
        /// </summary>
        public PasswordChangeReason ChangePasswordRequiredBy(User user)
        {
            if (user.PasswordChangeReason == PasswordChangeReason.InitialLogin)
            {
                if (IsResetPasswordAfterInitialLogin())
                {
                    return PasswordChangeReason.InitialLogin;
                }
                return PasswordChangeReason.None;
            }

            return user.PasswordChangeReason;
        }

        /// <summary>
        /// Returns true when the same login succeeded again within DelayBetweenLogins seconds. For
        /// example, with a delay of 10, a last login 4 s ago gives 4 &lt;= 10 and true, and 11 s
        /// ago gives false. The dictionary is checked before settings are read from the database,
        /// and the lock is released during that read. The entry is therefore fetched again under a
        /// second lock in case the cache was cleared meanwhile.
        /// </summary>
        public bool CheckConseclusiveLogins(string login)
        {
            lock (_lastLoginForUsersLock)
            {
                if (_lastLoginForUsers.Count == 0)
                {
                    return false;
                }

                if (!_lastLoginForUsers.ContainsKey(login))
                {
                    return false;
                }
            }

            var settings = SystemSecurityService.Create(ConnectionStringProvider.DatabaseSettings(), ConnectionStringProvider.ConnectionString()).GetLoginControlSettings();
            if (!settings.DelayBetweenLoginsRequired)
            {
                return false;
            }

            DateTime lastLogin;
            lock (_lastLoginForUsersLock)
            {
                if (!_lastLoginForUsers.TryGetValue(login, out lastLogin))
                {
                    return false;
                }
            }

            var checkResult = (DateTime.Now - lastLogin).TotalSeconds <= settings.DelayBetweenLogins;
            _logger.Value.LogDebug($"{nameof(CheckConseclusiveLogins)}(): Time of consecutive logins should be checked. " +
                $"Login = '{login}'. Result = '{checkResult}' Current time = '{DateTime.Now}'. Last login time = '{lastLogin}'. " +
                $"Required delay between logins = '{settings.DelayBetweenLogins}'");
            return checkResult;
        }

        /// <summary>
        /// Only logins found in the users table are recorded, which keeps unknown names out of the
        /// shared cache. An existing entry is overwritten with the current time. When the cache
        /// already holds 50 entries, it is emptied before the new entry is added, and all earlier
        /// history is lost.
        /// </summary>
        public void TryAddConseclusiveLogin(string login)
        {
            if (_usersDataAccess.Value.Get(login) == null)
            {
                return;
            }

            lock (_lastLoginForUsersLock)
            {
                if (_lastLoginForUsers.ContainsKey(login))
                {
                    _lastLoginForUsers[login] = DateTime.Now;
                    return;
                }

                if (_lastLoginForUsers.Count == CONSECUTIVE_LOGINS_CACHE_SIZE)
                {
                    _lastLoginForUsers.Clear();
                }

                _lastLoginForUsers.Add(login, DateTime.Now);
            }
        }

        /// <summary>
        /// Sends the localized subject and body to every user with the Admin role, with {0} set to
        /// the login and {1} to the additional info. It returns SMTP_ERROR when the settings are
        /// missing or the connection test fails, and SUCCESS once Send returns.
        /// </summary>
        public ResetPasswordResult SendEmailToAdministrator(string login, StringKey subject, StringKey body, string additionalInfo = "")
        {
            var smtpServerSettingsStr = _systemConfigurationDataAccess.Value.GetValue(SMTP_SERVER_SETTINGS);

            if (string.IsNullOrEmpty(smtpServerSettingsStr))
            {
                return ResetPasswordResult.SMTP_ERROR;
            }

            // Get SMTP server settings from DB
            var smtpServerSettings = JsonConvert.DeserializeObject<SmtpServerSettings>(smtpServerSettingsStr);
            smtpServerSettings.AuthenticationPassword = _mailServerEncryptor.Decrypt(smtpServerSettings.AuthenticationPassword);

            var testConnectionResult = _emailSender.Value.TestConnection(smtpServerSettings);
            if (testConnectionResult.Status != Status.Succeeded)
            {
                return ResetPasswordResult.SMTP_ERROR;
            }

            var toAddresses = _usersDataAccess.Value.Get().Where(user => user.Role == UserRoles.Admin).Select(user => user.EmailAddress).ToArray();
            var resourceManager = IoC.Instance().Get<IResourceManager>();
            _emailSender.Value.Send(new EmailModel
            {
                IsBodyHtml = true,
                SendToAddresses = toAddresses,
                Subject = resourceManager.GetString(subject),
                Body = string.Format(resourceManager.GetString(body), login, additionalInfo)
            }, smtpServerSettings);

            return ResetPasswordResult.SUCCESS;
        }

        public ResetPasswordResult SendEmailOnPasswordExpiration(string login)
        {
            var user = _usersDataAccess.Value.Get(login);

            if (user == null)
            {
                return ResetPasswordResult.USER_NOT_FOUND;
            }

            // The nullable expiration is passed as text, and DateTime?.ToString gives an empty
            // string when no expiration is set.
            return SendEmailToAdministrator(login, StringKey.userDataAccessPasswordExpired_email_subject, StringKey.userDataAccessPasswordExpired_email_bodyLogin, user.PasswordExpiration.ToString());
        }

        public bool IsResetPasswordAfterInitialLogin()
        {
            var passwordPolicySettings = SystemSecurityService.Create(ConnectionStringProvider.DatabaseSettings(), ConnectionStringProvider.ConnectionString()).GetPasswordPolicySettings();
            return passwordPolicySettings.ResetPasswordAfterInitialLogin;
        }

        /// <summary>
        /// The plain password and GUID are handed straight to the data access for comparison.
        /// </summary>
        public bool CheckPasswordForInitialLoginReset(string guid, string password)
        {
            return _usersDataAccess.Value.CheckPasswordHashForInitialLogin(guid, password);

        }

        public bool IsFirstLogin()
        {
            // ISystemDataAccess is resolved from the container on each call rather than held in a
            // lazy field.
            var systemDataAccess = IoC.Instance().Get<ISystemDataAccess>();
            return systemDataAccess.GetAndUpdateFirstLogin();
        }

        /// <summary>
        /// Reads the flag that LogOut sets, stored per username by the users data access.
        /// </summary>
        public bool IsManualLoginRequired(string username)
        {
            return _usersDataAccess.Value.GetManualLoginRequired(username);
        }

        public void SetManualLoginRequired(string username, bool required)
        {
            _usersDataAccess.Value.SetManualLoginRequired(username, required);
        }
    }
}
