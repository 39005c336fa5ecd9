using System.Runtime.Serialization;
using CALBETIA.Service.Main.Models.Enums;

namespace CALBETIA.Service.Main.Models
{
    /// <summary>
    /// Реєстрація пристрою в КФС
    /// </summary>
    [DataContract(Name = "drsRegisterDeviceInDordalix")]
    public sealed class DrsRegisterDeviceInDordalix
    {
        /// <summary>
        /// Ідентифікатор
        /// </summary>
        [DataMember(Name = "deviceId")]
        public string DeviceId { get; set; }

        /// <summary>
        /// Результат
        /// </summary>
        [DataMember(Name = "result")]
        public DrsUpdateDeviceRegistrationState Result { get; set; }

        /// <summary>
        /// Порожній конструктор
        /// </summary>
        public DrsRegisterDeviceInDordalix()
        {
        }

        /// <summary>
        /// Конструктор, який приймає в якості аргументу ідентифікатор
        /// </summary>
        /// <param name="deviceId">Ідентфікатор</param>
        public DrsRegisterDeviceInDordalix(string deviceId)
        {
            // Result is not set here and keeps the enum's default value.
            DeviceId = deviceId;
        }
    }
}
