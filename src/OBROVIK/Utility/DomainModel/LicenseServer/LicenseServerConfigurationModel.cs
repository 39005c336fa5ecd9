/*
 * Wraps the remote license server settings for serialization, and SetDefaults fills them in when
 * they are absent.
 */
using System.Runtime.Serialization;

namespace OBROVIK.Utility.DomainModel.LicenseServer
{
    [DataContract]
    public sealed class LicenseServerConfigurationModel
    {
        [DataMember(Name = "licenseServer")]
        public RemoteLicenseServerSettings LicenseServer { get; set; }

        /// <summary>
        /// Replaces only a null section, so settings that were already deserialized are kept.
        /// </summary>
        public void SetDefaults()
        {
            if (LicenseServer == null)
            {
                LicenseServer = new RemoteLicenseServerSettings();
            }
        }
    }
}
