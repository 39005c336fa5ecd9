/*
 * Creates and reads HMAC-SHA256 signed JWT access tokens whose claims carry a login (sub), a role,
 * an authentication type, a unique id and a creation time. GetToken writes the token. Every reader
 * except IsTokenValid passes the token through ReadSignedToken, which checks signature, issuer and
 * audience against AuthenticationSettings but not lifetime, and then picks single claims out of
 * the result. Each of those readers turns an unreadable token or a missing claim into a neutral
 * result (null, empty string, false or NotAuthenticated) instead of throwing. Role and
 * authentication type are stored as enum names so that Enum.TryParse can read them back.
 */
using Microsoft.IdentityModel.Tokens;
using OBROVIK.Utility.DomainModel.Users.Enums;
using System;
using System.IdentityModel.Tokens.Jwt;
using System.Linq;
using System.Security.Claims;

namespace OBROVIK.Utility.Common.Authentication
{
    /// <summary>
    /// Provides methods for generating and handling access tokens
    /// </summary>
    internal static class TokenManager
    {
        /// <summary>
        /// Returns token generated on server.
        /// </summary>
        /// <returns></returns>
        internal static string GetToken(AuthenticationInfo authenticationInfo, TimeSpan? expires)
        {
            // One UTC instant feeds iat, nbf and exp. With expires of 30 minutes, exp lands
            // exactly 30 minutes after nbf.
            var now = DateTime.UtcNow;
            // Jti is a new GUID on each call, so two tokens for the same login issued in the same
            // second still differ.
            var claims = new[]
            {
                new Claim(JwtRegisteredClaimNames.Sub, authenticationInfo.Login),
                new Claim(JwtRegisteredClaimNames.Jti, Guid.NewGuid().ToString()),
                new Claim(JwtRegisteredClaimNames.Iat, now.ToUnixEpochDate().ToString(), ClaimValueTypes.Integer64), // token create time in unix epoch date
                new Claim(AuthenticationSettings.UserRoleClaimName, authenticationInfo.UserRole.ToString()),
                new Claim(AuthenticationSettings.AuthenticationTypeClaimName, authenticationInfo.AuthenticationType.ToString())
            };

            // When expires is null the token gets no exp claim. ReadSignedToken still accepts such
            // a token because RequireExpirationTime is false.
            var jwt = new JwtSecurityToken(
                issuer: AuthenticationSettings.Issuer,
                audience: AuthenticationSettings.Audience,
                claims: claims,
                notBefore: now,
                expires: expires.HasValue ? now.Add(expires.Value) : (DateTime?)null,
                signingCredentials: new SigningCredentials(AuthenticationSettings.SigningKey, SecurityAlgorithms.HmacSha256));

            return new JwtSecurityTokenHandler().WriteToken(jwt);
        }

        /// <summary>
        /// Gets the authentication information.
        /// </summary>
        /// <param name="token">The token.</param>
        /// <returns></returns>
        internal static AuthenticationInfo GetAuthenticationInfo(string token)
        {
            // A bad signature, issuer or audience gives null here. An expired token still reads,
            // because lifetime is not checked.
            var jwt = ReadSignedToken(token);
            if (jwt == null)
            {
                return null;
            }

            // If a claim type occurs more than once, only the first occurrence is used.
            Claim login = jwt.Claims.FirstOrDefault(c => c.Type == JwtRegisteredClaimNames.Sub);
            Claim roleClaim = jwt.Claims.FirstOrDefault(c => c.Type == AuthenticationSettings.UserRoleClaimName);
            Claim authTypeClaim = jwt.Claims.FirstOrDefault(c => c.Type == AuthenticationSettings.AuthenticationTypeClaimName);
            UserRoles role;
            AuthenticationType authType;

            // All three claims must be present and both enum values must parse. A single failure
            // makes the whole result null rather than a partly filled object.
            if (login != null && login.Value != null
                && roleClaim != null && roleClaim.Value != null
                && authTypeClaim != null && authTypeClaim.Value != null
                && Enum.TryParse(roleClaim.Value, out role)
                && Enum.TryParse(authTypeClaim.Value, out authType))
            {
                // Only the login, role and type come from the token; the remaining constructor
                // arguments are passed as null.
                return new AuthenticationInfo(null, login.Value, role, authType, null);
            }

            return null;
        }

        /// <summary>
        /// Gets the name of the user.
        /// </summary>
        /// <param name="token">The token.</param>
        /// <returns></returns>
        internal static string GetUserName(string token)
        {
            var jwt = ReadSignedToken(token);
            if (jwt == null)
            {
                return string.Empty;
            }

            Claim login = jwt.Claims.FirstOrDefault(c => c.Type == JwtRegisteredClaimNames.Sub);
            if (login == null)
            {
                return string.Empty;
            }

            return login.Value;
        }

