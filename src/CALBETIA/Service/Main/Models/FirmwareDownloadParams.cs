using System.Runtime.Serialization;

namespace CALBETIA.Service.Main.Models
{
    /// <summary>
    /// Параметры для скачіванія пакетов
    /// </summary>
    [DataContract(Name = "firmwareDownloadParams")]
    public sealed class FirmwareDownloadParams
    {
        /// <summary>
        /// Url, где находиться пакет
        /// </summary>
        [DataMember(Name = "url")]
        public string Url { get; set; }

        /// <summary>
        /// Имя базовой модели
        /// </summary>
        [DataMember(Name = "baseModelName")]
        public string BaseModelName { get; set; }
    }
}
