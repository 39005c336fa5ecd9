/*
 * Defines the data shapes that carry device information: serialized contracts for device records,
 * memory, media inputs, option units, property requests, capability flags, tags and Wi-Fi state,
 * plus plain classes for registration data, network details, offline logs and toner predictions.
 * Classes marked DataContract expose their DataMember properties under the camel-case names given,
 * while properties marked IgnoreDataMember stay in process only. DeviceRegistrationData gathers
 * the registration classes by composition, so one object holds base info, firmware, network,
 * option units, toners and memory together. The logic sits in a few members: DeviceModel and
 * DeviceTags format themselves as text, DeviceTags checks tag lengths, TonerInfo decides when its
 * index is serialized, and DeviceTonerPrediction compares predictions by value.
 */
using OBROVIK.Utility.DomainModel.Device.Enums;
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Linq;
using System.Runtime.Serialization;

namespace OBROVIK.Utility.DomainModel.Device
{
    /// <summary>
    /// Describes one media input, and every property is a DataMember, so all six travel under the
    /// names given. Capacity and level are nullable ints, so an unset value stays null instead of
    /// reading as zero.
    /// </summary>
    [DataContract(Name = "deviceMediaInput")]
    public class DeviceMediaInput
    {
        [DataMember(Name = "mediaName")]
        public string MediaName { get; set; }

        [DataMember(Name = "mediaCategory")]
        public string MediaCategory { get; set; }

        [DataMember(Name = "mediaSize")]
        public string MediaSize { get; set; }

        [DataMember(Name = "mediaType")]
        public string MediaType { get; set; }

        [DataMember(Name = "mediaCapacity")]
        public int? MediaCapacity { get; set; }

        [DataMember(Name = "mediaLevel")]
        public int? MediaLevel { get; set; }
    }

    /// <summary>
    /// Storage figures for a device. Total memory, capacity, free-space and RAM-disk fields are
    /// serialized; every used-size and write-protect field, and the whole HDD, SSD and USB groups,
    /// are IgnoreDataMember and exist only in memory. Moving a property between the two groups
    /// changes the serialized shape that clients read.
    /// </summary>
    [DataContract(Name = "deviceMemory")]
    public class DeviceMemory
    {
        [DataMember(Name = "totalMemory")]
        public int? TotalMemory { get; set; }

        [IgnoreDataMember]
        public int? TotalMemoryUsedSize { get; set; }

        [IgnoreDataMember]
        public bool? TotalMemoryWriteProtect { get; set; }

        [DataMember(Name = "hddssdFreeSpace")]
        public int? HddssdFreeSpace { get; set; }

        [DataMember(Name = "hddssdCapacity")]
        public int? HddssdCapacity { get; set; }

        [DataMember(Name = "memoryCardFreeSpace")]
        public int? MemoryCardFreeSpace { get; set; }

        [DataMember(Name = "memoryCardCapacity")]
        public int? MemoryCardCapacity { get; set; }

        [IgnoreDataMember]
        public int? MemoryCardUsedSize { get; set; }

        [IgnoreDataMember]
        public bool? MemoryCardWriteProtect { get; set; }

        [DataMember(Name = "operationRomCapacity")]
        public int? OperationRomCapacity { get; set; }

        [DataMember(Name = "ramDisk")]
        public bool? RamDisk { get; set; }

        [DataMember(Name = "ramDiskCapacity")]
        public int? RamDiskCapacity { get; set; }

        [IgnoreDataMember]
        public int? RamDiskUsedSize { get; set; }

        [IgnoreDataMember]
        public bool? RamDiskWriteProtect { get; set; }

        [DataMember(Name = "sdCardFreeSpace")]
        public int? SdCardFreeSpace { get; set; }

        [DataMember(Name = "sdCardCapacity")]
        public int? SdCardCapacity { get; set; }

        [IgnoreDataMember]
        public int? SdCardUsedSize { get; set; }

        [IgnoreDataMember]
        public bool? SdCardWriteProtect { get; set; }

        [IgnoreDataMember]
        public int? HddCapacity { get; set; }

        [IgnoreDataMember]
        public int? HddUsedSize { get; set; }

        [IgnoreDataMember]
        public bool? HddWriteProtect { get; set; }

