/*
 * Records two SSL support flags that are fixed at construction, and reports SSL as supported when
 * either flag is true.
 */
namespace OBROVIK.Utility.DomainModel.Device
{
    public class SupportDeviceSSL
    {
        public SupportDeviceSSL(bool sslSupported, bool wsdlOverSslSupported)
        {
            this.SslSupported = sslSupported;
            this.WsdlOverSslSupported = wsdlOverSslSupported;
        }

        public  bool SslSupported { get; private set; }

        public  bool WsdlOverSslSupported { get; private set; }

        /// <summary>
        /// For example, (false, true) gives true, and only (false, false) gives false.
        /// </summary>
        public bool IsSslSupported()
        {
            return WsdlOverSslSupported || SslSupported;
        }

    }
}
