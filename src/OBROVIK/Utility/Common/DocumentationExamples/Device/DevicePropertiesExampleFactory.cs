using System;
using System.Collections.Generic;
using OBROVIK.Utility.DomainModel.Device;

namespace OBROVIK.Utility.Common.DocumentationExamples.Device
{
    /// <summary>
    /// Builds the sections of the device properties sample; each call returns new objects.
    /// </summary>
    public sealed class DevicePropertiesExampleFactory
    {
        public DeviceBaseInfo CreateDeviceBaseInfo()
        {
            return new DeviceBaseInfo
            {
                DeviceId = "PD_SN0001",
                ModelName = "ExampleModel",
                SerialNumber = "SN0001",
                IpAddress = "10.0.0.1",
                HostName = "printer-01",
                MacAddress = "00:11:22:33:44:55",
                Mask = "255.255.255.0",
                DefaultGateway = "10.0.0.254",
                SysLocation = "Floor 2",
                AssetNumber = "A-0001",
                Description = "Example device",
                PrintSpeed = 30,
                DiscoveredOn = new DateTime(2020, 1, 1, 0, 0, 0, DateTimeKind.Utc),
                ConnectedOn = new DateTime(2020, 1, 1, 0, 0, 0, DateTimeKind.Utc)
            };
        }

        public DeviceConnectionParams CreateDeviceConnectionParams()
        {
            // SSL is off and both communities share one value, so the sample is a plain SNMP setup
            // on TCP port 9100.
            return new DeviceConnectionParams
            {
                TcpPort = 9100,
                SnmpTimeout = 5,
                SnmpRetries = 1,
                IsUseSSL = false,
                ReadCommunity = "public",
                WriteCommunity = "public"
            };
        }

        public DeviceFirmware CreateDeviceFirmware()
        {
            // Each firmware part carries its own version string, showing that the sections are
            // reported separately.
            return new DeviceFirmware
            {
                SystemFirmware = "1.3.12",
                EngineFirmware = "1.3.4",
                PanelFirmware = "1.3.5",
                ScannerFirmware = "1.1.2",
                NicFirmware = "1.2.3"
            };
        }

        public DeviceCapability CreateDeviceCapability()
        {
            // Fax is the only capability set to false, so the sample shows both values.
            return new DeviceCapability
            {
                IsColor = true,
                IsSupportDuplex = true,
                IsSupportScanner = true,
                IsSupportFax = false,
                IsSupportAddressBook = true,
                IsSupportDocumentBox = true
            };
        }

        public List<DeviceOptionUnit> CreateDeviceOptionUnits()
        {
            // A single feeder option is enough to show the shape of the list.
            return new List<DeviceOptionUnit>
            {
                new DeviceOptionUnit { Name = "Paper Feeder", Category = "Feeder", MaxCapacity = 500 }
            };
        }

        public List<DeviceMediaInput> CreateDeviceMediaInputs()
        {
            // The one cassette holds A4 plain paper, with a capacity of 500 and a level of 100.
            return new List<DeviceMediaInput>
            {
                new DeviceMediaInput
                {
                    MediaName = "Cassette 1",
                    MediaCategory = "Cassette",
                    MediaSize = "A4",
                    MediaType = "Plain",
                    MediaCapacity = 500,
                    MediaLevel = 100
                }
            };
        }

        public DeviceMemory CreateMemory()
        {
            // The free space of 16384 is half the capacity of 32768, so the sample shows a drive
            // in use.
            return new DeviceMemory
            {
                TotalMemory = 2048,
                HddssdCapacity = 32768,
                HddssdFreeSpace = 16384
            };
        }

        /// <summary>
        /// The tags match the SysLocation "Floor 2" of the base info.
        /// </summary>
        public List<string> CreateTags()
        {
            return new List<string> { "Office", "Floor 2" };
        }

        /// <summary>
        /// A new list is returned on each call, like every other section.
        /// </summary>
        public List<string> CreatePanelMessages()
        {
            return new List<string> { "Ready to print." };
        }
    }
}