        [IgnoreDataMember]
        public int? SsdCapacity { get; set; }

        [IgnoreDataMember]
        public int? SsdUsedSize { get; set; }

        [IgnoreDataMember]
        public bool? SsdWriteProtect { get; set; }

        [IgnoreDataMember]
        public int? UsbCapacity { get; set; }

        [IgnoreDataMember]
        public int? UsbUsedSize { get; set; }

        [IgnoreDataMember]
        public bool? UsbWriteProtect { get; set; }
    }

    /// <summary>
    /// Main device record, exchanged as deviceModel. Identity, addresses, branding, status,
    /// connection parameters and firmware are serialized; ServerUrl and the capability flags, time
    /// zone, authentication mode, quota and agent version further down are IgnoreDataMember, so
    /// they are filled and read only in process.
    /// </summary>
    [DataContract(Name = "deviceModel")]
    public class DeviceModel
    {
        /// <summary>
        /// Required is a DataAnnotations rule and takes effect only when something validates the
        /// object; constructing or deserializing a DeviceModel without a DeviceId does not fail on
        /// its own.
        /// </summary>
        [Required]
        [DataMember(Name = "deviceId")]
        public string DeviceId { get; set; }

        [DataMember(Name = "serialNumber")]
        public string SerialNumber { get; set; }

        [DataMember(Name = "status")]
        public DeviceStatus Status { get; set; }

        [DataMember(Name = "modelName")]
        public string ModelName { get; set; }

        [DataMember(Name = "baseModelName")]
        public string BaseModelName { get; set; }

        [DataMember(Name = "ipAddress")]
        public string IpAddress { get; set; }

        [DataMember(Name = "hostName")]
        public string HostName { get; set; }

        [DataMember(Name = "subnetMask")]
        public string SubnetMask { get; set; }

        [DataMember(Name = "macAddress")]
        public string MACAddress { get; set; }

        [DataMember(Name = "description")]
        public string Description { get; set; }

        [DataMember(Name = "brandName")]
        public string BrandName { get; set; }

        [DataMember(Name = "oemBrandName")]
        public string OemBrandName { get; set; }

        [DataMember(Name = "location")]
        public string Location { get; set; }

        [DataMember(Name = "printSpeed")]
        public int? PrintSpeed { get; set; }

        [DataMember(Name = "sortableIpAddress")]
        public string SortableIpAddress { get; set; }

        [DataMember(Name = "equipmentId")]
        public string EquipmentId { get; set; }

        [IgnoreDataMember]
        public string ServerUrl { get; set; }

        [DataMember(Name = "connParams")]
        public DeviceConnectionParams ConnParams { get; set; }

        [DataMember(Name = "firmware")]
        public DeviceFirmware Firmware { get; set; }

        /// <summary>
        /// The serialized key keeps the spelling isAthenticated, so changing the Name string
        /// changes the key that clients read, while renaming only the property does not.
        /// </summary>
        [DataMember(Name = "isAthenticated")]
        public bool IsAthenticated { get; set; }

        [DataMember(Name = "isOfSupported")]
        public bool IsOfSupported { get; set; }

        [DataMember(Name = "isHyPasSupported")]
        public bool IsHyPasSupported { get; set; }

        /// <summary>
        /// From here on the flags are non-nullable bools marked IgnoreDataMember, so an unset flag
        /// reads false and none of them reaches the serialized output.
        /// </summary>
        [IgnoreDataMember]
        public bool IsHddSsdSupported { get; set; }

        [IgnoreDataMember]
        public bool IsFaxSupported { get; set; }

        [IgnoreDataMember]
        public bool IsOptionalHddInstalled { get; set; }

        [IgnoreDataMember]
        public bool IsScanExtensionActivated { get; set; }

        [IgnoreDataMember]
        public bool IsPdfSearchable { get; set; }

        [IgnoreDataMember]
        public bool IsDuplexSupported { get; set; }

        [IgnoreDataMember]
        public bool IsColorSupported { get; set; }

        [IgnoreDataMember]
        public bool IsLocationWritable { get; set; }

        [IgnoreDataMember]
        public bool IsAssetNumberWritable { get; set; }

