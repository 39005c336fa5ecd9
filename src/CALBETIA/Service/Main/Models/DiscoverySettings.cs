using System;
using System.ComponentModel.DataAnnotations;
using System.Runtime.Serialization;
using OBROVIK.Utility.DomainModel.Discovery;

namespace CALBETIA.Service.Main.Models
{
    /// <summary>
    /// Налаштування пошуку принтерів
    /// </summary>
    [DataContract(Name = "discoverySettings")]
    public sealed class DiscoverySettings : ICloneable
    {
        /// <summary>
        /// Шаблон назви пошуку
        /// </summary>
        [DataMember(Name = "label")]
        public string Label { get; set; }

        /// <summary>
        /// Необхідність шукати принтери у локальній мережі
        /// </summary>
        [DataMember(Name = "searchPcPrinters")]
        public bool SearchPcPrinters { get; set; }

        /// <summary>
        /// Параметри поиска по IPv4 и IPv6
        /// </summary>
        [DataMember(Name = "byLocalNetwork")]
        public ByLocalNetwork ByLocalNetwork { get; set; }

        /// <summary>
        /// Параметри поиска по IP адресам
        /// </summary>
        [DataMember(Name = "byAddresses")]
        public ByAddresses ByAddresses { get; set; }

        /// <summary>
        /// Параметри поиска по IP адресам
        /// </summary>
        [DataMember(Name = "byRangesAddresses")]
        public ByRangesAddresses ByRangesAddresses { get; set; } 

        /// <summary>
        /// Параметри підключення по SNMP
        /// </summary>
        [Required]
        [DataMember(Name = "connectionParams")]
        public CommunicationSettings CommunicationSetting { get; set; }

        /// <summary>
        /// Clones at mixed depth. ByLocalNetwork is rebuilt from its two flags and
        /// CommunicationSetting is cloned, but ByAddresses and ByRangesAddresses are the same
        /// instances as in the source. Changing those lists through the clone therefore changes the
        /// original too.
        /// </summary>
        public object Clone()
        {
            var s = new DiscoverySettings();
            s.Label = Label;
            s.SearchPcPrinters = SearchPcPrinters;
            if (ByLocalNetwork != null)
            {
                // Only UseIPv4 and UseIPv6 are carried over, so any other member of ByLocalNetwork
                // keeps its default in the clone.
                s.ByLocalNetwork = new ByLocalNetwork {UseIPv4 = ByLocalNetwork.UseIPv4, UseIPv6 = ByLocalNetwork.UseIPv6};
            }
            if (ByAddresses != null)
            {
                s.ByAddresses = ByAddresses;
            }
            if (ByRangesAddresses != null)
            {
                s.ByRangesAddresses = ByRangesAddresses;
            }
            if (CommunicationSetting != null)
            {
                // Null settings stay null in the clone even though the property is marked
                // Required.
                s.CommunicationSetting = (CommunicationSettings) CommunicationSetting.Clone();
            }
            return s;
        }
    }
}
