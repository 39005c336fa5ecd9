using System;

namespace OBROVIK.Service.SystemConfigurationCore.Model
{
    /// <summary>
    /// The new-certificate mail uses only ExpiryDate, while the expiry mail uses both dates.
    /// </summary>
    public class SelfSignedExpiryDetails
    {
        /// <summary>
        /// Gets or sets the date the self signed certificate expires
        /// </summary>
        public DateTime ExpiryDate { get; set; }

        /// <summary>
        /// Gets or sets the date where the user will be able to install a new certificate
        /// </summary>
        public DateTime NewCertInstallationDate { get; set; }
    }
}
