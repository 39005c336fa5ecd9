/*
 * Builds and reads the HMAC-SHA256 signed JWT access tokens. Both public CreateToken overloads and
 * ReCreateToken pass into the private CreateToken. That method puts the login, token id, issue
 * time, role, authentication type and CSRF token in claims, sets not-before to the current UTC
 * time and signs with AuthenticationSettings.SigningKey. New tokens get a fresh id and CSRF token,
 * while ReCreateToken reuses both from an existing AuthenticationInfo. The readers decode a token
 * string and pick out single claims: the issue time, checked against a start time, and the
 * authentication type.
 */
using Microsoft.IdentityModel.Tokens;
using OBROVIK.Utility.Common.Security;
using OBROVIK.Utility.DomainModel.Users.Enums;
using System;
using System.Collections.Generic;
using System.IdentityModel.Tokens.Jwt;
using System.Linq;
using System.Security.Claims;

namespace OBROVIK.Utility.Common.Authentication
{
    internal static class AccessTokenManager
    {
        /// <summary>
        /// Delegates with a null sid, so a token made here never carries a PrimarySid claim.
        /// </summary>
        internal static string CreateToken(
            string userLogin,
            UserRoles userRole,
            AuthenticationType authenticationType,
            TimeSpan? expires,
            out string csrfToken)
        {
            return CreateToken(userLogin, null, userRole, authenticationType, expires, out csrfToken);
        }
        internal static string CreateToken(
            string userLogin,
            string sid,
            UserRoles userRole,
            AuthenticationType authenticationType,
            TimeSpan? expires,
            out string csrfToken)
        {
            string tokenId = Guid.NewGuid().ToString();
            // The CSRF value is a PasswordHelper.CreateHash of a second fresh GUID, independent of
            // the token id; it goes back to the caller through the out parameter and is also
            // embedded as the csrf-token claim.
            csrfToken = PasswordHelper.CreateHash(Guid.NewGuid().ToString());
            return CreateToken(tokenId, userLogin, sid, userRole, authenticationType, csrfToken, expires);
        }

        /// <summary>
        /// Keeps the existing token id and CSRF token but stamps new iat, not-before and expiry
        /// times; sid is passed as null, so a domain user's PrimarySid claim is not carried over.
        /// </summary>
        internal static string ReCreateToken(AuthenticationInfo authenticationInfo, TimeSpan? expires)
        {
            return CreateToken(
                authenticationInfo.TokenId,
                authenticationInfo.Login,
                null,
                authenticationInfo.UserRole,
                authenticationInfo.AuthenticationType,
                authenticationInfo.CsrfToken,
                expires);
        }

        /// <summary>
        /// Kind of obrovikStartTime is forced to UTC without conversion. Example: with a start of
        /// 1000 Unix seconds, iat 1005 or 1000 passes and iat 999 fails; a missing or non-numeric
        /// iat also fails.
        /// </summary>
        internal static bool IsTokenCreateTimeValid(string token, DateTime obrovikStartTime)
        {
            var tokenObj = new JwtSecurityToken(token);
            var issuedAt = tokenObj.Claims.FirstOrDefault(c => c.Type == "iat");
            if (issuedAt == null || issuedAt.Value == null || !long.TryParse(issuedAt.Value, out long issuedAtValue))
            {
                return false;
            }
            var obrovikStartTimeValue = ToUnixEpochDate(DateTime.SpecifyKind(obrovikStartTime, DateTimeKind.Utc));
            if (issuedAtValue < obrovikStartTimeValue)
            {
                return false;
            }
            return true;
        }

        internal static AuthenticationType GetAuthenticationType(string accessToken)
        {
            var tokenObj = new JwtSecurityToken(accessToken);
            var authenticationType = tokenObj.Claims.FirstOrDefault(c => c.Type == "authentication_type");
            if (authenticationType != null && Enum.TryParse<AuthenticationType>(authenticationType.Value, out AuthenticationType authenticationTypeValue))
            {
                return authenticationTypeValue;
            }
            // Reached when the claim is absent or its value does not parse as an
            // AuthenticationType.
            return AuthenticationType.NotAuthenticated;
        }
        #region Private Methods

        private static string CreateToken(
            string tokenId,
            string userLogin,
            string sid,
            UserRoles userRole,
            AuthenticationType authenticationType,
            string csrfToken,
            TimeSpan? expires)
        {
            DateTime now = DateTime.UtcNow;

            var claims = new List<Claim>()
            {
                new Claim(ClaimTypes.Name, userLogin),
                new Claim(JwtRegisteredClaimNames.Jti, tokenId),
                new Claim(JwtRegisteredClaimNames.Iat, ToUnixEpochDate(now).ToString(), ClaimValueTypes.Integer64),
                new Claim(ClaimTypes.Role, userRole.ToString()),
                new ("authentication_type", authenticationType.ToString()),
                new ("csrf-token", csrfToken)
            };
            // PrimarySid is added only for domain users whose sid is non-null.
            if (authenticationType == AuthenticationType.DomainUser && sid != null)
            {
                claims.Add(new Claim(ClaimTypes.PrimarySid, sid));
            }

            var jwt = new JwtSecurityToken(
                    issuer: "ObrovikIssuer",
                    audience: "ObrovikAudience",
                    claims: claims,
                    notBefore: now,
                    expires: expires.HasValue ? now.Add(expires.Value): null,
                    signingCredentials: new SigningCredentials(AuthenticationSettings.SigningKey, SecurityAlgorithms.HmacSha256));

            return new JwtSecurityTokenHandler().WriteToken(jwt);
        }

        private static long ToUnixEpochDate(DateTime date)
        {
            // The offset comes from the Kind: zero for Utc, the local offset for Local or
            // Unspecified; converting to UTC then yields the same instant in seconds.
            DateTimeOffset dtOffset = new DateTimeOffset(date);
            dtOffset = dtOffset.ToUniversalTime(); // make sure it's in UTC

            return dtOffset.ToUnixTimeSeconds();
        }

        #endregion
    }
}