        [IgnoreDataMember]
        public string TimeZone { get; set; }

        [IgnoreDataMember]
        public bool IsConnectedViaLocalDeviceAgent { get; set; }

        [IgnoreDataMember]
        public AuthenticateMode AuthenticationMode { get; set; }

        /// <summary>
        /// DocumentBoxMaxQuota is a plain int, so an unset quota is 0 rather than null.
        /// </summary>
        [IgnoreDataMember]
        public int DocumentBoxMaxQuota { get; set; }

        [IgnoreDataMember]
        public DeviceAgentVersionSupport DeviceAgentVersion { get; set; }

        [IgnoreDataMember]
        public bool IsWifiConnected { get; set; }

        /// <summary>
        /// Builds a diagnostic string with string.Format. The template is a verbatim string, so its
        /// line breaks and leading spaces are copied into the result. Placeholder {10} prints
        /// ConnParams through its own ToString, and a null ConnParams or null string field is
        /// written as empty text; for example, a model with only DeviceId "d1" set gives "DeviceId
        /// - d1," followed by empty values, the enums' default values and "DocumentBoxMaxQuota =
        /// 0".
        /// </summary>
        public override string ToString()
        {
            return string.Format(@"DeviceId - {0}, 
                        SerialNumber - {1}, 
                        ModelName - {2}, 
                        BaseModelName - {3}, 
                        IpAddress - {4}, 
                        HostName - {5}, 
                        MACAddress - {6}, 
                        BrandName - {7}, 
                        Status - {8}, 
                        SortableIpAddress - {9}, 
                        {10}, 
                        AuthenticationMode - {11},
                        DocumentBoxMaxQuota = {12}",
                DeviceId, SerialNumber, ModelName, BaseModelName, IpAddress, HostName, MACAddress,
                BrandName, Status, SortableIpAddress, ConnParams, AuthenticationMode, DocumentBoxMaxQuota);
        }
    }

    /// <summary>
    /// Plain class with no contract attributes. OfflineTime is a non-nullable DateTime while
    /// OnlineTime is nullable, so a record can hold an offline time without any online time.
    /// </summary>
    public class DeviceOfflineLog
    {
        public string SerialNumber { get; set; }
        public string IpAddress { get; set; }
        public string ModelName { get; set; }
        public string HostName { get; set; }
        public DateTime OfflineTime { get; set; }
        public DateTime? OnlineTime { get; set; }
        public OfflineReason OfflineReason { get; set; }
    }

    /// <summary>
    /// Only Name and Category are serialized; Type and MaxCapacity are nullable and stay in memory.
    /// </summary>
    [DataContract(Name = "deviceOptionUnit")]
    public class DeviceOptionUnit
    {
        [DataMember(Name = "name")]
        public string Name { get; set; }

        [DataMember(Name = "category")]
        public string Category { get; set; }

        [IgnoreDataMember]
        public OptionUnitType? Type { get; set; }

        [IgnoreDataMember]
        public int? MaxCapacity { get; set; }
    }

    /// <summary>
    /// Request body naming which devices and which properties to fetch. Both are IEnumerable, so a
    /// deserialized request may carry null or empty sequences, and nothing in this class checks
    /// either.
    /// </summary>
    [DataContract(Name = "request")]
    public class DevicePropertiesRequest
    {
        [DataMember(Name = "deviceIds")]
        public IEnumerable<string> DeviceIds { get; set; }

        [DataMember(Name = "properties")]
        public IEnumerable<Enums.DevicePropertiesEnum> Properties { get; set; }
    }

    /// <summary>
    /// One result row: the device id plus a dictionary keyed by ColumnsTypes, so each column
    /// appears at most once per row, with its value carried as a string.
    /// </summary>
    [DataContract(Name = "row")]
    public class DevicePropertyRow
    {
        [Required]
        [DataMember(Name = "deviceId")]
        public string DeviceId { get; set; }

        [DataMember(Name = "properties")]
        public Dictionary<DomainModel.DeviceList.ColumnsTypes, string> Properties { get; set; }
    }

