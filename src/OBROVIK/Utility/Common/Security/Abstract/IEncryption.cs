 /*
  * Contract to encrypt a string and to decrypt encrypted text back to a string.
  */
 namespace OBROVIK.Utility.Common.Security.Abstract
{
    public interface IEncryption
    {
        string Decrypt(string encryptedData);
        string Encrypt(string data);
    }
}
