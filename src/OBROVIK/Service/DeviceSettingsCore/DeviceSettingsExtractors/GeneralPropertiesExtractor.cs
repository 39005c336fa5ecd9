/*
 * Combines four sub-extractors with six properties of its own into one read. The constructor
 * builds the property set as the union of all their ids, so one read covers them all.
 * ExtractProperties then hands the same result dictionary to every sub-extractor and reads its own
 * ids from it.
 */
using Microsoft.Extensions.Logging;
using OBROVIK.AccessDevice.DeviceController;
using OBROVIK.AccessDevice.DeviceController.Extensions;
using OBROVIK.Service.DeviceSettingsCore.DeviceSettingsExtractors.Abstract;
using OBROVIK.Utility.DomainModel.Device;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;

namespace OBROVIK.Service.DeviceSettingsCore.DeviceSettingsExtractors
{
    /// <summary>
    /// Reads the general properties of a device in one request: firmware, capability, units and
    /// wireless state through their own extractors, plus location (5002), print speed (5005), asset
    /// number (5013), host name (5021), equipment id (5040) and panel messages (5750); no panel
    /// message read is an empty list. Returns null when the device answered none
    /// of them.
    /// </summary>
    public class GeneralPropertiesExtractor : ParallelPropertiesExtractor<GeneralDeviceExtractionProperties>
    {
        /// <summary>
        /// The ids are for location, print speed, asset number, host name, equipment id and panel
        /// messages, matching the ids read in ExtractProperties.
        /// </summary>
        private static readonly HashSet<int> ownProperties = new HashSet<int> { 5002, 5005, 5013, 5021, 5040, 5750 };

        private readonly Lazy<ILogger<GeneralPropertiesExtractor>> lazyLogger = OBROVIK.Utility.Ioc.IoC.Instance().GetLazy<ILogger<GeneralPropertiesExtractor>>();

        private readonly FirmwareExtractor firmwareExtractor;
        private readonly CapabilityExtractor capabilityExtractor;
        private readonly UnitExtractor unitExtractor;
        private readonly WirelessPopertiesExtractor wirelessExtractor;
        /// <summary>
        /// This set is per instance, unlike the static sets of single extractors, because it is
        /// built from the sub-extractors in the constructor.
        /// </summary>
        private readonly HashSet<int> propertiesToExtract;

        private ILogger<GeneralPropertiesExtractor> logger
        {
            get { return lazyLogger.Value; }
        }

        public override HashSet<int> PropertiesToExtract
        {
            get { return propertiesToExtract; }
        }

        public GeneralPropertiesExtractor(IDeviceController controller, string ip)
            : base(controller, ip)
        {
            // The sub-extractors share this controller and ip. Here they only supply their
            // property ids and parse the shared result; they do not read on their own.
            firmwareExtractor = new FirmwareExtractor(controller, ip);
            capabilityExtractor = new CapabilityExtractor(controller, ip);
            unitExtractor = new UnitExtractor(controller, ip);
            wirelessExtractor = new WirelessPopertiesExtractor(controller, ip);
            // The HashSet drops ids that several extractors ask for, so each id is read once.
            propertiesToExtract = new HashSet<int>(ownProperties
                .Concat(firmwareExtractor.PropertiesToExtract)
                .Concat(capabilityExtractor.PropertiesToExtract)
                .Concat(unitExtractor.PropertiesToExtract)
                .Concat(wirelessExtractor.PropertiesToExtract));
        }

        public override GeneralDeviceExtractionProperties ExtractProperties(ConcurrentDictionary<int, RequestResult> result)
        {
            // Returns null only when every result is null or an error; one good answer is enough,
            // so a single answered id among many errors still builds an object.
            if (!result.Values.Any(r => r != null && !r.isError()))
            {
                logger.LogDebug("ExtractProperties: no property answered. Ip = {0}", ip);
                return null;
            }

            return new GeneralDeviceExtractionProperties
            {
                Firmware = firmwareExtractor.ExtractProperties(result),
                Capability = capabilityExtractor.ExtractProperties(result),
                Units = unitExtractor.ExtractProperties(result),
                Wireless = wirelessExtractor.ExtractProperties(result),
                SysLocation = controller.GetStringProperty(result, 5002),
                PrintSpeed = controller.GetIntegerProperty(result, 5005),
                AssetNumber = controller.GetStringProperty(result, 5013),
                HostName = controller.GetStringProperty(result, 5021),
                EquipmentId = controller.GetStringProperty(result, 5040),
                PanelMessages = controller.GetVectorValue(result, 5750, logger)?.Cast<object>().Select(m => m?.ToString()).ToList() ?? new List<string>()
            };
        }
    }
}
