using System.Runtime.Serialization;

namespace CALBETIA.Service.Main.Models.Integration
{
    /// <summary>
    /// Класс для обновления информации по устройству в Amazon Drs
    /// </summary>
    [DataContract(Name = "drsDevicePartial")]
    public class DrsDevicePartial
    {
        /// <summary>
        /// Серийний номер
        /// </summary>
        [DataMember(Name = "serialNumber")]
        public string SerialNumber { get; set; }

        /// <summary>
        /// DRSAccessToken
        /// </summary>
        [DataMember(Name = "drsAccessToken")]
        public string DrsAccessToken { get; set; }
    }
}
