/*
 * Serves the HTTP endpoints under "authentication-service": login, logout, current-user
 * information, password reset and change, email lookup and change, and session info. Login
 * validates the request and then hands it to one of three private strategies: domain, local or
 * remote. Each strategy returns an AuthenticationResult, and Login turns it into a log line, an
 * audit event and a LoginRequestResult. The injected IAuthService does the account work, and
 * RequestUserService handles claims and tokens on the HttpContext. Every audit write goes through
 * WriteToAuditLog, which catches its own exceptions, so a failed audit write does not change the
 * response.
 */
using System;
using System.Net;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using Microsoft.Extensions.Logging;
using OBROVIK.Service.Auth.Services.Abstract;
using OBROVIK.Service.SystemConfiguration.Services;
using OBROVIK.Utility.AuditLogCore.Factory.Abstract;
using OBROVIK.Utility.AuditLogCore.Model;
using OBROVIK.Utility.Common.Authentication;
using OBROVIK.Utility.Common.Filters;
using OBROVIK.Utility.Common.Security;
using OBROVIK.Utility.Common.Validation;
using OBROVIK.Utility.DomainModel.Auth;
using OBROVIK.Utility.DomainModel.Auth.Enums;
using OBROVIK.Utility.DomainModel.Exceptions;
using OBROVIK.Utility.DomainModel.FeatureSupport;
using OBROVIK.Utility.DomainModel.Users;
using OBROVIK.Utility.FeatureSupport;
using OBROVIK.Utility.Ioc;
using OBROVIK.Utility.Resources;

namespace OBROVIK.Service.Auth.Controllers
{
    /// <summary>
    ///  representantative class AuthServiceController
    /// </summary>
    [Authorize]
    [Route("authentication-service")]
    public class AuthServiceController : Controller
    {
        /// <summary>
        /// Carries the outcome of one login strategy back to Login. IsFirstLogin is the per-user
        /// flag, which Login combines with a second flag. ErrorDetails is set only when
        /// LoginRemotely catches a PasswordPolicyNotSatisfiedException.
        /// </summary>
        struct AuthenticationResult
        {
            public readonly UILoginResult LoginResult;
            public readonly bool IsFirstLogin;
            public readonly string ErrorDetails;

            public AuthenticationResult(UILoginResult result, bool isFirstLogin, string errorDetails = null)
            {
                LoginResult = result;
                IsFirstLogin = isFirstLogin;
                ErrorDetails = errorDetails;
            }
        }

        /// <summary>
        /// Administrator's value 1 is used as a user ID. LoginRemotely compares against it to keep
        /// that account out of the lockout step, and LoginLocally passes it to GetUser.
        /// </summary>
        private enum Users { Administrator = 1 }

        private const int _minimumFeatureSet = 1;
        private IAuthService _authService;

        private readonly ILogger<AuthServiceController> _log;
        // SystemSecurity service
        private ISystemSecurityService _systemSecurityService;
        /// <summary>
        /// Used only through WriteToAuditLog, which wraps every call in a try/catch.
        /// </summary>
        private IAuditLogManager _auditLogSessionMgr;

        /// <summary>
        /// Initializes a new instance of the AuthServiceController
        /// </summary>
        /// <param name="authService">authentication service</param>
        /// <param name="systemSecurityService">System security service</param>
        /// <param name="auditLogSessionMgr">Audit Session Log</param>
        /// <param name="log">logger</param>
        public AuthServiceController(IAuthService authService, ISystemSecurityService systemSecurityService, IAuditLogManager auditLogSessionMgr, ILogger<AuthServiceController> log)
        {
            _authService = authService;
            _systemSecurityService = systemSecurityService;
            _log = log;
            _auditLogSessionMgr = auditLogSessionMgr;
        }

