using System.Xml.Serialization;

namespace OBROVIK.Utility.DomainModel.RemoteMaintenance.Communication
{
    /// <summary>
    /// Token request of an agent: its id and type, and the access code or the user's credentials.
    /// </summary>
    public class GetTokenRequest : GenericRequestType
    {
        [XmlElement("client-id")]
        public string clientid { get; set; }

        [XmlElement("client-ref")]
        public AGENT_TYPE clientref { get; set; }

        [XmlElement("grant-type")]
        public TOKEN_GRANT_TYPE granttype { get; set; }

        public string code { get; set; }

        public string username { get; set; }

        public string password { get; set; }
    }

    /// <summary>
    /// How a token is granted: by the access code alone, or by user name and password.
    /// </summary>
    public enum TOKEN_GRANT_TYPE
    {
        DeviceCode,
        UserNameCode
    }
}