        /// <summary>
        /// Determines whether [is token create time valid].
        /// </summary>
        /// <param name="token">The token.</param>
        /// <param name="obrovikStartTime">Obrovik start time.</param>
        /// <returns>
        ///   <c>true</c> if [is token create time valid] [the specified token]; otherwise, <c>false</c>.
        /// </returns>
        internal static bool IsTokenCreateTimeValid(string token, DateTime obrovikStartTime)
        {
            var jwt = ReadSignedToken(token);
            if (jwt == null)
            {
                return false;
            }

            Claim tokenCreateTime = jwt.Claims.FirstOrDefault(c => c.Type == JwtRegisteredClaimNames.Iat);
            if (tokenCreateTime == null || tokenCreateTime.Value == null)
            {
                return false;
            }
            // Iat is written as an Integer64 claim value, so non-numeric text means the token was
            // not produced by GetToken and gives false.
            if (!long.TryParse(tokenCreateTime.Value, out var tokenCreateTimeInEpochDate))
            {
                return false;
            }

            // SpecifyKind stops an Unspecified start time from being read as local time and
            // shifted by the local UTC offset inside ToUnixEpochDate. A Local value is relabelled
            // as UTC, not converted.
            var obrovikStartTimeInEpochDate = DateTime.SpecifyKind(obrovikStartTime, DateTimeKind.Utc).ToUnixEpochDate();
            // The comparison is in whole seconds. With a start time of 1000 and an iat of 999 the
            // token is rejected, while an iat of 1000 or later passes, so tokens issued before the
            // given start time are refused.
            if (tokenCreateTimeInEpochDate < obrovikStartTimeInEpochDate)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Gets the type of the authentication.
        /// </summary>
        /// <param name="token">The token.</param>
        /// <returns></returns>
        internal static AuthenticationType GetAuthenticationType(string token)
        {
            var jwt = ReadSignedToken(token);
            if (jwt == null)
            {
                return AuthenticationType.NotAuthenticated;
            }

            Claim authTypeClaim = jwt.Claims.FirstOrDefault(c => c.Type == AuthenticationSettings.AuthenticationTypeClaimName);
            // Enum.TryParse fails on a null value or an unknown name, and both fall through to
            // NotAuthenticated.
            if (authTypeClaim != null && Enum.TryParse(authTypeClaim.Value, out AuthenticationType authType))
            {
                return authType;
            }

            return AuthenticationType.NotAuthenticated;
        }

        /// <summary>
        /// Determines whether the specified token is valid(Not expired).
        /// </summary>
        /// <param name="token">The token.</param>
        /// <returns></returns>
        internal static bool IsTokenValid(string token)
        {
            // Unlike the other readers, this one does not go through ReadSignedToken. Its answer
            // depends only on JwtDataFormat.Unprotect returning non-null.
            var tokenFormat = new JwtDataFormat();
            return tokenFormat.Unprotect(token) != null;
        }

        private static JwtSecurityToken ReadSignedToken(string token)
        {
            // Signature, issuer and audience are checked. ValidateLifetime false lets expired
            // tokens read, and RequireExpirationTime false lets tokens without exp read.
            var parameters = new TokenValidationParameters
            {
                ValidateIssuerSigningKey = true,
                IssuerSigningKey = AuthenticationSettings.SigningKey,
                ValidIssuer = AuthenticationSettings.Issuer,
                ValidAudience = AuthenticationSettings.Audience,
                ValidateLifetime = false,
                RequireExpirationTime = false
            };

            // A failed check such as a bad signature throws a SecurityTokenException subtype, and
            // a null token throws ArgumentNullException. Both become null, while any other
            // exception type propagates to the caller.
            try
            {
                new JwtSecurityTokenHandler().ValidateToken(token, parameters, out var validatedToken);
                return validatedToken as JwtSecurityToken;
            }
            catch (SecurityTokenException)
            {
                return null;
            }
            catch (ArgumentException)
            {
                return null;
            }
        }
        /// <summary>
        /// Fractions of a second are truncated, so 12:00:00.9 UTC gives the same value as 12:00:00.
        /// A Utc DateTime keeps a zero offset, while Local or Unspecified values are taken as local
        /// time before conversion.
        /// </summary>
        private static long ToUnixEpochDate(this DateTime date)
        {
            //  number of seconds that have elapsed since 1 January 1970
            var dtOffset = new DateTimeOffset(date);
            dtOffset = dtOffset.ToUniversalTime();
            return dtOffset.ToUnixTimeSeconds();
        }
    }
}
