/*
 * Supplies one process-wide pair of protectors for strings and passwords, both backed by a single
 * private AES object. The single-argument Protect and Unprotect hand off to
 * EncryptWithRijndaelAlgorithm. The overloads with a password build a new Aes per call from a
 * PBKDF2-derived key and IV, encrypt the UTF-8 bytes and return Base64. A value must be
 * unprotected with the same password, key length and block size used to protect it.
 */
using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;
using OBROVIK.Utility.Common.Security;

namespace OBROVIK.AccessDevice.DeviceController.Core.Security.Protection
{
    /// <summary>
    /// Gives the protectors the device controller types use to store settings. Values are
    /// protected with the program's AES key (EncryptWithRijndaelAlgorithm); the overloads with a
    /// password derive the key from that password instead.
    /// </summary>
    public sealed class ProtectionService
    {
        /// <summary>
        /// Lazy&lt;T&gt; with its default mode builds the instance once, even if several threads
        /// read Instance first at the same time.
        /// </summary>
        private static readonly Lazy<ProtectionService> instance = new Lazy<ProtectionService>(() => new ProtectionService());

        public static ProtectionService Instance => instance.Value;

        public IStringProtector StringProtector { get; }

        public IPasswordProtector PasswordProtector { get; }

        private ProtectionService()
        {
            // The same object serves both interfaces. It has no instance fields, so sharing it
            // adds no shared state.
            var protector = new AesProtector();
            StringProtector = protector;
            PasswordProtector = protector;
        }

        private sealed class AesProtector : IStringProtector, IPasswordProtector
        {
            /// <summary>
            /// The salt is fixed, so the same password, key length and block size always derive the
            /// same key and IV. Protecting the same text twice therefore gives the same Base64.
            /// </summary>
            private static readonly byte[] Salt = Encoding.UTF8.GetBytes("OBROVIK.DeviceController");

            public string Protect(string data)
            {
                return EncryptWithRijndaelAlgorithm.Encrypt(data);
            }

            public string Unprotect(string data)
            {
                try
                {
                    return EncryptWithRijndaelAlgorithm.Decrypt(data);
                }
                catch (Exception ex)
                {
                    // Any exception from the decrypt call is wrapped, so callers only need to
                    // catch ProtectionException.
                    throw new ProtectionException("The value cannot be unprotected.", ex);
                }
            }

            public string Protect(string source, string pwd, int keylen, int blockSize)
            {
                if (source == null)
                {
                    // Null passes through as null without touching the key.
                    return null;
                }
                using (Aes aes = CreateAes(pwd, keylen, blockSize))
                {
                    byte[] bytes = Encoding.UTF8.GetBytes(source);
                    return Convert.ToBase64String(aes.CreateEncryptor().TransformFinalBlock(bytes, 0, bytes.Length));
                }
            }

            public string Unprotect(string source, string pwd, int keylen, int blockSize)
            {
                if (source == null)
                {
                    // Null passes through as null, the same as in Protect.
                    return null;
                }
                try
                {
                    using (Aes aes = CreateAes(pwd, keylen, blockSize))
                    {
                        byte[] bytes = Convert.FromBase64String(source);
                        return Encoding.UTF8.GetString(aes.CreateDecryptor().TransformFinalBlock(bytes, 0, bytes.Length));
                    }
                }
                catch (Exception ex) when (ex is FormatException || ex is CryptographicException)
                {
                    // Only bad Base64 (FormatException) and decryption failures such as a wrong
                    // password (CryptographicException) are wrapped. Other exception types reach
                    // the caller unchanged.
                    throw new ProtectionException("The value cannot be unprotected.", ex);
                }
            }

            /// <summary>
            /// keylen and blockSize are in bits.
            /// </summary>
            private static Aes CreateAes(string pwd, int keylen, int blockSize)
            {
                Aes aes = Aes.Create();
                aes.KeySize = keylen;
                aes.BlockSize = blockSize;
                using (var derive = new Rfc2898DeriveBytes(pwd, Salt, 10000, HashAlgorithmName.SHA256))
                {
                    // Sizes are in bits, so they are divided by 8 for bytes. For example, keylen
                    // 256 takes 32 bytes and blockSize 128 takes 16 bytes. The IV bytes come from
                    // the same stream after the key bytes, so the two differ. Aes accepts a
                    // 128-bit block and 128, 192 or 256-bit keys.
                    aes.Key = derive.GetBytes(keylen / 8);
                    aes.IV = derive.GetBytes(blockSize / 8);
                }
                return aes;
            }
        }
    }
}
