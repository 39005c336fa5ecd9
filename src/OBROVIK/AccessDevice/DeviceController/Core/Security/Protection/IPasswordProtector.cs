namespace OBROVIK.AccessDevice.DeviceController.Core.Security.Protection
{
    /// <summary>
    /// For paired calls, Protect and Unprotect must get the same pwd, keylen and blockSize.
    /// </summary>
    public interface IPasswordProtector
    {
        /// Encrypt a password.
        string Protect(string source);
         /// Encrypt a password.
        string Protect(string source, string pwd, int keylen, int blockSize);

        /// Decrypt a password.
        string Unprotect(string source);
        /// Decrypt a password.
        string Unprotect(string source,string pwd, int keylen, int blockSize);

    }
}
