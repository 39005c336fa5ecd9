using System.Xml.Serialization;

namespace OBROVIK.Utility.DomainModel.RemoteMaintenance.Communication
{
    /// <summary>
    /// Information code of a GetTokenResponse; the one the gateway's TokenInfoCode also names.
    /// </summary>
    public enum TOKEN_INFO_CODE
    {
        [XmlEnum("password-expiring")]
        passwordexpiring
    }
}
