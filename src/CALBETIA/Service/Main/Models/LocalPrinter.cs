using System.Runtime.Serialization;

namespace CALBETIA.Service.Main.Models
{
    /// <summary>
    /// Локальний принтер
    /// </summary>
    [DataContract(Name = "localPrinter")]
    public sealed class LocalPrinter
    {
        /// <summary>
        /// Назва принтера
        /// </summary>
        [DataMember(Name = "name")]
        public string Name { get; set; }

        /// <summary>
        /// Назва порту
        /// </summary>
        [DataMember(Name = "portName")]
        public string PortName { get; set; }

        /// <summary>
        /// Ім'я хосту
        /// </summary>
        [DataMember(Name = "hostName")]
        public string HostName { get; set; }
    }
}