        /// <summary>
        /// Logs a user in.
        /// </summary>
        [HttpPost]
        [AllowAnonymous]
        [Versions(new string[] { "v1.5" })]
        [Route("login")]
        [Produces(typeof(LoginRequestResult))]
        public IActionResult Login([FromBody] LoginRequest request)
        {
            _log.LogDebug($"Login(): Login request was received from user with login '{request?.Login}'");

            // Rejects the request before any service call. A login of 65 characters returns 400,
            // and so does a missing password. An empty password string passes this check.
            if (request == null || request.Login == null || request.Login.Length > 64 || request.Password == null)
            {
                _log.LogWarning($"Login(): Unable to login: request is null or request.Login.Length > 64");
                return BadRequest("request is null or request.Login.Length > 64");
            }

            // A blank domain name skips this limit and selects local or remote login below. A
            // non-blank name of 254 characters is rejected with 400.
            if (!string.IsNullOrWhiteSpace(request.DomainName) && request.DomainName.Length > 253)
            {
                _log.LogWarning($"Login(): Unable to login: Length of a domain name can't be longer than 253 characters");
                return BadRequest("Length of a domain name can't be longer than 253 characters");
            }

            try
            {
                AuthenticationResult authResult;
                bool isFirstLogin = false;
                // The order of these tests picks the strategy. Any non-blank DomainName means a
                // domain login, even from a local caller. Otherwise a local caller gets a local
                // login unless the login-control settings set LocalLoginRequired. All other
                // callers get a remote login.
                if (!string.IsNullOrWhiteSpace(request.DomainName))
                {
                    authResult = LoginDomainUser(request);
                }
                else if (_authService.CheckIfLocalCaller(HttpContext) && !_systemSecurityService.GetLoginControlSettings().LocalLoginRequired)
                {
                    authResult = LoginLocally(request);
                    // For a local login, the system-level first-login flag comes from the service,
                    // not from the user's dates.
                    isFirstLogin = _authService.IsFirstLogin();
                }
                else
                {
                    authResult = LoginRemotely(request);
                    // For a remote login, the flag is computed from the user's own LastLogin and
                    // RegistrationDate through IsFirstUserLogin.
                    isFirstLogin = IsFirstUserLogin(_authService.GetUser(request.Login));
                    _authService.IsFirstLogin();
                }

                // Every outcome that does not throw is logged and audited. Only SUCCESS is audited
                // as Success, so FIRSTLOGIN, LOCKED or EXPIREDPASSWORD are recorded as Fail.
                LogLoginResult(request.Login, authResult.LoginResult);
                WriteToAuditLog(request.Login, AuditEventType.UserAuthentication, authResult.LoginResult == UILoginResult.SUCCESS ? AuditOutcome.Success : AuditOutcome.Fail, new string[] { request.Login });

                _log.LogInformation($"Login(): first system login = {isFirstLogin}, first user login = {authResult.IsFirstLogin}");

                // IsFirstLogin is true only when both flags are true. A domain login never reports
                // it, because LoginDomainUser always passes false.
                return new ObjectResult(new LoginRequestResult()
                {
                    Login = request.Login,
                    Result = authResult.LoginResult,
                    IsFirstLogin = isFirstLogin && authResult.IsFirstLogin,
                    Error = authResult.ErrorDetails
                });
            }
            catch (Exception exc)
            {
                // A database outage gets its own 406 status with a FAILED result, so the client
                // can tell it apart from rejected credentials. Those still come back as 200 with a
                // result code.
                if (ExceptionsHelper.IsDatabaseNotAvaileble(exc))
                {
                    _log.LogError(exc, "Login(): Login failed for database is not available. The following exception occurred: ");
                    WriteToAuditLog(request.Login, AuditEventType.UserAuthentication, AuditOutcome.Fail, new string[] { request.Login });

                    return new ObjectResult(new LoginRequestResult()
                    {
                        Login = request.Login,
                        Result = UILoginResult.FAILED
                    })
                    { StatusCode = (int)HttpStatusCode.NotAcceptable };
                }

                // Any other exception is logged here and then falls through to the generic failure
                // response below the try/catch.
                _log.LogError(exc, "Login(): Exception occurred:");
            }

            // Reached only after a non-database exception. It audits a failure and returns 200
            // with a FAILED result.
            WriteToAuditLog(request.Login, AuditEventType.UserAuthentication, AuditOutcome.Fail, new string[] { request.Login });
            return new ObjectResult(new LoginRequestResult()
            {
                Login = request.Login,
                Result = UILoginResult.FAILED
            });
        }

