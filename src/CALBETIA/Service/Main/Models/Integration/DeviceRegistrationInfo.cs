using System.Runtime.Serialization;

namespace CALBETIA.Service.Main.Models.Integration
{
    /// <summary>
    /// Обертка для получения данных
    /// </summary>
    [DataContract(Name = "deviceRegistrationInfo")]
    public class DeviceRegistrationInfo
    {
        /// <summary>
        /// Серійний номер
        /// </summary>
        [DataMember(Name = "serialNumber")]
        public string SerialNumber { get; set; }

        /// <summary>
        /// Состояние регистрации
        /// </summary>
        [DataMember(Name = "registrationState")]
        public DeviceRegistrationState RegistrationState { get; set; }
    }
}
