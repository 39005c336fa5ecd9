using System.Runtime.Serialization;

namespace CALBETIA.Service.Main.Models.Integration
{
    /// <summary>
    /// Контракт объекта токена
    /// </summary>
    [DataContract(Name="loginToken")]
    public sealed class LoginToken
    {
        /// <summary>
        /// Хеш
        /// </summary>
        [DataMember(Name = "hash")]
        public string Hash { get; set; }

        /// <summary>
        /// Ключ
        /// </summary>
        [DataMember(Name = "signature")]
        public string Signature { get; set; }
    }
}
