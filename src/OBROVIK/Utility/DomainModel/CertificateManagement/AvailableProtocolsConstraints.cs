using OBROVIK.Utility.DomainModel.Device.Certificates.Enum;

namespace OBROVIK.Utility.DomainModel.CertificateManagement
{
    /// <summary>
    /// Setting for each available protocols.
    /// </summary>
    public class AvailableProtocolsConstraints
    {
        /// <summary>
        /// Indicates whether support thinprint protocols assignment or not
        /// </summary>
        public bool SupportThinprint { get; set; }

        /// <summary>
        /// Indicates whether support dsm protocols assignment or not
        /// </summary>
        public bool SupportDSM { get; set; }

        /// <summary>
        /// Indicates whether eSCL protocol assignment is supported or not.
        /// </summary>
        public bool SupportEscl { get; set; }

        /// <summary>
        /// Indicates whether support wifi certificate assignment or not
        /// </summary>
        public bool SupportWifi { get; set; }
    }
}