        /// <summary>
        /// Logs the current user out.
        /// </summary>
        [HttpPost]
        [AllowAnonymous]
        [Versions(new string[] { "v0.8" })]
        [Route("logout")]
        [Produces(typeof(bool))]
        public void Logout()
        {
            // The login is read before LogOut is called, so the audit entry names the user being
            // logged out.
            string requestedLogin = _authService.GetUserLogin(HttpContext);
            _log.LogDebug($"Logout(): Logout request was received for user '{requestedLogin}'");

            _authService.LogOut(HttpContext);

            // Logout is always audited as Success. The void action returns an empty 200 response.
            WriteToAuditLog(requestedLogin, AuditEventType.UserLogout, AuditOutcome.Success, new string[] { requestedLogin });
        }

        /// <summary>
        /// Provides the information about the current user.
        /// </summary>
        [HttpGet]
        [Authorize]
        [Versions(new string[] { "v1.5" })]
        [Route("user-information")]
        [Produces(typeof(AuthenticatedUserInformation))]
        public IActionResult UserInformation()
        {
            string login = _authService.GetUserLogin(HttpContext);
            _log.LogDebug($"UserInformation(): Current user information is requested. Current user login = '{login}'");

            // A blank login from the context yields 401 before any lookup.
            if (string.IsNullOrWhiteSpace(login))
            {
                return new UnauthorizedResult();
            }

            // Domain users are not looked up in the local user store. Their information comes only
            // from the claims on HttpContext.User.
            AuthenticatedUserType userType = RequestUserService.GetAuthenticatedUserType(HttpContext.User);
            if (userType == AuthenticatedUserType.Domain)
            {
                return Ok(new AuthenticatedUserInformation()
                {
                    Login = login,
                    UserType = userType,
                    Role = RequestUserService.GetUserRole(HttpContext.User)
                });
            }

            // Local users are read from the store by login, and a missing account yields 404.
            User user = _authService.GetUserByLogin(login);
            if (user == null)
            {
                return NotFound("Unable to find user with the same user login");
            }

            return Ok(new AuthenticatedUserInformation(user));
        }

        /// <summary>
        ///  Reset password
        /// </summary>
        [HttpPost]
        [AllowAnonymous]
        [Versions(new string[] { "v0.9" })]
        [Route("reset-password")]
        [Produces(typeof(HttpStatusCode))]
        public IActionResult ResetPassword([FromBody]ResetPasswordRequest request)
        {
            // The GUID is passed through LogProtector before it is written to the log.
            _log.LogDebug($"ResetPassword(): Reset password request received for GUID '{LogProtector.Protect(request.Guid)}'");
            // All three lookups run before branching, so the login is available for the audit
            // entry in every outcome.
            bool resetLinkAvailability = _authService.IsResetPasswordLinkAvailable(request.Guid);
            bool passwordResetIsTheSame = _authService.CheckPasswordForInitialLoginReset(request.Guid, request.NewPassword);
            string login = _authService.GetUserLogin(request.Guid);
            // A reset happens only when the link is available and the new password differs from
            // the current one. Otherwise a matching password gives "same password" whatever the
            // link state, and any other case is reported as an expired link.
            if (resetLinkAvailability && !passwordResetIsTheSame)
            {
                try
                {
                    _authService.ResetPassword(request);
                }
                catch (UserPasswordValidationException exc)
                {
                    // The actor argument is an empty string because the caller is anonymous. The
                    // affected login travels in the audit arguments instead.
                    WriteToAuditLog(string.Empty, AuditEventType.PasswordReset, AuditOutcome.Fail, new string[] { login });
                    _log.LogWarning($"ResetPassword(): {exc}");
                    return BadRequest(exc.Message);
                }
                WriteToAuditLog(string.Empty, AuditEventType.PasswordReset, AuditOutcome.Success, new string[] { login });

                _log.LogDebug("ResetPassword(): Password is successfully reset");
                // After a successful reset, the user's existing tokens are cleared. ChangePassword
                // passes true as the last argument here, not false.
                RequestUserService.ClearLoggedInTokensForUser(HttpContext, login, false);

                return Ok();
            }
            else if (passwordResetIsTheSame)
            {
                WriteToAuditLog(string.Empty, AuditEventType.PasswordReset, AuditOutcome.Fail, new string[] { login });
                _log.LogWarning("ResetPassword(): Unable to reset password: current password and password for reset are equals");
                return BadRequest("New password should not be the same as the old password");
            }

            // Reached when the link is not available and the new password differs from the current
            // one.
            WriteToAuditLog(string.Empty, AuditEventType.PasswordReset, AuditOutcome.Fail, new string[] { login });
            _log.LogWarning("ResetPassword(): Unable to reset password: provided GUID is incorrect or expired");
            return BadRequest("Link is expired");
        }

