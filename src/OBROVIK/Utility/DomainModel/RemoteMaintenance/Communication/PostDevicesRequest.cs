using System.Xml.Serialization;

namespace OBROVIK.Utility.DomainModel.RemoteMaintenance.Communication
{
    /// <summary>
    /// The devices posted to the remote maintenance server, each by its id.
    /// </summary>
    public class PostDevicesRequest : GenericRequestType
    {
        [XmlElement("device")]
        public DEVICE_ENTRY[] device { get; set; }
    }

    public class DEVICE_ENTRY
    {
        public string device_id { get; set; }
    }
}
