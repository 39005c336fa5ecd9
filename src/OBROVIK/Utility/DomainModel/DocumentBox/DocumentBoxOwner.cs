using System.Runtime.Serialization;

namespace OBROVIK.Utility.DomainModel.DocumentBox
{
    /// <summary>
    /// A device user who can own a document box; the device's default admin has no login.
    /// </summary>
    [DataContract(Name = "documentBoxOwner")]
    public class DocumentBoxOwner
    {
        [DataMember(Name = "login")]
        public string Login { get; set; }

        [DataMember(Name = "userName")]
        public string UserName { get; set; }
    }
}
