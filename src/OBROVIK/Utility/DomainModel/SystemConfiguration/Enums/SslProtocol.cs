/*
 * Default is 0, the value an unset field holds; TLS entries are 1 to 3.
 */
namespace OBROVIK.Utility.DomainModel.SystemConfiguration.Enums
{
    public enum SslProtocol
    {
        Default = 0,
        Tls_1_1,
        Tls_1_2,
        Tls_1_3
    }
}
