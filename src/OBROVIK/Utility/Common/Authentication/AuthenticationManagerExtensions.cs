using Microsoft.AspNetCore.Http.Authentication;
using OBROVIK.Utility.DomainModel.Users.Enums;
using System;

namespace OBROVIK.Utility.Common.Authentication
{
    /// <summary>
    /// Extension methods for interacting with authentication.
    /// </summary>
    public static class AuthenticationManagerExtensions
    {
        /// <summary>
        /// Checks if authenticated.
        /// </summary>
        /// <param name="authManager">This.</param>
        /// <returns></returns>
        public static bool IsAuthenticated(this AuthenticationManager authManager)
        {
            // Only checks that the cookie exists; its signature and expiry are not checked here.
            return authManager.HttpContext.Request.Cookies.ContainsKey(AuthenticationSettings.AccessTokenCookieName);
        }

        /// <summary>
        /// Checks if internal request.
        /// </summary>
        /// <param name="authManager">This.</param>
        /// <returns></returns>
        public static bool IsInternalRequest(this AuthenticationManager authManager)
        {
            // False when no cookie is present, because the type is then NotAuthenticated.
            return authManager.GetAuthenticationType() == AuthenticationType.Internal;
        }

        /// <summary>
        /// Logs the in.
        /// </summary>
        /// <param name="authManager">The authentication manager.</param>
        /// <param name="login">The login.</param>
        /// <param name="userRole">The role.</param>
        /// <param name="isTempLoginForLocalUser">The flag which identifies is temp login for local user.</param>
        /// <param name="sessionTimeoutMinutes">The session timeout in minutes.</param>
        public static void LogIn(
            this AuthenticationManager authManager, 
            string login, 
            UserRoles userRole, 
            bool isTempLoginForLocalUser, 
            int? sessionTimeoutMinutes = null)
        {
            // A temporary login wins over a timeout; without either the session is Internal and
            // carries no expiry.
            var authenticationType = isTempLoginForLocalUser 
                ? AuthenticationType.Temporary 
                : (sessionTimeoutMinutes.HasValue ? AuthenticationType.SessionWithTimeout : AuthenticationType.Internal);

            // Only SessionWithTimeout sets a token lifetime, e.g. 30 minutes gives an exp 30
            // minutes after issue.
            TimeSpan? expires = authenticationType == AuthenticationType.SessionWithTimeout
                ? TimeSpan.FromMinutes(sessionTimeoutMinutes.Value)
                : (TimeSpan?)null;

            // No expiry means a session cookie, dropped when the browser closes, whatever the
            // token lifetime is.
            DateTime? cookieExpireTime = null;

            // A new token is issued each time, so signing in again replaces the old cookie with a
            // new id and issue time.
            var token = TokenManager.GetToken(
                new AuthenticationInfo(null, login, userRole, authenticationType, null),
                expires);
            authManager.HttpContext.Response.Cookies.Append(
                AuthenticationSettings.AccessTokenCookieName, 
                token, 
                new Microsoft.AspNetCore.Http.CookieOptions { Expires = cookieExpireTime });
        }

        /// <summary>
        /// Relogs the in.
        /// </summary>
        /// <param name="authManager">This.</param>
        /// <param name="sessionTimeoutMinutes">Session timeout minutes.</param>
        public static void ReLogIn(this AuthenticationManager authManager, int? sessionTimeoutMinutes = null)
        {
            // Skipped without a cookie or with an unreadable token, so a failed relogin leaves the
            // response unchanged.
            if (IsAuthenticated(authManager))
            {
                var authInfo = TokenManager.GetAuthenticationInfo(authManager.HttpContext.Request.Cookies[AuthenticationSettings.AccessTokenCookieName]);
                if (authInfo != null)
                {
                    // Always relogs as a non-temporary session, so a Temporary login becomes
                    // Internal or timed.
                    LogIn(authManager, authInfo.Login, authInfo.UserRole, false, sessionTimeoutMinutes);
                }
            }
        }

