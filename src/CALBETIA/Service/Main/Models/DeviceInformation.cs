using System.Runtime.Serialization;
using System.ComponentModel.DataAnnotations;
using OBROVIK.Utility.DomainModel.Device;
using OBROVIK.Utility.DomainModel.Gateway;
using OBROVIK.Utility.DomainModel.Device.Enums;

namespace CALBETIA.Service.Main.Models
{
    /// <summary>
    /// Інформація про пристрій
    /// </summary>
    [DataContract(Name = "deviceInformation")]
    public class DeviceInformation
    {
        /// <summary>
        /// Порожній конструктор
        /// </summary>
        public DeviceInformation()
        {
        }

        /// <summary>
        /// Конструктор, який приймає в якості аргументу інстанс класу
        /// </summary>
        /// <param name="deviceInformation">Інстанс класу</param>
        public DeviceInformation(DeviceInformation deviceInformation)
        {
            // Copies field by field, so a property added to this class is silently lost in every
            // copy unless it is also added here. Consumables and Status are reference assignments,
            // so the copy shares those objects with the source.
            SerialNumber = deviceInformation.SerialNumber;
            DeviceId = deviceInformation.DeviceId;
            ModelName = deviceInformation.ModelName;
            BaseModelName = deviceInformation.BaseModelName;
            IpAddress = deviceInformation.IpAddress;
            HostName = deviceInformation.HostName;
            Consumables = deviceInformation.Consumables;
            Status = deviceInformation.Status;
            AmazonDrsModelId = deviceInformation.AmazonDrsModelId;
            // SystemFirmware and EngineFirmware carry no DataMember, so under the DataContract
            // serializer they are copied here but never serialized. BaseModelName is likewise
            // excluded, by IgnoreDataMember.
            SystemFirmware = deviceInformation.SystemFirmware;
            EngineFirmware = deviceInformation.EngineFirmware;
        }

        /// <summary>
        /// Серійний номер
        /// </summary>
        [DataMember(Name = "serialNumber")]
        public string SerialNumber { get; set; }

        /// <summary>
        /// Ідентифікатор
        /// </summary>
        [Required]
        [DataMember(Name = "deviceId")]
        public string DeviceId { get; set; }

        /// <summary>
        /// Назва моделі
        /// </summary>
        [DataMember(Name = "modelName")]
        public string ModelName { get; set; }

        /// <summary>
        /// Назва базової моделі
        /// </summary>
        [IgnoreDataMember]
        public string BaseModelName { get; set; }

        /// <summary>
        /// IP-адреса
        /// </summary>
        [DataMember(Name = "ipAddress")]
        public string IpAddress { get; set; }

        /// <summary>
        /// Ім'я хосту
        /// </summary>
        [DataMember(Name = "hostName")]
        public string HostName { get; set; }

        /// <summary>
        /// Розхідні матеріали
        /// </summary>
        [DataMember(Name = "consumables")]
        public DeviceConsumables Consumables { get; set; }

        /// <summary>
        /// Статус
        /// </summary>
        [DataMember(Name = "status")]
        public DeviceStatus Status { get; set; }

        /// <summary>
        /// Ідентифікатор моделі Amazon
        /// </summary>
        [DataMember(Name = "amazonDrsModelId")]
        public string AmazonDrsModelId { get; set; }

        /// <summary>
        /// Прошивка пристрою
        /// </summary>
        public string SystemFirmware { get; set; }

        /// <summary>
        /// Прошивка двигуна пристрою
        /// </summary>
        public string EngineFirmware { get; set; }
    }
}