    /// <summary>
    /// Groups the data gathered for registering a device by composition. It has no contract
    /// attributes and no constructor, so every reference and list starts as null until set.
    /// </summary>
    public class DeviceRegistrationData
    {
        public DeviceRegistrationBaseInfo BaseInfo { get; set; }
        public DeviceFirmware Firmware { get; set; }
        public NetworkInfo NetworkInfo { get; set; }
        public List<InputOptionUnit> InputOptionUnits { get; set; }
        public List<OutputOptionUnit> OutputOptionUnits { get; set; }
        public List<TonerInfo> Toners { get; set; }
        public List<ScannerInfo> ScannerInfo { get; set; }
        public DeviceMemory Memory { get; set; }
        public FieryOptionInfo FieryInfo { get; set; }
        /// <summary>
        /// The policy functions, maintenance features and USB devices are lists of raw ints; this
        /// class gives them no meaning or range.
        /// </summary>
        public List<int> SupportedPolicyManagerFunctions { get; set; }
        public List<EmulationInfo> EmulationInfo { get; set; }
        public List<OptionSnInfo> OptionSerialNumberInfo { get; set; }
        public List<int> SupportedRemoteMaintenanceFeatures { get; set; }
        public List<int> UsbDevicesInfo { get; set; }
        public List<DefaultUnit> DefaultUnits { get; set; }
        public bool SupportWsdl { get; set; }
    }

    /// <summary>
    /// Identity and capability fields read during registration. Flags and counts such as IsColor,
    /// PrintSpeed and MaxHyPasApps are nullable, so absent values stay distinct from false or zero;
    /// GwConnectionType and TonerPattern default to their enum's zero value.
    /// </summary>
    public class DeviceRegistrationBaseInfo
    {
        public string SerialNumber { get; set; }
        public string DeviceId { get; set; }
        public string ModelName { get; set; }
        public string BaseModelName { get; set; }
        public string AssetNumber { get; set; }
        public string HostName { get; set; }
        public string MacAddress { get; set; }
        public string Description { get; set; }
        public string BrandName { get; set; }
        public string OemBrandName { get; set; }
        public string SysLocation { get; set; }
        public int? PrintSpeed { get; set; }
        public string EquipmentId { get; set; }
        public bool? IsColor { get; set; }
        public bool? IsSupportDuplex { get; set; }
        public string PnpId { get; set; }
        public bool? IsTdrsDevice { get; set; }
        public string TimeZone { get; set; }
        public string HyPasApiVersion { get; set; }
        public int? MaxHyPasApps { get; set; }
        public int? MaxHyPasAppsForMobile { get; set; }
        public string DisplayLanguage { get; set; }
        public ConnectionType GwConnectionType { get; set; }
        public DeviceTonerPattern TonerPattern { get; set; }
    }

    /// <summary>
    /// Network state grouped per protocol and radio; the IPv4, IPv6, wireless LAN and Wi-Fi parts
    /// each sit in their own object and each may be null. NetworkInterfaceType is a raw nullable
    /// int.
    /// </summary>
    public class NetworkInfo
    {
        public EthernetModeType? EthernetMode { get; set; }
        public string HostName { get; set; }
        public IpV4Info IpV4 { get; set; }
        public IpV6Info IpV6 { get; set; }
        public int? NetworkInterfaceType { get; set; }
        public WirelessLanInfo WirelessInfo { get; set; }
        public WiFiInfo WiFiInfo { get; set; }
    }

    public class IpV4Info
    {
        public bool? IsUsed { get; set; }
        public bool? Dhcp { get; set; }
        public bool? AutoIp { get; set; }
        public string IpAddress { get; set; }
        public string SubnetMask { get; set; }
        public string DefaultGateway { get; set; }
        public string DomainName { get; set; }
        public string PrimaryDnsServer { get; set; }
        public string SecondaryDnsServer { get; set; }
    }

    /// <summary>
    /// IPv6 settings. Stateless addresses and their prefix lengths are kept in two separate lists,
    /// and nothing in this class keeps the two the same length or in step.
    /// </summary>
    public class IpV6Info
    {
        public bool? IsUsed { get; set; }
        public bool? Ra { get; set; }
        public bool? Dhcp { get; set; }
        public string ManualIpAddress { get; set; }
        public int? ManualIpAddressPrefixLength { get; set; }
        public string LinkLocalIpAddress { get; set; }
        public List<string> StatelessIpAddress { get; set; }
        public List<int> StatelessIpAddressPrefixLength { get; set; }
        public string StatefulIpAddress { get; set; }
        public int? StatefulIpAddressPrefixLength { get; set; }
        public string DefaultGateway { get; set; }
        public string DomainName { get; set; }
        public string PrimaryDnsServer { get; set; }
        public string SecondaryDnsServer { get; set; }
    }

