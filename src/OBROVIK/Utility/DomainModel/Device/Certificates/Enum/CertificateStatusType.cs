namespace OBROVIK.Utility.DomainModel.Device.Certificates.Enum
{
    /// <summary>
    /// Whether a certificate is installed in its area on the device.
    /// </summary>
    public enum CertificateStatusType
    {
        NotInstalled,
        Installed
    }
}