        /// <summary>
        ///  Check link availability
        /// </summary>
        [HttpPost]
        [AllowAnonymous]
        [Versions(new string[] { "v0.9" })]
        [Route("link-avaliable")]
        [Produces(typeof(bool))]
        public IActionResult CheckResetLinkAvailability([FromQuery]string guid)
        {
            // The GUID is taken from the query string, and only null or empty values are rejected.
            // The availability check itself returns a bool in a 200 body.
            if (string.IsNullOrEmpty(guid))
            {
                return BadRequest("Please provide a UUID");
            }

            return Ok(_authService.IsResetPasswordLinkAvailable(guid));
        }
        /// <summary>
        /// Anonymous endpoint that passes a non-empty userName to SendEmailOnPasswordExpiration and
        /// returns its ResetPasswordResult with status 200.
        /// </summary>
        [HttpPost]
        [AllowAnonymous]
        [Versions(new string[] { "v0.9" })]
        [Route("send-email-admin")]
        [Produces(typeof(ResetPasswordResult))]
        public IActionResult SendNotifyAdminEmail([FromQuery]string userName)
        {
            if (string.IsNullOrEmpty(userName))
            {
                return BadRequest("Please provide user ID");
            }

            return Ok(_authService.SendEmailOnPasswordExpiration(userName));
        }

        [HttpPost]
        [AllowAnonymous]
        [Versions(new string[] { "v0.9" })]
        [Route("send-reset-password")]
        [Produces(typeof(ResetPasswordResult))]
        public IActionResult SendResetPassword([FromQuery]string userName)
        {
            // Maps the service result to a status code. SUCCESS gives 200, any other result gives
            // 400 with that result in the body, and an exception gives 500 with FAIL.
            ResetPasswordResult result;
            try
            {
                _log.LogDebug($"SendResetPassword(): Reset password link is requested for user '{userName}'");
                result = _authService.SendResetPassword(userName);
            }
            catch (Exception exc)
            {
                _log.LogError(exc, $"SendResetPassword(): Exception occurred during generating a link for resetting password for user '{userName}':");
                return new ObjectResult(ResetPasswordResult.FAIL) { StatusCode = (int)HttpStatusCode.InternalServerError };
            }

            // For example, a non-SUCCESS result comes back as 400 with the enum value as the body.
            return new ObjectResult(result) { StatusCode = (int)(result == ResetPasswordResult.SUCCESS ? HttpStatusCode.OK : HttpStatusCode.BadRequest) };
        }