    /// <summary>
    /// Rssi is held as a string, not a number, so any numeric use must parse it first.
    /// </summary>
    public class WirelessLanInfo
    {
        public bool? WirelessLanMode { get; set; }
        public int? ConnectionStatus { get; set; }
        public string Ssid { get; set; }
        public WirelessInfoSecurity? Security { get; set; }
        public int? Channel { get; set; }
        public string Rssi { get; set; }
    }

    /// <summary>
    /// Clients lists connected peers by MAC address and name and starts as null, not empty.
    /// </summary>
    public class WiFiInfo
    {
        public bool? WiFiDirectMode { get; set; }
        public string DeviceName { get; set; }
        public string Ssid { get; set; }
        public WirelessInfoSecurity? Security { get; set; }
        public string PreSharedKey { get; set; }
        public int? Channel { get; set; }
        public List<WiFiClient> Clients { get; set; }
    }

    public class WiFiClient
    {
        public string MacAddress { get; set; }
        public string DeviceName { get; set; }
    }

    /// <summary>
    /// Input units carry a nullable MaxCapacity, which OutputOptionUnit lacks.
    /// </summary>
    public class InputOptionUnit
    {
        public string Name { get; set; }
        public string AbsoluteName { get; set; }
        public int? MaxCapacity { get; set; }
    }

    public class OutputOptionUnit
    {
        public string Name { get; set; }
        public string AbsoluteName { get; set; }
    }

    /// <summary>
    /// Type is a plain int with no enum, so its values are not constrained here.
    /// </summary>
    public class TonerInfo
    {
        public int Type { get; set; }
        public string Name { get; set; }
        public int? MaxCapacity { get; set; }
        public int? CurentTonerIndex { get; set; }
        /// <summary>
        /// Follows the ShouldSerialize naming pattern that Json.NET and XmlSerializer check, so
        /// CurentTonerIndex is written only when it holds a value and is omitted when null.
        /// </summary>
        public bool ShouldSerializeCurentTonerIndex() => CurentTonerIndex.HasValue;
    }

    public class ScannerInfo
    {
        public string Name { get; set; }
        public string AbsoluteName { get; set; }
        public int? MaxCapacity { get; set; }
    }

    public class FieryOptionInfo
    {
        public string Name { get; set; }
        public string AbsoluteName { get; set; }
    }

    /// <summary>
    /// EmulationNumber is a non-nullable int, so an unset number reads 0.
    /// </summary>
    public class EmulationInfo
    {
        public string Name { get; set; }
        public int EmulationNumber { get; set; }
    }

    public class OptionSnInfo
    {
        public int Type { get; set; }
        public string SerialNumber { get; set; }
    }

    /// <summary>
    /// Ties a default unit kind to the serial number of the unit fitted in that role.
    /// </summary>
    public class DefaultUnit
    {
        public DefaultUnitType DefaultUnitType { get; set; }
        public string SerialNumber { get; set; }
    }

    /// <summary>
    /// Flat set of per-device capability flags, all serialized. Being non-nullable bools, any flag
    /// not set explicitly reads false.
    /// </summary>
    [DataContract(Name = "deviceSupportedFunctionality")]
    public class DeviceSupportedFunctionality
    {
        [DataMember(Name = "deviceId")]
        public string DeviceId { get; set; }

        [DataMember(Name = "isAddressBookSupported")]
        public bool IsAddressBookSupported { get; set; }

        [DataMember(Name = "isHyPasSupported")]
        public bool IsHyPasSupported { get; set; }

        [DataMember(Name = "isCertificatesSupported")]
        public bool IsCertificatesSupported { get; set; }

        [DataMember(Name = "isOptionalFunctionsSupported")]
        public bool IsOptionalFunctionsSupported { get; set; }

