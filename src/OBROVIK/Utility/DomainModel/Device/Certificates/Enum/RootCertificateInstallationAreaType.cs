namespace OBROVIK.Utility.DomainModel.Device.Certificates.Enum
{
    /// <summary>
    /// Areas of the device that hold root certificates; the names are the certificate numbers the
    /// clients send.
    /// </summary>
    public enum RootCertificateInstallationAreaType
    {
        ROOT_1,
        ROOT_2,
        ROOT_3,
        ROOT_4,
        ROOT_5
    }
}
