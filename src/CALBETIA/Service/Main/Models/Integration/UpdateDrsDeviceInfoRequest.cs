using System.Runtime.Serialization;

namespace CALBETIA.Service.Main.Models.Integration
{
    /// <summary>
    /// DRS service request
    /// Класс для обновления информации по устройству в Amazon DRS
    /// </summary>
    [DataContract(Name = "updateDrsDeviceInfoRequest")]
    public class UpdateDrsDeviceInfoRequest : DeviceDrsInfo
    {
        /// <summary>
        /// DeviceId
        /// Уникалльный код принтера/Idприлоежния
        /// </summary>
        [DataMember(Name = "deviceId")]
        public string DeviceId { get; set; }
        /// <summary>
        /// Преобразует объекта в строку
        /// </summary>
        /// <returns>Объект в виде строки</returns>
        public override string ToString()
        {
            // Only DeviceId appears in the text, so the inherited tokens are never written into
            // logs or messages that use ToString.
            return string.Format("DeviceId {0}", DeviceId);
        }
    }
}
