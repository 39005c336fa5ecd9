using System.Xml.Serialization;

namespace OBROVIK.Utility.DomainModel.RemoteMaintenance.Communication
{
    /// <summary>
    /// Base of the requests sent to the remote maintenance server; the client serializes a request
    /// as this type, so each request type is included here.
    /// </summary>
    [XmlInclude(typeof(GetTokenRequest))]
    [XmlInclude(typeof(PostAgentRequest))]
    [XmlInclude(typeof(PostDevicesRequest))]
    public class GenericRequestType
    {
    }
}