        /// <summary>
        /// Changes the password of the current user.
        /// </summary>
        [HttpPost]
        [Versions(new string[] { "v0.8" })]
        [Authorize]
        [Route("change-password")]
        [Produces(typeof(bool))]
        public IActionResult ChangePassword([FromBody] ChangePasswordRequest request)
        {
            _log.LogDebug($"ChangePassword(): Change password request was received for user '{request.Login}'");
            string loginOfAuthenticatedUser = String.Empty;

            // Which login counts as "authenticated" depends on the feature set. Community takes it
            // from the request body, and every other set reads it from the principal's claims.
            if (IoC.Instance().Get<IFeatureStateProvider>().GetFeatureState().FeatureSet == FeatureSet.Community)
            {
                loginOfAuthenticatedUser = request.Login;
            }
            else
            {
                loginOfAuthenticatedUser = RequestUserService.GetUserLogin(HttpContext.User);
            }

            // A local caller may omit Login. The resolved login is then filled in, so the equality
            // check below compares the value with itself.
            if (_authService.CheckIfLocalCaller(HttpContext) && string.IsNullOrEmpty(request.Login))
            {
                request.Login = loginOfAuthenticatedUser;
            }

            // string.Equals here is ordinal and case-sensitive, so "Admin" and "admin" are treated
            // as different users and rejected.
            if (!string.Equals(request.Login, loginOfAuthenticatedUser))
            {
                _log.LogWarning($"ChangePassword(): Attempt to change password for user '{request.Login}'. Authenticated user login = '{loginOfAuthenticatedUser}'");

                return BadRequest("Attempt to change password for another user");
            }

            // The current password is verified before any change is attempted. A wrong login or
            // password gives 400 without calling ChangePassword.
            if (!_authService.ValidateUser(request.Login, request.CurrentPassword))
            {
                _log.LogWarning($"ChangePassword(): Incorrect user login or current password. User login = '{request.Login}'");
                return BadRequest("Incorrect user login or current password");
            }

            bool result;
            try
            {
                result = _authService.ChangePassword(request);
            }
            catch (UserPasswordValidationException exc)
            {
                _log.LogWarning($"ChangePassword(): {exc}");
                return BadRequest(exc.Message);
            }

            // True clears the user's existing tokens and returns 200 with true. False is wrapped
            // in an ObjectResult with no status code, which ASP.NET Core also sends as 200, so the
            // body tells the two apart.
            if (result)
            {
                RequestUserService.ClearLoggedInTokensForUser(HttpContext, request.Login, true);

                return new OkObjectResult(result);
            }

            return new ObjectResult(result);
        }

        /// <summary>
        /// Get user email
        /// </summary>
        [HttpPost]
        [Versions(new string[] { "v3.2" })]
        [Authorize]
        [Route("get-email")]
        [Produces(typeof(bool))]
        public IActionResult GetEmail([FromBody] string login)
        {
            // The login arrives as a raw JSON string in the body. An empty value is rejected
            // before the identity check.
            if (string.IsNullOrEmpty(login))
            {
                _log.LogWarning("GetEmail(): Attempt to get email using an empty login");
                return BadRequest("Login is empty");
            }

            _log.LogDebug($"GetEmail(): Attempt to get email for user '{login}'");
            string loginOfAuthenticatedUser = RequestUserService.GetUserLogin(HttpContext.User);
            // A user may read only their own email. The login must match the claims login exactly,
            // using the same ordinal comparison as ChangePassword.
            if (!string.Equals(login, loginOfAuthenticatedUser))
            {
                _log.LogWarning($"GetEmail(): Attempt to get email for user another user '{login}'. Authenticated user login = '{loginOfAuthenticatedUser}'");
                return BadRequest("Attempt to get email for another user");
            }

            return new OkObjectResult(_authService.GetEmail(login));
        }

        /// <summary>
        /// Changes the email of the current user.
        /// </summary>
        [HttpPut]
        [Versions(new string[] { "v0.8" })]
        [Authorize]
        [Route("change-email")]
        [Produces(typeof(bool))]
        public IActionResult ChangeEmail([FromBody] ChangeEmailRequest request)
        {
            // The checks run in a fixed order: ownership, then empty email, then email format.
            // Only a request that passes all three reaches ChangeEmail.
            _log.LogDebug($"ChangeEmail(): Change email request was received for user '{request.Login}'. Email: '{request.Email}'");

            string loginOfAuthenticatedUser = RequestUserService.GetUserLogin(HttpContext.User);
            if (!string.Equals(request.Login, loginOfAuthenticatedUser))
            {
                _log.LogWarning($"ChangeEmail(): Attempt to change email for user '{request.Login}'. Authenticated user login = '{loginOfAuthenticatedUser}'");

                return BadRequest("Attempt to change email for another user");
            }

            if (string.IsNullOrEmpty(request.Email))
            {
                _log.LogWarning($"ChangeEmail(): Unable to set empty email for user '{request.Login}'");
                return BadRequest("Attempt to set empty email address");
            }

            if (!_authService.IsValidEmail(request.Email))
            {
                _log.LogWarning($"ChangeEmail(): Invalid email address: '{request.Email}'");
                return BadRequest("Invalid email address");
            }

            bool result = _authService.ChangeEmail(request);
            if (result)
            {
                _log.LogDebug($"ChangeEmail(): Email '{request.Email}' is successfully set for user '{request.Login}'");
            }

            // As in ChangePassword, a false result is returned in the body of an ObjectResult
            // without a status code.
            if (!result)
            {
                return new ObjectResult(result);
            }

            return new OkObjectResult(result);
        }

