/*
 * Acts as the cookie handler's ticket format. Protect turns a ticket's principal into a token
 * through TokenManager, and Unprotect validates a token back into a ticket. The one-argument
 * overloads delegate with a null purpose.
 */
using Microsoft.AspNetCore.Authentication;
using Microsoft.AspNetCore.Authentication.Cookies;
using Microsoft.IdentityModel.Tokens;
using OBROVIK.Utility.DomainModel.Users.Enums;
using System;
using System.IdentityModel.Tokens.Jwt;
using System.Linq;
using System.Security.Claims;

namespace OBROVIK.Utility.Common.Authentication
{
	/// <summary>
	/// Cookie ticket format that carries the signed access token in place of the default ticket.
	/// </summary>
	public class JwtDataFormat : ISecureDataFormat<AuthenticationTicket>
	{
		public string Protect(AuthenticationTicket data)
		{
			return Protect(data, null);
		}

		public string Protect(AuthenticationTicket data, string purpose)
		{
			ClaimsPrincipal principal = data.Principal;
			string login = principal.FindFirst(JwtRegisteredClaimNames.Sub)?.Value ?? principal.FindFirst(ClaimTypes.Name)?.Value;
			// A missing or unknown value makes TryParse leave the enum's zero value, for example
			// NotAuthenticated for the type.
			Enum.TryParse(principal.FindFirst(AuthenticationSettings.UserRoleClaimName)?.Value, out UserRoles role);
			Enum.TryParse(principal.FindFirst(AuthenticationSettings.AuthenticationTypeClaimName)?.Value, out AuthenticationType authType);
			// The absolute expiry becomes a remaining duration, so ExpiresUtc ten minutes ahead
			// gives about ten minutes. No expiry gives null.
			TimeSpan? expires = data.Properties?.ExpiresUtc.HasValue == true
				? data.Properties.ExpiresUtc.Value - DateTimeOffset.UtcNow
				: (TimeSpan?)null;

			return TokenManager.GetToken(new AuthenticationInfo(null, login, role, authType, null), expires);
		}

		public AuthenticationTicket Unprotect(string protectedText)
		{
			return Unprotect(protectedText, null);
		}

		public AuthenticationTicket Unprotect(string protectedText, string purpose)
		{
			// Zero clock skew makes a token invalid exactly at its expiry. Tokens without an exp
			// claim are accepted, and they get no ExpiresUtc below.
			var parameters = new TokenValidationParameters
			{
				ValidateIssuerSigningKey = true,
				IssuerSigningKey = AuthenticationSettings.SigningKey,
				ValidIssuer = AuthenticationSettings.Issuer,
				ValidAudience = AuthenticationSettings.Audience,
				ValidateLifetime = true,
				RequireExpirationTime = false,
				ClockSkew = TimeSpan.Zero,
				RoleClaimType = AuthenticationSettings.UserRoleClaimName,
				NameClaimType = JwtRegisteredClaimNames.Sub
			};

			// Invalid, expired or malformed tokens yield a null ticket instead of an exception.
			try
			{
				// Turning off inbound mapping keeps claim names such as sub as written, so they
				// match NameClaimType and the lookups in Protect.
				var handler = new JwtSecurityTokenHandler { MapInboundClaims = false };
				ClaimsPrincipal principal = handler.ValidateToken(protectedText, parameters, out SecurityToken validatedToken);
				// Only HS256 tokens that RequestUserService has not marked as cleared produce a
				// ticket.
				if (!(validatedToken is JwtSecurityToken jwt) || jwt.Header.Alg != SecurityAlgorithms.HmacSha256
					|| RequestUserService.IsTokenCleared(principal))
				{
					return null;
				}

				var properties = new AuthenticationProperties();
				if (jwt.Payload.Expiration.HasValue)
				{
					properties.ExpiresUtc = jwt.ValidTo;
				}

				return new AuthenticationTicket(principal, properties, CookieAuthenticationDefaults.AuthenticationScheme);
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
	}
}
