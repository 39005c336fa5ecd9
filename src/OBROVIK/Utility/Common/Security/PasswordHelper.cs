using Microsoft.Extensions.Logging;
using OBROVIK.Utility.Ioc;
using System;
using System.Linq;
using System.Text;

namespace OBROVIK.Utility.Common.Security
{
    public class PasswordHelper
    {
        public const int SALT_BYTES = 24;
        public const int HASH_BYTES = 24;
        public const int PBKDF2_ITERATIONS = 1000;

        /// <summary>
        /// 암호/확인
        /// </summary>
        /// <param name="password"></param>
        /// <param name="passwordFromDb"></param>
        /// <returns></returns>
        public static bool ComparePasswords(string password, string passwordFromDb)
        {
            if (string.IsNullOrEmpty(password) || string.IsNullOrEmpty(passwordFromDb))
                return false;

            if (!passwordFromDb.StartsWith("6AMA"))
            {
                var encryptedPassword = EncryptWithRijndaelAlgorithm.Encrypt(password);

                return encryptedPassword == passwordFromDb;
            }

            return ValidatePassword(password, passwordFromDb.Substring("6AMA".Length));
        }

        /// <summary>
        /// 암호/확인
        /// </summary>
        /// <param name="password"></param>
        /// <returns></returns>
        public static string CreateHash(string password)
        {
            byte[] hashed_data;
            using (var sha256 = System.Security.Cryptography.SHA256.Create())
            {
                hashed_data = sha256.ComputeHash(System.Text.Encoding.UTF8.GetBytes(password));
            }
            var sBuilder = new System.Text.StringBuilder(hashed_data.Length * 2);

            // hash의 경우 길 필요가 없음. Default로 32 byte가 나옴.
            foreach (byte t in hashed_data)
                sBuilder.AppendFormat("{0:x2}", t);

            return sBuilder.ToString();
        }
        /// <summary>
        /// Validates a password given a hash of the correct one.
        /// </summary>
        /// <param name="password">the password to check</param>
        /// <param name="goodHash">the hash of the valid password</param>
        /// <returns>true if the password is correct. False otherwise</returns>
        public static bool ValidatePassword(string password, string goodHash)
        {
            // Extract the parameters from the hash
            try
            {
                if (goodHash.Length % 2 != 0)
                {
                    throw new ArgumentException("The binary key cannot have an odd number of digits.");
                }
                byte[] targetHash = new byte[goodHash.Length / 2];
                for (int i = 0; i < targetHash.Length; i++)
                {
                    string hexValue = goodHash.Substring(i * 2, 2);
                    targetHash[i] = byte.Parse(hexValue, System.Globalization.NumberStyles.HexNumber, System.Globalization.CultureInfo.InvariantCulture);
                }

                byte[] hashed_data = ComputeSha256Hash(password);
                return SlowEquals(targetHash, hashed_data);
            }
            catch (Exception e)
            {
                var logger = IoC.Instance().Get<ILogger<PasswordHelper>>();
                logger.LogError("ValidatePassword ex={0}", e);
                return false;
            }
        }
        /// <summary>
        /// Compares two byte arrays in length-constant time. This comparison
        /// method is used so that password hashes cannot be extracted from
        /// on-line systems using a timing attack and then attacked off-line.
        /// </summary>
        /// <param name="a">the first byte array</param>
        /// <param name="b">the second byte array</param>
        /// <returns>true if both byte arrays are the same, false if not</returns>
        private static bool SlowEquals(byte[] a, byte[] b)
        {
            uint diff = (uint)a.Length ^ (uint)b.Length;
            for (int i = 0; i < a.Length && i < b.Length; i++)
                diff |= (uint)a[i] ^ (uint)b[i];
            return diff == 0;
        }

        static byte[] ComputeSha256Hash(string rawData)
        {
            // Create a SHA256   
            using (var sha256Hash = System.Security.Cryptography.SHA256.Create())
            {
                // ComputeHash - returns byte array  
                return sha256Hash.ComputeHash(Encoding.UTF8.GetBytes(rawData));
            }
        }

    }
}
