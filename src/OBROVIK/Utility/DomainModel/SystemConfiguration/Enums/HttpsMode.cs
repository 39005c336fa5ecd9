namespace OBROVIK.Utility.DomainModel.SystemConfiguration.Enums
{
    /// <summary>
    /// The default value 0 means HTTPS is disabled.
    /// </summary>
    public enum HttpsMode
    {
        /// <summary>
        /// Disabled
        /// </summary>
        None,

        /// <summary>
        /// Local certificate is stored on the server
        /// </summary>
        LocalCertificate,

        /// <summary>
        /// Certificate is uploaded by the user on the server
        /// </summary>
        UploadedCertificate,
        Off = None,
        OnWithSelfSignedCertificate = LocalCertificate,
        OnWithCustomSignedCertificate = UploadedCertificate
    }
}
