/*
 * Encrypts and decrypts strings with AES, using one key and IV that are derived once, when the
 * type is first used, from the Password and Salt fields. Encrypt turns text into UTF-16 bytes,
 * runs CoreEncrypt, and wraps the Base64 result between Prefix and Postfix. Decrypt checks those
 * markers with IsEncrypted, strips them, decodes the Base64 and runs CoreDecrypt. Encrypt returns
 * marked text unchanged, and Decrypt returns unmarked text unchanged. The singleton Instance
 * exposes the same static methods through IEncryption.
 */
using System.Security.Cryptography;
using System.Text;
using OBROVIK.Utility.Common.Security.Abstract;

namespace OBROVIK.Utility.Common.Security
{
    public class EncryptWithRijndaelAlgorithm : IEncryption
    {
        private static EncryptWithRijndaelAlgorithm _instance;
        private static readonly object LOCK = new object();
        private static readonly byte[] Salt = Encoding.UTF8.GetBytes("AES_SALT_PLACEHOLDER");
        private static readonly string Password = "AES_PASSWORD_PLACEHOLDER";
        private static readonly string Prefix = "~~~uv/";
        private static readonly string Postfix = "```";
        private static readonly Rfc2898DeriveBytes Pdb = new Rfc2898DeriveBytes(Password, Salt);
        /// <summary>
        /// Static initializers run in textual order, so Key takes the first 32 bytes of the derived
        /// stream (an AES-256 key) and Iv takes the next 16 (one AES block). Swapping these two
        /// lines changes both values, and existing ciphertext can then no longer be read.
        /// </summary>
        private static readonly byte[] Key = Pdb.GetBytes(32);
        private static readonly byte[] Iv = Pdb.GetBytes(16);

        private EncryptWithRijndaelAlgorithm()
        {
        }

        public static EncryptWithRijndaelAlgorithm Instance
        {
            get
            {
                // Every read of Instance takes the lock. The object is created on first access and
                // holds no state of its own.
                lock (LOCK)
                {
                    if (_instance == null)
                    {
                        _instance = new EncryptWithRijndaelAlgorithm();
                    }
                }

                return _instance;
            }
        }

        /// <summary>
        /// Create Random Password.
        /// </summary>
        /// <param name="passwordLength">Password length.</param>
        /// <returns>Password.</returns>
        public static string CreateRandomPassword(int passwordLength)
        {
            string allowedChars = "abcdefghijkmnopqrstuvwxyzABCDEFGHJKLMNOPQRSTUVWXYZ0123456789!@$?_-";
            char[] chars = new char[passwordLength];

            for (int i = 0; i < passwordLength; i++)
            {
                // GetInt32 excludes its upper bound, so any index from 0 to allowedChars.Length -
                // 1 can be drawn. A passwordLength of 0 gives an empty string.
                chars[i] = allowedChars[RandomNumberGenerator.GetInt32(0, allowedChars.Length)];
            }

            return new string(chars);
        }

        /// <summary>
        /// Convert UTF-8 to byte.
        /// </summary>
        /// <param name="bytes">Byte array.</param>
        /// <returns>Byte.</returns>
        public static byte[] CoreEncrypt(byte[] bytes)
        {
            // Aes.Create defaults to CBC with PKCS7 padding, so output is the input length rounded
            // up to a multiple of 16, plus a full extra block when the input is already aligned:
            // 10 bytes give 16, and 16 bytes give 32.
            using (var rijndael = Aes.Create())
            {
                var encryptor = rijndael.CreateEncryptor(Key, Iv);
                byte[] encryptBinary;

                using (var ms = new MemoryStream())
                {
                    using (var cs = new CryptoStream(ms, encryptor, CryptoStreamMode.Write))
                    {
                        cs.Write(bytes, 0, bytes.Length);
                        // FlushFinalBlock writes the padded last block; reading ms before this
                        // call would miss that block.
                        cs.FlushFinalBlock();
                        encryptBinary = ms.ToArray();
                    }
                }

                return encryptBinary;
            }
        }

