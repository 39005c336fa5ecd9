/*
 * Kinds of self-signed certificate email; the factory builds no email for Empty.
 */
namespace OBROVIK.Service.SystemConfigurationCore.Model
{
    public enum SelfSignedEmailType
    {
        Empty,
        ExpiryNotification,
        NewCertificateNotification
    }
}
