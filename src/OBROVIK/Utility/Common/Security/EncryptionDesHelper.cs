/*
 * Encrypts and decrypts strings with single DES in CBC mode with PKCS7 padding through
 * BouncyCastle, storing the ciphertext as uppercase hex that can be wrapped between Prefix and
 * Postfix. The key and IV are each 8 bytes, derived from one pass phrase with two different salts.
 * The direction is fixed when an instance is built: Protect needs an instance created with
 * forEncryption true, and Unprotect needs one created with false. Unprotect strips the markers,
 * rebuilds bytes from the hex with ConvertToByteArray and decrypts, and it turns any failure into
 * an empty string.
 */
using System.Globalization;
using System.Security.Cryptography;
using System.Text;
using Microsoft.Extensions.Logging;
using OBROVIK.Utility.Ioc;
using Org.BouncyCastle.Crypto.Engines;
using Org.BouncyCastle.Crypto.Modes;
using Org.BouncyCastle.Crypto.Paddings;
using Org.BouncyCastle.Crypto.Parameters;

namespace OBROVIK.Utility.Common.Security
{
    public class EncryptionDesHelper
    {
        /// <summary>
        /// Size in bits; shifted right by 3, it gives 8 bytes, the DES key and block size, which is
        /// used for both the key and the IV.
        /// </summary>
        private static int _desKeySize = 64;
        private static readonly string _desPassPhrase = "DES_PASSPHRASE_PLACEHOLDER";
        private static readonly byte[] _desDefaultKey = Encoding.UTF8.GetBytes("DES_KEY_SALT_PLACEHOLDER");
        private static readonly byte[] _desDefaultSalt = Encoding.UTF8.GetBytes("DES_IV_SALT_PLACEHOLDER");

        private static readonly string Prefix = "~~~uv/";
        private static readonly string Postfix = "```";

        private PaddedBufferedBlockCipher _desCipher;

        private ILogger<EncryptionDesHelper> Logger => _logger.Value;
        private readonly Lazy<ILogger<EncryptionDesHelper>> _logger = IoC.Instance().GetLazy<ILogger<EncryptionDesHelper>>();

        public EncryptionDesHelper(bool forEncryption)
        {
            var keyDerivationFunction = new Rfc2898DeriveBytes(_desPassPhrase, _desDefaultKey);
            var keyBytes = keyDerivationFunction.GetBytes(_desKeySize >> 3);

            var ivKeyDerivationFunction = new Rfc2898DeriveBytes(_desPassPhrase, _desDefaultSalt);
            var ivBytes = ivKeyDerivationFunction.GetBytes(_desKeySize >> 3);

            _desCipher = new PaddedBufferedBlockCipher(new CbcBlockCipher(new DesEngine()), new Pkcs7Padding());

            // Set up the state of the algorithm cipher first.
            _desCipher.Init(forEncryption, new ParametersWithIV(new KeyParameter(keyBytes), ivBytes));
        }

        public string Protect(string data, bool addSalt = true)
        {
            //Data is password
            if (data == null)
            {
                return null;
            }

            // Input that already carries the markers is treated as protected and is not encrypted
            // again. When addSalt is false, only the markers are removed.
            if (data.StartsWith(Prefix) && data.EndsWith(Postfix))
            {
                if (!addSalt)
                {
                    data = RemoveSalt(data);
                }

                return data;
            }

            var unencryptedBytes = Encoding.UTF8.GetBytes(data);
            // BitConverter.ToString yields text such as "0A-1B", and removing the dashes leaves
            // two uppercase hex digits per byte. For example, 5 input bytes pad to one 8-byte
            // block and become 16 characters.
            var encryptedData = BitConverter.ToString(_desCipher.DoFinal(unencryptedBytes)).Replace("-", string.Empty);
            if (!addSalt)
            {
                return encryptedData;
            }

            return AddSalt(encryptedData);
        }

        public string Unprotect(string data)
        {
            // Data is the password from equipment DB
            if (data == null)
            {
                return null;
            }

            try
            {
                data = RemoveSalt(data);
                var utf8Bytes = ConvertToByteArray(data, out var errorCount);
                // DoFinal throws when the byte count is not a multiple of 8 or the padding does
                // not check out, and the catch below handles that.
                var plainBytes = _desCipher.DoFinal(utf8Bytes);
                return Encoding.UTF8.GetString(plainBytes);
            }
            catch (Exception e)
            {
                Logger.LogDebug("Unprotect() error={0}", e);
                return string.Empty;
            }
        }

        /// <summary>
        /// Uses the same marker strings as EncryptWithRijndaelAlgorithm, so IsEncrypted there also
        /// accepts values wrapped here.
        /// </summary>
        public static string AddSalt(string password)
        {
            return $"{Prefix}{password}{Postfix}";
        }

        /// <summary>
        /// Non-hex characters are skipped and counted in errCount, and an odd trailing digit is
        /// dropped. For example, "0A1bZ2" keeps "0A1b2", drops the final "2", yields bytes 0x0A and
        /// 0x1B, and sets errCount to 2.
        /// </summary>
        private byte[] ConvertToByteArray(string originalStr, out int errCount)
        {
            errCount = 0;

            string tmp = string.Empty;
            StringBuilder sb = new System.Text.StringBuilder();

            for (int i = 0; i < originalStr.Length; i++)
            {
                char c = originalStr[i];

                if (IsHex(c))
                {
                    sb.Append(c);
                }
                else
                {
                    errCount++;
                }
            }

            //明らかにデータがおかしいでしかい場合はもはや元から
            if (sb.ToString().Length % 2 == 1)
            {
                errCount++;
                tmp = sb.ToString().Substring(0, sb.ToString().Length - 1);
            }
            else
            {
                tmp = sb.ToString();
            }

            byte[] outValue = new byte[tmp.Length / 2];

            int cnt = 0;

            for (int i = 0; i < outValue.Length; i++)
            {
                var htmp = new StringBuilder();
                htmp.Append(new char[] { tmp[cnt], tmp[cnt + 1] });

                var btmp = ToByte(htmp.ToString());

                outValue[i] = btmp;

                cnt += 2;
            }

            return outValue;
        }

        // Is 16
        private bool IsHex(char c)
        {
            int tmp;
            int aidx = Convert.ToInt32('A');
            int zidx = Convert.ToInt32('0');

            c = char.ToUpper(c);

            tmp = Convert.ToInt32(c);

            // After ToUpper, the method accepts the six codes from 'A' (A to F) and the ten codes
            // from '0' (0 to 9), so lowercase a to f also count.
            if (tmp >= aidx && tmp < aidx + 6)
            {
                return true;
            }
            if (tmp >= zidx && tmp < zidx + 10)
            {
                return true;
            }
            return false;
        }

        private byte ToByte(string hex)
        {
            // The only caller, ConvertToByteArray, passes exactly two characters.
            if (hex.Length > 2 || hex.Length <= 0)
            {
                throw new ArgumentException("hex must be 1 or 2 characters in length");
            }

            return byte.Parse(hex, NumberStyles.HexNumber);
        }

        private string RemoveSalt(string data)
        {
            if (data.StartsWith(Prefix) && data.EndsWith(Postfix))
            {
                return data.Substring(Prefix.Length, data.Length - Postfix.Length - Prefix.Length);
            }

            return data;
        }
    }
}
