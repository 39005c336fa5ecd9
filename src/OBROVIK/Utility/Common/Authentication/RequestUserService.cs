/*
 * Signs users in by building a token through TokenManager and writing it to an HttpOnly cookie,
 * and reads the login, role and kind of user back from the claims of the request's principal. The
 * LogIn methods choose the authentication type and the token lifetime, and AppendToken does the
 * writing. Clearing is held in a static map keyed by login, so it covers every request this
 * process handles and is lost when the process restarts. ClearLoggedInTokensForUser writes that
 * map, and IsTokenCleared reads it by comparing each token's issue time and id with the stored
 * entry.
 */
using Microsoft.AspNetCore.Http;
using OBROVIK.Utility.DomainModel.Auth.Enums;
using OBROVIK.Utility.DomainModel.Users.Enums;
using System;
using System.Collections.Concurrent;
using System.IdentityModel.Tokens.Jwt;
using System.Security.Claims;

namespace OBROVIK.Utility.Common.Authentication
{
    /// <summary>
    /// Signs users of a request in and out with the access token cookie and reads the signed-in user
    /// from the request's principal. Tokens of a user can be cleared: those issued earlier are then
    /// refused when the cookie is read.
    /// </summary>
    public static class RequestUserService
    {
        /// <summary>
        /// Per login, ignoring case: the Unix second of the last clearing, and the id of the one
        /// token exempt from it (null when none).
        /// </summary>
        private static readonly ConcurrentDictionary<string, (long ClearedAt, string KeptTokenId)> _clearedTokens =
            new ConcurrentDictionary<string, (long, string)>(StringComparer.OrdinalIgnoreCase);

        public static void LogInKdmUser(HttpContext context, string login, UserRoles userRole, bool isTempLoginForLocalUser, bool isHttpsConfigured, int? sessionTimeoutMinutes = null)
        {
            // A temporary login wins over a timeout: with isTempLoginForLocalUser true and a
            // timeout of 30, the type is Temporary and no lifetime is passed.
            var authenticationType = isTempLoginForLocalUser
                ? AuthenticationType.Temporary
                : (sessionTimeoutMinutes.HasValue ? AuthenticationType.SessionWithTimeout : AuthenticationType.Internal);
            // Reading .Value here cannot fail, because SessionWithTimeout is chosen only when
            // sessionTimeoutMinutes has a value; 30 gives a 30-minute lifetime.
            TimeSpan? expires = authenticationType == AuthenticationType.SessionWithTimeout
                ? TimeSpan.FromMinutes(sessionTimeoutMinutes.Value)
                : (TimeSpan?)null;

            AppendToken(context, new AuthenticationInfo(null, login, userRole, authenticationType, null), expires, isHttpsConfigured);
        }

        public static void LogInDomainUser(HttpContext context, string userName, string sid, UserRoles userRole, bool isHttpsConfigured)
        {
            // Domain users get no lifetime, the same as internal users without a timeout.
            AppendToken(context, new AuthenticationInfo(null, userName, userRole, AuthenticationType.DomainUser, null), null, isHttpsConfigured);
        }

        public static void LogOut(HttpContext context)
        {
            context.Authentication.LogOut();
        }

        /// <summary>
        /// A null principal or identity counts as not signed in.
        /// </summary>
        public static bool IsAuthenticated(ClaimsPrincipal user)
        {
            return user?.Identity?.IsAuthenticated == true;
        }

        public static string GetUserLogin(ClaimsPrincipal user)
        {
            if (!IsAuthenticated(user))
            {
                return string.Empty;
            }

            // The JWT subject is tried first, then the Name claim; a principal without either
            // gives an empty string, the same as an unauthenticated one.
            return user.FindFirst(JwtRegisteredClaimNames.Sub)?.Value ?? user.FindFirst(ClaimTypes.Name)?.Value ?? string.Empty;
        }

