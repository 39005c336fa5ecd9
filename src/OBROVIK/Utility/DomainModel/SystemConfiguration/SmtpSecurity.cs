/*
 * SslTls is 0, the value an unset field holds; Off is 2.
 */
namespace OBROVIK.Utility.DomainModel.SystemConfiguration
{
    public enum SmtpSecurity
    {
        SslTls,
        StartTls,
        Off
    }
}
