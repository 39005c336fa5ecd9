using System.Runtime.Serialization;

namespace CALBETIA.Service.Main.Models.Integration
{
    /// <summary>
    /// Модель прошивки
    /// </summary>
    [DataContract(Name = "supportedModel")]
    public sealed class SupportedModel
    {
        /// <summary>
        /// Имя модели
        /// </summary>
        [DataMember(Name = "modelName")]
        public string ModelName { get; set; }

        /// <summary>
        /// ID модели в Amazon DRS
        /// </summary>
        [DataMember(Name = "amazonDrsModelId")]
        public string AmazonDrsModelId { get; set; }
    }
}