        /// <summary>
        /// Extends the expiration.
        /// </summary>
        /// <param name="authManager">The authentication manager.</param>
        /// <param name="sessionTimeoutMinutes">Session timeout minutes.</param>
        public static void ExtendExpiration(this AuthenticationManager authManager, int sessionTimeoutMinutes)
        {
            // Unlike ReLogIn, the token must also still be within its lifetime before it is
            // reissued.
            if (authManager.IsAuthenticated())
            {
                var token = authManager.HttpContext.Request.Cookies[AuthenticationSettings.AccessTokenCookieName];
                if (TokenManager.IsTokenValid(token))
                {
                    var authInfo = TokenManager.GetAuthenticationInfo(token);
                    if (authInfo != null)
                    {
                        // Issues a token with a new start time, so the timeout counts again from
                        // now.
                        LogIn(authManager, authInfo.Login, authInfo.UserRole, false, sessionTimeoutMinutes);
                    }
                }
            }
        }

        /// <summary>
        /// Gets the user login.
        /// </summary>
        /// <param name="authManager">This.</param>
        /// <returns></returns>
        public static string GetUserLogin(this AuthenticationManager authManager)
        {
            if (IsAuthenticated(authManager))
            {
                return TokenManager.GetUserName(authManager.HttpContext.Request.Cookies[AuthenticationSettings.AccessTokenCookieName]);
            }

            // Empty string, not null, when no cookie is present.
            return string.Empty;
        }

        /// <summary>
        /// Determines whether [is token create time valid].
        /// </summary>
        /// <param name="authManager">This.</param>
        /// <param name="obrovikStartTime">Obrovik start time.</param>
        /// <returns>
        ///   <c>true</c> if [is token create time valid] [the specified nam start time]; otherwise, <c>false</c>.
        /// </returns>
        public static bool IsTokenCreateTimeValid(this AuthenticationManager authManager, DateTime obrovikStartTime)
        {
            // A missing cookie gives a null token, which fails validation and returns false.
            return TokenManager.IsTokenCreateTimeValid(authManager.HttpContext.Request.Cookies[AuthenticationSettings.AccessTokenCookieName], obrovikStartTime);
        }

        /// <summary>
        /// Gets the authentication information.
        /// </summary>
        /// <param name="authManager">The authentication manager.</param>
        /// <returns></returns>
        public static AuthenticationInfo GetAuthenticationInfo(this AuthenticationManager authManager)
        {
            // Null means either no cookie or a token whose signature or claims fail to read.
            if (IsAuthenticated(authManager))
            {
                return TokenManager.GetAuthenticationInfo(authManager.HttpContext.Request.Cookies[AuthenticationSettings.AccessTokenCookieName]);
            }

            return null;
        }

        /// <summary>
        /// Logs the out.
        /// </summary>
        /// <param name="authManager">This.</param>
        public static void LogOut(this AuthenticationManager authManager)
        {
            if (IsAuthenticated(authManager))
            {
                // Overwrites the cookie with an empty value dated in the past so the browser
                // deletes it.
                authManager.HttpContext.Response.Cookies.Append(
                AuthenticationSettings.AccessTokenCookieName, 
                string.Empty, 
                new Microsoft.AspNetCore.Http.CookieOptions { Expires = DateTime.UtcNow.AddDays(-1) });
            }
        }

        /// <summary>
        /// Gets the type of the authentication.
        /// </summary>
        /// <param name="authManager">This.</param>
        /// <returns></returns>
        public static AuthenticationType GetAuthenticationType(this AuthenticationManager authManager)
        {
            if (!IsAuthenticated(authManager))
            {
                return AuthenticationType.NotAuthenticated;
            }

            // A cookie that fails validation also yields NotAuthenticated.
            return TokenManager.GetAuthenticationType(authManager.HttpContext.Request.Cookies[AuthenticationSettings.AccessTokenCookieName]);
        }
    }
}
