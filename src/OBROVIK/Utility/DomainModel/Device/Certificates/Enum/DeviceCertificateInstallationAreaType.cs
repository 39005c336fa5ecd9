namespace OBROVIK.Utility.DomainModel.Device.Certificates.Enum
{
    /// <summary>
    /// Areas of the device that hold its own certificates; the names are the certificate numbers
    /// the clients send.
    /// </summary>
    public enum DeviceCertificateInstallationAreaType
    {
        DEVICE_1,
        DEVICE_2,
        DEVICE_3,
        DEVICE_4,
        DEVICE_5,
        ClientTls,
        ICS_STORE
    }
}
