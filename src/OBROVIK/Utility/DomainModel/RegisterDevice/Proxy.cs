/*
 * Proxy connection settings: host, port and credentials, with a flag recorded beside the password.
 */
using System.Runtime.Serialization;

namespace OBROVIK.Utility.DomainModel.RegisterDevice
{    
    public class Proxy
    {
        [DataMember(Name = "host")]
        public string Host { get; set; }

        [DataMember(Name = "port")]
        public int Port { get; set; }

        [DataMember(Name = "username")]
        public string Username { get; set; }

        /// <summary>
        /// The property is named Password, but its DataMember wire name is userPassword.
        /// </summary>
        [DataMember(Name = "userPassword")]
        public string Password { get; set; }

        [DataMember(Name = "passwordChanged")]
        public bool PasswordChanged { get; set; }
    }
}
