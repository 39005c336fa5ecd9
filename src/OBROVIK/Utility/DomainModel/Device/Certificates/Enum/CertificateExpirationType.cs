namespace OBROVIK.Utility.DomainModel.Device.Certificates.Enum
{
    /// <summary>
    /// Whether a certificate has passed its expiration date.
    /// </summary>
    public enum CertificateExpirationType
    {
        NotExpired,
        Expired
    }
}
