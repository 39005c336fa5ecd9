namespace OBROVIK.Utility.DomainModel.CertificateManagement.Enum
{
    /// <summary>
    /// The certificate type.
    /// </summary>
    public enum CertificateType
    {
        /// <summary>
        /// Device certificate.
        /// </summary>
        Device = 1,

        /// <summary>
        /// Root certificate.
        /// </summary>
        Root,
        Self = Device,
    }
}
