namespace OBROVIK.Utility.DomainModel.CertificateManagement.Enum
{
    /// <summary>
    /// Error of one certificate file upload; None means the upload succeeded.
    /// </summary>
    public enum UploadCertificateErrorType
    {
        None
    }
}
