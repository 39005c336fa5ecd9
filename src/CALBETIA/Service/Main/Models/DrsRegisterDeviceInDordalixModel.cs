using System.Collections.Generic;
using System.Runtime.Serialization;

namespace CALBETIA.Service.Main.Models
{
    /// <summary>
    /// Результат реєстрації пристрою в КФС
    /// </summary>
    [DataContract(Name = "drsRegisterDeviceInDordalixModel")]
    public sealed class DrsRegisterDeviceInDordalixModel
    {
        /// <summary>
        /// Пристрої
        /// </summary>
        [DataMember(Name = "devices")]
        public List<DrsRegisterDeviceInDordalix> Devices { get; set; }
    }
}
