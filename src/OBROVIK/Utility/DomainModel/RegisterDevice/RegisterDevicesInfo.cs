/*
 * Registration settings, serialized as registrationSettings: server URL, access code, account
 * username and password, proxy details and proxy type, and a flag about the user password having
 * changed.
 */
using Microsoft.AspNetCore.Mvc;
using System.Runtime.Serialization;

using OBROVIK.Utility.DomainModel.RegisterDevice.Enum;

namespace OBROVIK.Utility.DomainModel.RegisterDevice
{
    [DataContract(Name = "registrationSettings")]
    public class RegisterDevicesInfo
    {
        [DataMember(Name = "serverUrl")]
        public string ServerUrl { get; set; }

        [DataMember(Name = "accessCode")]
        public string AccessCode { get; set; }

        [DataMember(Name = "username")]
        public string Username { get; set; }

        [DataMember(Name = "password")]
        public string Password { get; set; }

        /// <summary>
        /// Proxy carries its own username, password and password-changed flag, separate from
        /// Username, Password and IsUserPasswordChanged on this type. ProxyType is a sibling member
        /// here rather than part of Proxy.
        /// </summary>
        [DataMember(Name = "proxy")]
        public Proxy Proxy { get; set; }

        [DataMember(Name = "proxyType")]
        public ProxyType ProxyType { get; set; }

        [DataMember(Name = "isUserPasswordChanged")]
        public bool IsUserPasswordChanged { get; set; }
    }
}