        /// <summary>
        /// Provides the information about the current session.
        /// </summary>
        /// <returns>Session info.</returns>
        /// <returns>HttpStatusCode.OK in case of successful operation</returns>
        [HttpGet]
        [AllowAnonymous]
        [Versions(new string[] { "v0.8" })]
        [Route("session-info")]
        [Produces(typeof(SessionInfo))]
        public IActionResult GetSessionInfo()
        {
            // Anonymous, so callers can ask for session details, including whether they count as
            // local, before logging in.
            SessionInfo sessionInfo = _authService.GetSessionInfo(HttpContext);
            _log.LogDebug($"GetSessionInfo(): Session info: isLocalCaller: {sessionInfo.IsLocalCaller}, traceIdentifier :{sessionInfo.TraceIdentifier}");
            return new OkObjectResult(sessionInfo);
        }

        #region Private

        /// <summary>
        /// Authenticates a domain user.
        /// </summary>
        private AuthenticationResult LoginDomainUser(LoginRequest request)
        {
            _log.LogDebug($"LoginDomainUser(): Domain = '{request.DomainName}', login = '{request.Login}'");

            // Fails early only when both login and password are blank. Otherwise the directory
            // lookup decides.
            if (string.IsNullOrWhiteSpace(request.Login) && string.IsNullOrWhiteSpace(request.Password))
            {
                return new AuthenticationResult(UILoginResult.FAILED, false);
            }

            try
            {
                // On success, the domain user is signed in with the name, SID and role that came
                // back. The HTTPS setting is passed along, and manual login is marked as not
                // required for that user.
                DomainUserInfo userInfo = _authService.GetDomainUserInfo(request.DomainName, request.Login, request.Password);
                RequestUserService.LogInDomainUser(HttpContext, userInfo.UserName, userInfo.Sid, userInfo.Role, SystemSecurityService.IsHttpsConfigured);
                _authService.SetManualLoginRequired(userInfo.UserName, false);
                return new AuthenticationResult(UILoginResult.SUCCESS, false);
            }
            catch (AdUserRoleException exc)
            {
                _log.LogError(exc, "Exception occurred while authenticating a domain user");
                return new AuthenticationResult(UILoginResult.UnknownDomainUserRole, false);
            }
            catch (Exception exc)
            {
                _log.LogError(exc, "Exception occurred while authenticating a domain user");
            }

            return new AuthenticationResult(UILoginResult.FAILED, false);
        }

        /// <summary>
        /// Authenticates a user when request is received from localhost
        /// </summary>
        private AuthenticationResult LoginLocally(LoginRequest request)
        {
            _log.LogDebug($"LoginLocally(): Local login");
            User user = null;
            bool isFirstLogin = false;
            try
            {
                if (_authService.ValidateUser(request.Login, request.Password))
                {
                    user = _authService.GetUser(request.Login);
                }
                else
                {
                    //Invalid password, login as Admin
                    user = _authService.GetUser((int)Users.Administrator);
                }
                isFirstLogin = IsFirstUserLogin(user);
                _authService.UpdateOnLocalLogin(user);
            }
            catch (Exception exc)
            {
                _log.LogWarning($"LoginLocally(): Exception occurred during working with user's account: {exc.ToString()}");
            }

            if (user != null)
            {
                // Local logins pass true to AddTokenToResponse, while remote logins pass false.
                _authService.AddTokenToResponse(HttpContext, user, true);
            }
            else
            {
                // Some problems with user's account
                return new AuthenticationResult(UILoginResult.FAILED, isFirstLogin);
            }

            return new AuthenticationResult(UILoginResult.SUCCESS, isFirstLogin);
        }