        [DataMember(Name = "isFirmwareUpgradeSupported")]
        public bool IsFirmwareUpgradeSupported { get; set; }

        [DataMember(Name = "isRestartDeviceSupported")]
        public bool IsRestartDeviceSupported { get; set; }

        [DataMember(Name = "isDeviceSettingsSupported")]
        public bool IsDeviceSettingsSupported { get; set; }

        [DataMember(Name = "isPanelNoteSupported")]
        public bool IsPanelNoteSupported { get; set; }

        [DataMember(Name = "isSimpleLoginKeySupported")]
        public bool IsSimpleLoginKeySupported { get; set; }

        [DataMember(Name = "isUserListSupported")]
        public bool IsUserListSupported { get; set; }

        [DataMember(Name = "isNetworkGroupSupported")]
        public bool IsNetworkGroupSupported { get; set; }

        [DataMember(Name = "isDocumentBoxSupported")]
        public bool IsDocumentBoxSupported { get; set; }

        [DataMember(Name = "isDirectRegistrationSupported")]
        public bool IsDirectRegistrationSupported { get; set; }

        [DataMember(Name = "areAuthenticationSettingsSupported")]
        public bool AreAuthenticationSettingsSupported { get; set; }

        [DataMember(Name = "isTcpSendDataSupported")]
        public bool IsTcpSendDataSupported { get; set; }

        [DataMember(Name = "isDeviceHomePageSupported")]
        public bool IsDeviceHomePageSupported { get; set; }

        [DataMember(Name = "isLocationWritable")]
        public bool IsLocationWritable { get; set; }

        [DataMember(Name = "isFaxSupported")]
        public bool IsFaxSupported { get; set; }

        [DataMember(Name = "isRemoteServicesSettingsSupported")]
        public bool IsRemoteServicesSettingsSupported { get; set; }
    }

    /// <summary>
    /// Adds two counts to the flag set. A DataContract with no Name takes the type name as its
    /// contract name, and the base class's DataMember flags are serialized along with the counts.
    /// </summary>
    [DataContract]
    public class MultipleDevicesSupportedFunctionality: DeviceSupportedFunctionality
    {
        [DataMember(Name = "devicesCount")]
        public int DevicesCount { get; set; }

        [DataMember(Name = "usbDevicesCount")]
        public int UsbDevicesCount { get; set; }
    }

    /// <summary>
    /// Holds a device's tags and the checks and formatting applied to them.
    /// </summary>
    [DataContract(Name = "deviceTags")]
    public class DeviceTags
    {
        [DataMember(Name = "tags")]
        public IEnumerable<string> Tags { get; set; }

        /// <summary>
        /// Validates the data.
        /// </summary>
        public bool IsValidData()
        {
            // A missing tag collection is treated as invalid, while an empty one passes the check
            // below.
            if (Tags == null)
                return false;

            // Each tag may be at most 128 characters: a tag of exactly 128 passes, and one tag of
            // 129 makes the whole set invalid.
            return !Tags.Any(tag => tag.Length > 128);
        }

        /// <summary>
        /// Translates the tags to comma separated string
        /// </summary>
        public override string ToString()
        {
            // Joins with a bare comma and no spaces, so tags "a" and "b" give "a,b"; an empty set
            // gives an empty string and a null set gives null.
            return Tags != null ? string.Join(",", Tags) : null;
        }
    }


    /// <summary>
    /// The single toner consumables replacement prediction data model.
    /// </summary>
    public class DeviceTonerPrediction
    {
        /// <summary>
        /// Gets or sets the id, which is used to update toner info, 
        /// will be calculated based on the fields listed in the constrains
        /// </summary>
        /// <value>
        /// The identifier.
        /// </value>
        public int Id { get; set; }

        /// <summary>
        /// Gets or sets the color of the toner.
        /// </summary>
        /// <value>
        /// The color of the toner.
        /// </value>
        public DomainModel.TonerReplacementPrediction.Enum.TonerColor TonerColor { get; set; }

        /// <summary>
        /// Gets or sets the toner level.
        /// </summary>
        /// <value>
        /// The toner level.
        /// </value>
        public int? TonerLevel { get; set; }

