using System.Runtime.Serialization;

namespace OBROVIK.Utility.DomainModel.Device {

    /// <summary>
    /// Information about the device's internal web server. Access is either directly via IP or via a link returned from the device.
    /// </summary>
    [DataContract(Name = "deviceHomePage")]
    public class DeviceHomePage {

        #region Properties
        /// <summary>
        /// Does it support Secure Sockets Layer?
        /// </summary>
        [DataMember(Name = "isSupportSsl")]
        public bool IsSupportSsl { get; set; }

        /// <summary>
        /// IP address used to access the device.
        /// </summary>
        [DataMember(Name = "ipAddress")]
        public string IpAddress { get; set; }

        /// <summary>
        /// URL to access the device.
        /// </summary>
        [DataMember(Name = "link")]
        public string Link { get; set; }

        /// <summary>
        /// Description of the error that has occured.
        /// </summary>
        [DataMember(Name = "error")]
        public DeviceHomePageError Error { get; set; }
        #endregion Properties

    }

}
