/*
 * Turns arbitrary values into encrypted log text and computes MD5 hashes for logging.
 * Protect(object) converts a value to bytes, using UTF-8 for strings, ints and collections, and
 * passes them to Protect(byte[]). That overload encrypts with the shared AES key through
 * EncryptWithRijndaelAlgorithm.CoreEncrypt and wraps the Base64 between logHead and logTail.
 */
using System.Security.Cryptography;
using System.Text;
using Microsoft.Extensions.Logging;
using OBROVIK.Utility.Common.Common;
using OBROVIK.Utility.Common.Log;

namespace OBROVIK.Utility.Common.Security
{
    public class LogProtector
    {
        /// <summary>
        /// These markers differ from the encryption Prefix and Postfix, so
        /// EncryptWithRijndaelAlgorithm.Decrypt returns such text unchanged. The bytes are also
        /// UTF-8, not the UTF-16 that Decrypt decodes.
        /// </summary>
        const string logHead = "~``";
        const string logTail = "``~";

        private static readonly ILogger<LogProtector> Logger = OBROVIK.Utility.Common.Log.Logger.Create<LogProtector>();

        public static string Protect(object source)
        {
            try
            {
                if (source == null)
                {
                    return null;
                }

                // Order matters: byte[] and string both implement IEnumerable, so they must be
                // tested before the collection branch.
                if (source is byte[])
                {
                    return Protect(source as byte[]);
                }

                if (source is string)
                {
                    string str = source as string;

                    if (string.IsNullOrEmpty(str))
                    {
                        return str;
                    }

                    return Protect(Encoding.UTF8.GetBytes(str));
                }

                if (source is int)
                {
                    return Protect(Encoding.UTF8.GetBytes(source.ToString()));
                }

                if (source is System.Collections.IEnumerable)
                {
                    return Protect(Encoding.UTF8.GetBytes((source as System.Collections.IEnumerable).CollectionToString()));
                }

                return Protect(Encoding.UTF8.GetBytes(source != null ? source.ToString() : string.Empty));
            }
            catch (Exception ex)
            {
                // Any exception is logged, and control falls through to return an empty string.
                Logger.LogError("Protect(object): Exception caught: ", ex);
            }

            return string.Empty;
        }

        public static string Protect(byte[] bytes)
        {
            return logHead + Convert.ToBase64String(EncryptWithRijndaelAlgorithm.CoreEncrypt(bytes)) + logTail;
        }

        public static string Hash(string text)
        {
            if (string.IsNullOrEmpty(text))
            {
                return string.Empty;
            }

            using (var md5Hash = MD5.Create())
            {
                var data = Encoding.UTF8.GetBytes(text);
                var tmpBytes = md5Hash.ComputeHash(data);

                // Produces 32 uppercase hex characters, two for each byte of the 16-byte MD5
                // digest.
                return BitConverter.ToString(tmpBytes).Replace("-", string.Empty);
            }
        }
    }
}
