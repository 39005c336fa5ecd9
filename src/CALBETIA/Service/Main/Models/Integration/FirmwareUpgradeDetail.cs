using System.Runtime.Serialization;

namespace CALBETIA.Service.Main.Models.Integration
{
    /// <summary>
    /// Информация о обновлении прошивке
    /// </summary>
    [DataContract(Name = "firmwareUpgradeDetail")]
    public class FirmwareUpgradeDetail
    {
        /// <summary>
        /// Имя модели
        /// </summary>
        [DataMember(Name = "model")]
        public string Model { get; set; }

        /// <summary>
        /// Ссылка для скачивания пакета
        /// </summary>
        [DataMember(Name = "link")]
        public string Link { get; set; }
    }
}
