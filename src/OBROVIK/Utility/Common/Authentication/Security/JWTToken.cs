/*
 * Issues HS256-signed JWTs and reads claims back from them. The two string overloads of
 * CreateToken generate a fresh token id and CSRF value, and return the CSRF value through the out
 * parameter. The AuthenticationInfo overload reissues a token using the id and CSRF value already
 * held in that info. All three overloads pass their values to BuildToken. IsIssuedAfter and
 * GetAuthenticationType only decode a token to read its "iat" and "authentication_type" claims,
 * with no signature or lifetime check here.
 */
using System;
using System.Collections.Generic;
using System.IdentityModel.Tokens.Jwt;
using System.Linq;
using System.Security.Claims;
using Microsoft.IdentityModel.Tokens;
using OBROVIK.Utility.Common.Security;
using OBROVIK.Utility.DomainModel.Users.Enums;

namespace OBROVIK.Utility.Common.Authentication.Security
{
    internal static class JwtToken
    {
        /// <summary>
        /// Passes null as the sid, so a token from this overload never carries a PrimarySid claim.
        /// </summary>
        internal static string CreateToken(string p, UserRoles r, OBROVIK.Utility.Common.Authentication.AuthenticationType t, TimeSpan? lifetime, out string c)
        {
            return CreateToken(p, null, r, t, lifetime, out c);
        }

        internal static string CreateToken(string p, string u, UserRoles r, OBROVIK.Utility.Common.Authentication.AuthenticationType t, TimeSpan? lifetime, out string c)
        {
            var id = Guid.NewGuid().ToString();
            // The CSRF value is derived from a second, separate GUID, so it does not share its
            // input with the token id.
            c = PasswordHelper.CreateHash(Guid.NewGuid().ToString());
            return BuildToken(id, p, u, r, t, c, lifetime);
        }

        internal static string CreateToken(OBROVIK.Utility.Common.Authentication.AuthenticationInfo info, TimeSpan? lifetime)
        {
            // Keeps the existing jti and CSRF value, so a refreshed token stays tied to the same
            // values; the sid is not carried over.
            return BuildToken(info.JwtId(), info.Login, null, info.UserRole, info.AuthenticationType, info.csrfToken(), lifetime);
        }

        internal static bool IsIssuedAfter(string token, DateTime minCreationDate)
        {
            var jwttoken = new System.IdentityModel.Tokens.Jwt.JwtSecurityToken(token);
            var iatClaim = jwttoken.Claims.FirstOrDefault(x => x.Type == "iat");
            if (iatClaim is null || iatClaim.Value is null || !long.TryParse(iatClaim.Value, out var iat))
            {
                return false; //technically if it doesn't exist it's no reason to assume the token is not valid, but if you validate tokens without iat it means you don't need them at all
            }

            // SpecifyKind makes the value read as UTC; left Unspecified, DateTimeOffset would
            // treat it as local time and shift the result. The check is inclusive: with iat 1000
            // and a minimum of 1000 the token passes, and with iat 999 it fails.
            var minCreationDateIat = ToUnixTimeSeconds(DateTime.SpecifyKind(minCreationDate, DateTimeKind.Utc));
            if (iat < minCreationDateIat)
            {
                return false;
            }

            return true;
        }

        internal static OBROVIK.Utility.Common.Authentication.AuthenticationType GetAuthenticationType(string token)
        {
            var jwttoken = new System.IdentityModel.Tokens.Jwt.JwtSecurityToken(token);
            var authEnum = jwttoken.Claims.FirstOrDefault(x => x.Type == "authentication_type");

            // Enum.TryParse accepts a member name or a numeric string. A missing or unparsable
            // claim falls back to NotAuthenticated, but a malformed token string throws from the
            // constructor above.
            if (!(authEnum is null) && Enum.TryParse(authEnum.Value, out OBROVIK.Utility.Common.Authentication.AuthenticationType type))
            {
                return type;
            }

            return OBROVIK.Utility.Common.Authentication.AuthenticationType.NotAuthenticated;
        }

        private static string BuildToken(string jti, string n, string s, UserRoles r, OBROVIK.Utility.Common.Authentication.AuthenticationType t, string c, TimeSpan? lifetime)
        {
            // One timestamp feeds the iat claim, the not-before time and the expiry, so all three
            // agree exactly.
            var issued = DateTime.UtcNow;
            var claims = new List<Claim>
            {
                new Claim(ClaimTypes.Name, n),
                new Claim(JwtRegisteredClaimNames.Jti, jti),
                new Claim(JwtRegisteredClaimNames.Iat, ToUnixTimeSeconds(issued).ToString(), ClaimValueTypes.Integer64),
                new Claim(ClaimTypes.Role, r.ToString()),
                new Claim("authentication_type", t.ToString()),
                new Claim("csrf-token", c),
            };

            // The PrimarySid claim is added only for domain users that were given a sid.
            if (t == OBROVIK.Utility.Common.Authentication.AuthenticationType.DomainUser && s != null)
            {
                claims.Add(new Claim(ClaimTypes.PrimarySid, s));
            }

            var issuer = "ObrovikIssuer";
            var audience = "ObrovikAudience";

            // A null lifetime leaves the expiry null, so the token has no exp claim; otherwise the
            // expiry is the issue time plus the lifetime.
            var token = new System.IdentityModel.Tokens.Jwt.JwtSecurityToken(issuer, audience, claims, issued, !lifetime.HasValue ? null : (DateTime?)issued.Add(lifetime.Value), new SigningCredentials(OBROVIK.Utility.Common.Authentication.AuthenticationSettings.SigningKey, "HS256"));

            return new System.IdentityModel.Tokens.Jwt.JwtSecurityTokenHandler().WriteToken(token);
        }

        private static long ToUnixTimeSeconds(DateTime time)
        {
            // For UTC input the offset is zero; values of other kinds are taken as local time
            // before conversion.
            var dto = new DateTimeOffset(time);
            dto = dto.ToUniversalTime();
            return dto.ToUnixTimeSeconds();
        }
    }
}
