/*
 * Encrypts a password with Triple DES and returns the ciphertext as Base64. The 24-byte key is
 * built from two MD5 hashes of the user name, each joined with a fixed word. GenerateIV supplies
 * the IV that is set on the cipher.
 */
using System;
using System.IO;
using System.Text;
using System.Security.Cryptography;

namespace BRAVALIA.PasswordEncrypt
{
	public class PasswordEncrypt
	{
		private const string strMagicWord1 = @"km-wsdl";
		private const string strMagicWord2 = @"security";

		public string getPasswordString(string sUserName, string sPassword)
		{
			// An empty user name gives null and an empty password gives an empty string, both
			// before any hashing; a null argument throws here.
			if (sUserName.Length == 0) return null;
			if (sPassword.Length == 0) return string.Empty;

			// Adjust key and IV for the MFP system
			string strKeyMgc = sUserName + strMagicWord1;
			string strIvMgc = strMagicWord2 + sUserName;

            byte[] baKeyMgc = Encoding.UTF8.GetBytes(strKeyMgc);
            byte[] baIvMgc = Encoding.UTF8.GetBytes(strIvMgc);

			MD5 pCryptoMd5 = MD5.Create();
			byte[] baKeyMd5 = pCryptoMd5.ComputeHash(baKeyMgc);
			byte[] baIvMd5 = pCryptoMd5.ComputeHash(baIvMgc);

			// The key takes all 16 MD5 bytes of the key text, then the first 8 MD5 bytes of the IV
			// text.
			byte[] baKey = new byte[24];
        	
        	for (int i = 0; i < 16; i++)
				baKey[i] = baKeyMd5[i];
        	
        	for (int i = 0; i < 8; i++)
				baKey[i + 16] = baIvMd5[i];
        	
			// Encrypt
			TripleDES tdes = TripleDES.Create();
			tdes.Mode = CipherMode.ECB;
			tdes.Key = baKey;
			tdes.IV = GenerateIV(baKey, tdes.IV.Length);
			tdes.Padding = PaddingMode.PKCS7;

        	byte[] buf = Encoding.UTF8.GetBytes(sPassword);
        	byte[] buf2 = null;
        	using (MemoryStream ms = new MemoryStream())
        	{
        		using (CryptoStream cs = new CryptoStream(ms, tdes.CreateEncryptor(tdes.Key, tdes.IV), CryptoStreamMode.Write))
        		{
        			cs.Write(buf, 0, buf.Length);
        		}
			    // This is read only after the CryptoStream is disposed, because disposal writes
			    // the final PKCS7 block. For example, a 5-byte password becomes 8 bytes, which is
			    // 12 Base64 characters.
			    buf2 = ms.ToArray();
        	}
        	
			return Convert.ToBase64String(buf2);
		}
		
		private static byte[] GenerateIV(byte[] keyByte, int len)
		{
			byte[] buffer = new byte[len];
			for(int i = 0; i < len; i++)
			{
				buffer[i] = 0;
			}
			return buffer;
		}
	}
}
