using System;
using System.IO;
using System.Security.Claims;
using System.Security.Cryptography;
using Microsoft.IdentityModel.Tokens;

namespace OBROVIK.Utility.Common.Authentication
{
	/// <summary>
	/// Names and signing key shared by the code that issues and reads access tokens. The key is kept in
	/// a file beside the program so that all of its processes sign and check tokens alike.
	/// </summary>
	public static class AuthenticationSettings
	{
		private const string SigningKeyFileName = "access_token.key";
		private const int SigningKeyLength = 32;

		private static readonly Lazy<SymmetricSecurityKey> signingKey = new Lazy<SymmetricSecurityKey>(LoadSigningKey);

		public static string AccessTokenCookieName { get; } = "access_token";

		public static string AuthenticationTypeClaimName { get; } = "authentication_type";

		public static string UserRoleClaimName { get; } = ClaimTypes.Role;

		public static string Issuer { get; } = "ObrovikIssuer";

		public static string Audience { get; } = "ObrovikAudience";

		public static SymmetricSecurityKey SigningKey => signingKey.Value;

		private static SymmetricSecurityKey LoadSigningKey()
		{
			string path = Path.Combine(Directory.GetCurrentDirectory(), SigningKeyFileName);
			try
			{
				using (FileStream stream = new FileStream(path, FileMode.CreateNew, FileAccess.Write, FileShare.None))
				{
					byte[] key = RandomNumberGenerator.GetBytes(SigningKeyLength);
					stream.Write(key, 0, key.Length);
					return new SymmetricSecurityKey(key);
				}
			}
			catch (IOException) when (File.Exists(path))
			{
				// Another process created the key first; wait until it is written completely.
				for (int attempt = 0; ; attempt++)
				{
					byte[] key = File.ReadAllBytes(path);
					if (key.Length >= SigningKeyLength || attempt >= 50)
					{
						return new SymmetricSecurityKey(key);
					}

					System.Threading.Thread.Sleep(100);
				}
			}
		}
	}
}