        /// <summary>
        /// Does the data pass the Prefix and suffix check?
        /// </summary>
        /// <param name="data">Target data.</param>
        /// <returns>True if passed.</returns>
        public static bool IsEncrypted(string data)
        {
            // A null argument throws here; Encrypt and Decrypt both rule out null before calling.
            return data.StartsWith(Prefix) && data.EndsWith(Postfix);
        }

        /// <summary>
        /// Decrypt.
        /// </summary>
        /// <param name="data">Target data.</param>
        /// <returns>Data after decryption.</returns>
        string IEncryption.Decrypt(string data)
        {
            return Decrypt(data);
        }

        /// <summary>
        /// Encrypt.
        /// </summary>
        /// <param name="data">Target data.</param>
        /// <returns>Data after encryption.</returns>
        string IEncryption.Encrypt(string data)
        {
            return Encrypt(data);
        }

        /// <summary>
        /// The data is encrypted with the CKMEM key.
        /// </summary>
        /// <param name="encryptedData">Encrypted data.</param>
        /// <returns>Data after decryption.</returns>
        public static string Decrypt(string encryptedData)
        {
            // If empty information or information not encrypted, return unchanged.
            if (string.IsNullOrWhiteSpace(encryptedData))
            {
                return encryptedData;
            }

            if (IsEncrypted(encryptedData))
            {
                // Keeps only the text between the markers: for a 20-character input, Substring(6,
                // 20 - 3 - 6) takes 11 characters starting at index 6.
                encryptedData = encryptedData.Substring(Prefix.Length, encryptedData.Length - Postfix.Length - Prefix.Length);

                // Invalid Base64 makes FromBase64String throw FormatException, which is not caught
                // here.
                byte[] bytes = Convert.FromBase64String(encryptedData);

                // UTF-16 matches Encrypt. If CoreDecrypt fails, it hands back the cipher bytes,
                // and these are decoded as text instead of raising an error.
                return Encoding.Unicode.GetString(CoreDecrypt(bytes));
            }
            else
            {
                return encryptedData;
            }
        }

        /// <summary>
        /// Convert byte to UTF-8.
        /// </summary>
        /// <param name="cipherBytes">Byte array.</param>
        /// <returns>Byte.</returns>
        public static byte[] CoreDecrypt(byte[] cipherBytes)
        {
            try
            {
                using (var rijndael = Aes.Create())
                {
                    var encryptor = rijndael.CreateDecryptor(Key, Iv);
                    byte[] decryptBinary;

                    using (var ms = new MemoryStream())
                    {
                        using (var cs = new CryptoStream(ms, encryptor, CryptoStreamMode.Write))
                        {
                            cs.Write(cipherBytes, 0, cipherBytes.Length);
                            cs.FlushFinalBlock();
                            decryptBinary = ms.ToArray();
                        }
                    }

                    return decryptBinary;
                }
            }
            catch
            {
                // Any failure, such as bad padding from damaged data, returns the input array
                // unchanged.
                return cipherBytes;
            }
        }

        /// <summary>
        /// The data is encrypted with the CKMEM key.
        /// </summary>
        /// <param name="data">Original Data.</param>
        /// <returns>Encrypted data.</returns>
        public static string Encrypt(string data)
        {
            // If empty information or already encrypted, return unchanged.
            if (data == null)
            {
                return null;
            }

            if (IsEncrypted(data))
            {
                return data;
            }

            // Whitespace-only text is encrypted here, although Decrypt returns such text
            // unchanged. An empty string still becomes one 16-byte padding block.
            string encryptData = Convert.ToBase64String(CoreEncrypt(Encoding.Unicode.GetBytes(data)));

            return $"{Prefix}{encryptData}{Postfix}";
        }
    }
}
