using System.Runtime.Serialization;

namespace CALBETIA.Service.Main.Models.Integration
{
    /// <summary>
	/// Состояние регистрации устройства в DORDALIX
	/// </summary>
	[DataContract(Name = "dordalixDeviceRegistration")]
    public class DordalixDeviceRegistration
    {
        /// <summary>
        /// Ідентифікатор
        /// </summary>
        [DataMember(Name = "deviceId")]
        public string DeviceId { get; set; }

        /// <summary>
        /// Состояние регистрации
        /// </summary>
        [DataMember(Name = "isRegistered")]
        public bool IsRegistered { get; set; }
    }
}