        /// <summary>
        /// A principal without a readable role gets the least one, ReadOnly.
        /// </summary>
        public static UserRoles GetUserRole(ClaimsPrincipal user)
        {
            // A null principal, a missing claim or text that does not parse all give ReadOnly.
            return Enum.TryParse(user?.FindFirst(AuthenticationSettings.UserRoleClaimName)?.Value, out UserRoles role)
                ? role
                : UserRoles.ReadOnly;
        }

        public static AuthenticatedUserType GetAuthenticatedUserType(ClaimsPrincipal user)
        {
            // The type claim is parsed only after the authentication check, so an unauthenticated
            // principal gives Unknown without its claims being read.
            if (!IsAuthenticated(user)
                || !Enum.TryParse(user.FindFirst(AuthenticationSettings.AuthenticationTypeClaimName)?.Value, out AuthenticationType authenticationType))
            {
                return AuthenticatedUserType.Unknown;
            }

            // Internal, Temporary and SessionWithTimeout all map to Obrovik. Any other parsed
            // value falls through to Unknown.
            switch (authenticationType)
            {
                case AuthenticationType.DomainUser:
                    return AuthenticatedUserType.Domain;
                case AuthenticationType.Internal:
                case AuthenticationType.Temporary:
                case AuthenticationType.SessionWithTimeout:
                    return AuthenticatedUserType.Obrovik;
                default:
                    return AuthenticatedUserType.Unknown;
            }
        }

        /// <summary>
        /// Refuses every token of the user issued before now; with keepCurrentToken the token of this
        /// request stays valid when it belongs to the user.
        /// </summary>
        public static void ClearLoggedInTokensForUser(HttpContext context, string login, bool keepCurrentToken)
        {
            // A null or empty login records nothing.
            if (string.IsNullOrEmpty(login))
            {
                return;
            }

            string keptTokenId = null;
            // The current token is kept only when this request's own user has the cleared login,
            // compared without case. A null context or user gives an empty login, which does not
            // match.
            if (keepCurrentToken && string.Equals(GetUserLogin(context?.User), login, StringComparison.OrdinalIgnoreCase))
            {
                // If the token has no jti claim, the id stays null and no token is exempt.
                keptTokenId = context.User.FindFirst(JwtRegisteredClaimNames.Jti)?.Value;
            }

            // A later call for the same login replaces both the time and the kept id.
            _clearedTokens[login] = (DateTimeOffset.UtcNow.ToUnixTimeSeconds(), keptTokenId);
        }

        /// <summary>
        /// Tokens issued in the second of the clearing stay valid, so a sign-in right after it keeps
        /// its new token.
        /// </summary>
        internal static bool IsTokenCleared(ClaimsPrincipal principal)
        {
            // The lookup uses only the subject claim, so a principal without one is never refused
            // here.
            string login = principal.FindFirst(JwtRegisteredClaimNames.Sub)?.Value;
            if (login == null || !_clearedTokens.TryGetValue(login, out var cleared))
            {
                return false;
            }

            string tokenId = principal.FindFirst(JwtRegisteredClaimNames.Jti)?.Value;
            // The exempt token stays valid whatever its issue time.
            if (tokenId != null && tokenId == cleared.KeptTokenId)
            {
                return false;
            }

            // The comparison is strict. With ClearedAt 1000, a token issued at 999 is refused and
            // one issued at 1000 passes. A missing or non-numeric iat is refused once the login
            // has an entry.
            return !long.TryParse(principal.FindFirst(JwtRegisteredClaimNames.Iat)?.Value, out long issuedAt)
                || issuedAt < cleared.ClearedAt;
        }

        private static void AppendToken(HttpContext context, AuthenticationInfo authenticationInfo, TimeSpan? expires, bool isHttpsConfigured)
        {
            var token = TokenManager.GetToken(authenticationInfo, expires);
            // No Expires is set on the cookie, so it lasts for the browser session, and any
            // lifetime lives only in the token. HttpOnly keeps the cookie from page scripts, and
            // Secure is set only when HTTPS is configured.
            context.Response.Cookies.Append(
                AuthenticationSettings.AccessTokenCookieName,
                token,
                new CookieOptions { HttpOnly = true, Secure = isHttpsConfigured });
        }
    }
}
