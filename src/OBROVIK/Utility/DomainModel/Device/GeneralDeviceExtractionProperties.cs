/*
 * Holds the properties read from one device in a single mutable object: firmware, capability,
 * option units, media inputs, memory, status, network and wireless details, HyPAS data and
 * optional functions. It has no logic, and every property has a public getter and setter. Each
 * property keeps its default value until something assigns it.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using OBROVIK.Utility.DomainModel.Device.Enums;
using OBROVIK.Utility.DomainModel.ImportKna;

namespace OBROVIK.Utility.DomainModel.Device
{
    public class GeneralDeviceExtractionProperties
    {
        [DataMember] public DeviceFirmware Firmware { get; set; }

        [DataMember] public DeviceCapability Capability { get; set; }

        [DataMember] public List<DeviceOptionUnit> Units { get; set; }

        [DataMember] public List<DeviceMediaInput> MediaInputs { get; set; }
        [DataMember] public DeviceMemory Memory { get; set; }

        [DataMember] public string SysLocation { get; set; }

        [DataMember] public IEnumerable<string> PanelMessages { get; set; }

        /// <summary>
        /// Nullable, so a missing print speed reads as null rather than 0; DocumentBoxMaxQuota
        /// works the same way.
        /// </summary>
        [DataMember] public int? PrintSpeed { get; set; }

        [DataMember] public DeviceStatus DeviceStatus { get; set; }

        [DataMember] public string AssetNumber { get; set; }

        [DataMember] public bool IsRegistered { get; set; }

        [DataMember] public string RegisterationServerUrl { get; set; }

        [DataMember] public AuthenticateMode AuthenticationMode { get; set; }

        [DataMember] public string EquipmentId { get; set; }

        [DataMember] public DeviceWirelessProperties Wireless { get; set; }

        [DataMember] public string HostName { get; set; }

        [DataMember] public Status ImportStatus { get; set; }

        [DataMember] public int? DocumentBoxMaxQuota { get; set; }

        /// <summary>
        /// Takes a value such as the ones DeviceTonerPatternConverter.GetDeviceTonerPattern returns
        /// from a toner status code and a color flag.
        /// </summary>
        [DataMember] public DeviceTonerPattern TonerInstallPatternInformation { get; set; }
        
        /// <summary>
        /// From here on, the members carry no [DataMember] attribute, unlike the ones above.
        /// </summary>
        public string PnpId { get; set; } 

        public NetworkInfo NetworkInfo { get; set; }

        public bool IsTdrsDevice { get; set; }
        public String TimeZone { get; set; }
        
        public FieryOptionInfo FieryInfo { get; set; }
        
        public List<int> SupportedPolicyManagerFunctions { get; set; }
        public List<EmulationInfo> EmulationInfos { get; set; }
        public String HyPasApiVersion { get; set; }
        /// <summary>
        /// A plain int, unlike PrintSpeed, so a value that was never set cannot be told apart from
        /// a real 0; MaxHyPasAppsForMobile behaves the same way.
        /// </summary>
        public int MaxHyPasApps { get; set; }

        public List<OptionSnInfo> OptionSerialNumberInfo { get; set; }
        public List<int> SupportedRemoteMaintenanceFeatures { get; set; }
        public int MaxHyPasAppsForMobile { get; set; }
        public List<int> UsbDevicesInfo { get; set; }
        public List<DefaultUnit> DefaultUnits { get; set; }
        public string DisplayLanguage { get; set; }
        public List<OBROVIK.Utility.DomainModel.HyPASApplications.HyPASApplication> HyPasApplications { get; set; }
        public List<OBROVIK.Utility.DomainModel.Device.OptionalsFunctions.OptionalFunction> OptionalFunctions { get; set; }
        
        /// <summary>
        /// Assigns nothing, so every list and object property starts as null and has to be created
        /// before items are added to it.
        /// </summary>
        public GeneralDeviceExtractionProperties()
        {
        }
    }
}
