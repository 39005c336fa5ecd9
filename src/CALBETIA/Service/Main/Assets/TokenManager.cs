/*
 * Builds a LoginToken by signing the current Unix time with the tool's RSA private key. The
 * seconds value is written as ASCII digits into a zero-padded 20-byte buffer. That buffer is
 * signed as though it were a SHA-1 hash, using PKCS#1 v1.5 padding, and both the buffer and the
 * signature are stored Base64-encoded. If anything inside the try fails, the error is logged and
 * the token is returned without them.
 */
using CALBETIA.Service.Main.Models.Integration;
using CALBETIA.Service.Main.Services;
using Microsoft.Extensions.Logging;
using System;
using System.Security.Cryptography;
using System.Text;

namespace CALBETIA.Service.Main.Assets
{
    public sealed class TokenManager
    {
        public static LoginToken Generate(ILogger logger)
        {
            logger.LogDebug($"{nameof(Generate)}() started.");
            var result = new LoginToken();
            var toolPrivateKeyBase64 = DrsHelper.GetToolPrivateKey();
            using (var rsa = new RSACryptoServiceProvider())
            {
                try
                {
                    var rsaPrivateKeyParams = Util.GetRSAParams(
                        Convert.FromBase64String(toolPrivateKeyBase64));
                    rsa.ImportParameters(rsaPrivateKeyParams);

                    // In seconds UTC
                    var timeStampInUnixFormat = new DateTimeOffset(DateTime.UtcNow).ToUniversalTime().ToUnixTimeSeconds();
                    var timeSpantBytes = Encoding.ASCII.GetBytes(timeStampInUnixFormat.ToString());

                    using (var sha1Hash = SHA1.Create())
                    {
                        byte[] paddedHash = new byte[20];
                        // A 10-digit seconds value fills bytes 0 to 9 with its digits and leaves
                        // bytes 10 to 19 zero, keeping the 20-byte length of a SHA-1 digest.
                        Array.Copy(timeSpantBytes, paddedHash, timeSpantBytes.Length);
                        var bytesSigned = rsa.SignHash(paddedHash, HashAlgorithmName.SHA1, RSASignaturePadding.Pkcs1);

                        result.Signature = Convert.ToBase64String(bytesSigned);
                        result.Hash = Convert.ToBase64String(paddedHash);
                    }
                }
                catch (Exception e)
                {
                    logger.LogError($"{nameof(Generate)}() failed. Exception: {e}");
                }
            }
            
            return result;
        }
    }
}