        /// <summary>
        /// Determines whether the user has not logged in since registration.
        /// </summary>
        private static bool IsFirstUserLogin(User user)
        {
            // The user counts as never having logged in when LastLogin is missing or within one
            // second of RegistrationDate. For example, registration at 10:00:00.2 and last login
            // at 10:00:00.9 differ by 0.7 s, which gives true. A last login at 10:00:02 gives
            // false. Math.Abs makes the order of the two times irrelevant.
            if (user.LastLogin.HasValue)
            {
                return Math.Abs((user.LastLogin.Value - user.RegistrationDate.Value).TotalSeconds) < 1d;
            }

            return true;
        }

        /// <summary>
        /// Authenticates a user when request is not received from localhost
        /// </summary>
        private AuthenticationResult LoginRemotely(LoginRequest request)
        {
            _log.LogDebug($"LoginRemotely(): Remote login");
            if (string.IsNullOrWhiteSpace(request.Login) && string.IsNullOrWhiteSpace(request.Password))
            {
                return new AuthenticationResult(UILoginResult.FAILED, false);
            }

            User user = _authService.GetUser(request.Login);
            bool isFirstLogin = IsFirstUserLogin(user);

            // The consecutive-request limit is checked first, so a throttled request returns
            // before the password is validated or a failed attempt is recorded.
            if (_authService.CheckConseclusiveLogins(request.Login))
            {
                return new AuthenticationResult(UILoginResult.CONSECUTIVEREQUESTSLIMITREACHED, isFirstLogin);
            }

            // A locked account is rejected before password validation, even if the password is
            // correct.
            if (user.IsUserLocked)
            {
                return new AuthenticationResult(UILoginResult.LOCKED, isFirstLogin);
            }

            // A wrong password records a consecutive attempt. Lockout is considered only for
            // accounts other than ID 1 and only when no NewPassword was sent. Because of
            // short-circuit evaluation, LockUserIfNecessary is not called otherwise.
            if (!_authService.ValidateUser(request.Login, request.Password))
            {
                _authService.TryAddConseclusiveLogin(request.Login);
                if (user.UserId != (int)Users.Administrator && string.IsNullOrWhiteSpace(request.NewPassword)
                    && _authService.LockUserIfNecessary(user))
                {
                    _log.LogWarning($"LoginRemotely(): Maximum number of attempts to login has been reached for user '{request.Login}'. User has been locked");
                    // The lock event is audited with "System" as the actor and the locked login as
                    // the argument.
                    WriteToAuditLog("System", AuditEventType.LockUser, AuditOutcome.Success, new string[] { request.Login });
                    return new AuthenticationResult(UILoginResult.LOCKED, isFirstLogin);
                }

                return new AuthenticationResult(UILoginResult.FAILED, isFirstLogin);
            }

            // Expiration is compared with local DateTime.Now, and an expiration time equal to now
            // counts as expired.
            if (user.PasswordExpiration.HasValue && user.PasswordExpiration <= DateTime.Now)
            {
                return new AuthenticationResult(UILoginResult.EXPIREDPASSWORD, isFirstLogin);
            }

            // With no required change, the token is issued and UpdateOnLogin records the login.
            PasswordChangeReason changePasswordReason = _authService.ChangePasswordRequiredBy(user);
            if (changePasswordReason == PasswordChangeReason.None)
            {
                _authService.AddTokenToResponse(HttpContext, user, false);
                _authService.UpdateOnLogin(user.UserId);

                return new AuthenticationResult(UILoginResult.SUCCESS, isFirstLogin);
            }

            // An empty NewPassword makes the two checks below return a prompt result. The client
            // can then resend the login with a new password.
            bool newPasswordSpecified = !String.IsNullOrEmpty(request.NewPassword);

            if (changePasswordReason == PasswordChangeReason.InitialLogin && !newPasswordSpecified)
            {
                return new AuthenticationResult(UILoginResult.FIRSTLOGIN, isFirstLogin);
            }

            if (changePasswordReason == PasswordChangeReason.PasswordPolicyChanged && !newPasswordSpecified)
            {
                return new AuthenticationResult(UILoginResult.PASSWORDPOLICYWASMODIFIED, isFirstLogin);
            }

            // Reached when a change is required and a new password was sent, or when the reason is
            // neither InitialLogin nor PasswordPolicyChanged. The login password is used as the
            // current password.
            try
            {
                bool changedPassword = _authService.ChangePassword(new ChangePasswordRequest {
                    Login = request.Login,
                    CurrentPassword = request.Password,
                    NewPassword = request.NewPassword
                });

                if (changedPassword)
                {
                    // Clearing happens before AddTokenToResponse, so the token for this login is
                    // added after the user's existing tokens are cleared.
                    RequestUserService.ClearLoggedInTokensForUser(HttpContext, request.Login, false);
                }

                _authService.AddTokenToResponse(HttpContext, user, false);
                _authService.UpdateOnLogin(user.UserId);
                return new AuthenticationResult(UILoginResult.SUCCESS, isFirstLogin);
            }
            catch (PasswordPolicyNotSatisfiedException exc)
            {
                _log.LogWarning($"Login(): {exc}");
                // Both policy exceptions map to PASSWORDPOLICYNOTSATISFIED. Only this one copies
                // its Error text into ErrorDetails, which Login returns as Error.
                return new AuthenticationResult(UILoginResult.PASSWORDPOLICYNOTSATISFIED, isFirstLogin, exc.Error.ToString());
            }
            catch (UserPasswordValidationException exc)
            {
                _log.LogWarning($"Login(): {exc}");
                return new AuthenticationResult(UILoginResult.PASSWORDPOLICYNOTSATISFIED, isFirstLogin);
            }
        }

