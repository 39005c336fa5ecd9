using System.Xml.Serialization;

namespace OBROVIK.Utility.DomainModel.Gateway
{
    /// <summary>
    /// AccessTokenRequest
    /// </summary>
    [XmlRoot("request")]
    public class AccessTokenRequest
    {
        /// <summary>
        /// Backing field that keeps the plain user name; the getter may add the code to it.
        /// </summary>
        private string _username;

        /// <summary>
        /// Gets or sets the xmpp client id
        /// </summary>
        [XmlElement("client-id")]
        public string ClientId { get; set; }

        /// <summary>
        /// Gets or sets the client ref token - the code grant type has an additional token for security purpose.
        /// </summary>
        [XmlElement("client-ref")]
        public string ClientRef { get; set; }

        /// <summary>
        /// Gets or sets the token grant type.
        /// </summary>
        [XmlElement("grant-type")]
        public TokenGrantType GrantType { get; set; }

        /// <summary>
        /// Gets or sets the username 
        /// </summary>
        [XmlElement("username")]
        public string UserName
        {
            get
            {
                // With the Code grant the serialized user name becomes name plus a colon and the
                // code. For example, "alice" with code "123" is sent as "alice:123". Other grant
                // types send the name unchanged. Because XmlSerializer reads this getter, the
                // combined value is what goes into the XML. When the object is deserialized the
                // combined value is stored, so the code could be appended a second time on the
                // next read.
                return GrantType == TokenGrantType.code ? _username + ":" + Code : _username;
            }
            set
            {
                _username = value;
            }
        }

        /// <summary>
        /// Gets or sets the password
        /// </summary>
        [XmlElement("password")]
        public string Password { get; set; }

        /// <summary>
        /// Gets or sets the code.
        /// </summary>
        [XmlElement("code")]
        public string Code { get; set; }

        /// <summary>
        /// Gets or sets refresh Token
        /// </summary>
        [XmlElement("refresh-token")]
        public string RefreshToken { get; set; }
    }

    /// <summary>
    /// AccessTokenResponse
    /// </summary>
    [XmlRoot("response")]
    public class AccessTokenResponse
    {
        /// <summary>
        /// Gets or sets the Access Token that can be used for access to M3AS, Receipt Service, Notifications Service and Proxy Printing APIs.
        /// </summary>
        [XmlElement("access-token")]
        public string AccessToken { get; set; }

        /// <summary>
        /// Gets or sets the seconds for which the access token will be valid
        /// </summary>
        [XmlElement("access-token-expiry")]
        public int AccessTokenExpiry { get; set; }

        /// <summary>
        /// Gets or sets the asset reference (no credentials)
        /// </summary>
        [XmlElement("refresh-token")]
        public string RefreshToken { get; set; }

        /// <summary>
        /// Gets or sets the info codes, more than one expected if the code is 0.
        /// </summary>
        [XmlElement("info-code")]
        public TokenInfoCode InfoCode { get; set; }

        /// <summary>
        /// Gets or sets the additional info.
        /// </summary>
        [XmlElement("info-detail")]
        public string InfoDetail { get; set; }
    }
}