        /// <summary>
        /// Gets or sets the date when the toner empty.
        /// </summary>
        /// <value>
        /// The date when toner empty.
        /// </value>
        public DateTime? DateOfEmpty { get; set; }

        /// <summary>
        /// Gets or sets the date when toner level became low.
        /// </summary>
        /// <value>
        /// The date of low.
        /// </value>
        public DateTime? DateOfLow { get; set; }

        /// <summary>
        /// Gets or sets the page count since beginning (when it was full) to empty.
        /// </summary>
        /// <value>
        /// The pages to empty.
        /// </value>
        public int PagesToEmpty { get; set; }

        /// <summary>
        /// Gets or sets the time when this diagnosed.
        /// </summary>
        /// <value>
        /// The time when this diagnosed.
        /// </value>
        public DateTime AddedTime { get; set; }

        /// <summary>
        /// Determines whether the current instance equals the other object.
        /// </summary>
        /// <param name="obj">The object.</param>
        /// <returns><c>true</c> if [the current equals the other object]; otherwise, <c>false</c>.</returns>
        /// <exception cref="ArgumentException">
        /// Invalid argument type
        /// </exception>
        public override bool Equals(object obj)
        {
            // The as cast yields null both for a null argument and for any other type, so the
            // single check below covers both cases.
            var compareAgent = obj as DeviceTonerPrediction;

            if (compareAgent == null)
            {
                // A null argument or one of another type throws ArgumentException instead of
                // returning false, so any caller comparing mixed or null items sees the exception.
                throw new ArgumentException("Invalid argument type");
            }

            // Id and AddedTime are left out, so two predictions with the same color, level, dates
            // and page count are equal even when recorded at different times. Nullable fields
            // match when both are null: levels null and null are equal, 20 and null are not.
            return compareAgent.TonerColor == TonerColor
                   && compareAgent.TonerLevel == TonerLevel
                   && compareAgent.DateOfEmpty == DateOfEmpty
                   && compareAgent.DateOfLow == DateOfLow
                   && compareAgent.PagesToEmpty == PagesToEmpty;
        }
    }

    /// <summary>
    /// The agent diag result comparing result.
    /// </summary>
    public class DeviceTonerPredictionCompareResult
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="DeviceTonerPredictionCompareResult"/> class.
        /// </summary>
        public DeviceTonerPredictionCompareResult()
        {
            // Both lists are created here and their setters are private, so they are never null
            // and callers add items to them instead of replacing them.
            this.NewPrediction = new List<DeviceTonerPrediction>();
            this.OldToners = new List<DeviceTonerPrediction>();
        }

        /// <summary>
        /// Gets the new predictions.
        /// </summary>
        /// <value>
        /// The toners.
        /// </value>
        public List<DeviceTonerPrediction> NewPrediction { get; private set; }

        /// <summary>
        /// Gets the old toners.
        /// </summary>
        /// <value>
        /// The old toners.
        /// </value>
        public List<DeviceTonerPrediction> OldToners { get; private set; }
    }

    /// <summary>
    /// Pairs the colour flag with the toner pattern; IsColor is nullable, so an unset value stays
    /// null rather than false.
    /// </summary>
    public class DeviceTonerStatus
    {
        public bool? IsColor { get; set; }
        public DeviceTonerPattern TonerPattern { get; set; }
    }

    /// <summary>
    /// All four members are serialized. ConnectionStatus here is a bool, unlike the nullable int of
    /// the same name in WirelessLanInfo.
    /// </summary>
    [DataContract(Name = "deviceWiFiProperties")]
    public class DeviceWirelessProperties
    {
        [DataMember(Name = "wifiSupported")]
        public bool WiFiSupported { get; set; }

        [DataMember(Name = "connectionStatus")]
        public bool ConnectionStatus { get; set; }

        [DataMember(Name = "networkName")]
        public string NetworkName { get; set; }

        [DataMember(Name = "signalStrength")]
        public WiFiConnectionStrengthEnum SignalStrength { get; set; }
    }

    /// <summary>
    /// Wraps the list of HyPASApplication records, which starts as null until set.
    /// </summary>
    public class FunctionalityInfo
    {
        public List<HyPASApplications.HyPASApplication> HyPasApplications { get; set; }
    }
}