        /// <summary>
        /// Logging information about User login
        /// </summary>
        private void LogLoginResult(string login, UILoginResult result)
        {
            // Every result is logged at Warning level, including SUCCESS. A result with no case,
            // such as UnknownDomainUserRole, leaves message null and logs just the prefix.
            string message = null;
            switch (result)
            {
                case UILoginResult.SUCCESS:
                    message = string.Format("User '{0}' is authenticated", login);
                    break;
                case UILoginResult.FAILED:
                    message = string.Format("User '{0}' could not be authenticated", login);
                    break;
                case UILoginResult.LOCKED:
                    message = string.Format("User '{0}' is locked", login);
                    break;
                case UILoginResult.FIRSTLOGIN:
                    message = string.Format("Initial login is executed for user '{0}'. Password change is required", login);
                    break;
                case UILoginResult.EXPIREDPASSWORD:
                    message = string.Format("User '{0}' user password is expired", login);
                    break;
                case UILoginResult.CONSECUTIVEREQUESTSLIMITREACHED:
                    message = string.Format("The limit of consecutive login requests is reached for user '{0}'", login);
                    break;
                case UILoginResult.PASSWORDPOLICYWASMODIFIED:
                    message = string.Format("Login is executed for user '{0}' after password policy changing. Password change is required", login);
                    break;
                case UILoginResult.PASSWORDPOLICYNOTSATISFIED:
                    message = string.Format("New password for user '{0}' does not meet password policy requirements", login);
                    break;
            }
            _log.LogWarning($"Login(): {message}");
        }

        /// <summary>
        /// The argument is the actor and args are the details passed on to WriteEvent. Any
        /// exception from the audit manager is logged and swallowed, so calling code continues as
        /// if the write had succeeded.
        /// </summary>
        private void WriteToAuditLog(string argument, AuditEventType eventType, AuditOutcome outcome, params string[] args)
        {
            try
            {
                _auditLogSessionMgr.WriteEvent(argument, eventType, outcome, args);
            }
            catch (Exception exc)
            {
                _log.LogError(exc, "WriteToAuditLog(): Error occurred during writing to audit log:");
            }
        }

        #endregion Private
    }
}
