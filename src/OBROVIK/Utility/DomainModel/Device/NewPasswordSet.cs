using System.Runtime.Serialization;

namespace OBROVIK.Utility.DomainModel.Device
{
    /// <summary>
    /// Tells which of the connection passwords were newly entered; the others keep their stored
    /// values.
    /// </summary>
    [DataContract(Name = "newPasswordSet")]
    public class NewPasswordSet
    {
        [DataMember(Name = "isNewLoginPasswordSet")]
        public bool IsNewLoginPasswordSet { get; set; }

        [DataMember(Name = "isNewSnmpv3PasswordSet")]
        public bool IsNewSnmpv3PasswordSet { get; set; }

        [DataMember(Name = "isNewCCRXPasswordSet")]
        public bool IsNewCCRXPasswordSet { get; set; }
    }
}
