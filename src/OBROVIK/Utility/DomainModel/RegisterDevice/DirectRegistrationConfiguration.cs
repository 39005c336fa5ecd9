/*
 * Data contract, serialized as directRegistrationInfo, that holds an isRegistration flag together
 * with the registration settings it carries.
 */
using System.Runtime.Serialization;

namespace OBROVIK.Utility.DomainModel.RegisterDevice
{    
    [DataContract(Name = "directRegistrationInfo")]
    public class DirectRegistrationConfiguration
    {
        [DataMember(Name = "isRegistration")]
        public bool IsRegistration { get; set; }

        [DataMember(Name = "registrationSettings")]
        public RegisterDevicesInfo RegistrationSettings { get; set; }
    }
}
