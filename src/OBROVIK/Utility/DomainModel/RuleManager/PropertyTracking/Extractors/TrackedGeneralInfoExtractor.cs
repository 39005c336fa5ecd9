/*
 * Supplies the tracked property table for general device data, so that each firmware-related key
 * reads one member of the nested Firmware object.
 */
using OBROVIK.Utility.DomainModel.Device;
using OBROVIK.Utility.DomainModel.RuleManager.PropertyTracking.Extractors.Abstract;
using System.Collections.Generic;

namespace OBROVIK.Utility.DomainModel.RuleManager.PropertyTracking.Extractors
{
    public class TrackedGeneralInfoExtractor : TrackedPropertiesExtractor<GeneralDeviceExtractionProperties>
    {
        protected override IDictionary<TrackedProperty, PropertyValueExtractor> GetTrackedPropertiesCanExtract()
        {
            // Every reader dereferences generalInfo.Firmware, so a null Firmware throws a
            // NullReferenceException when a reader is invoked, not when this table is built. The
            // ten entries cover system, scanner, both fax ports, panel, NIC, HyPas, browser and
            // engine firmware, plus EnhancementPackage, which is also read from Firmware.
            return new Dictionary<TrackedProperty, PropertyValueExtractor>()
            {
                { TrackedProperty.SystemFirmware,  generalInfo => generalInfo.Firmware.SystemFirmware },
                { TrackedProperty.ScannerFirmware, generalInfo => generalInfo.Firmware.ScannerFirmware },
                { TrackedProperty.FaxFirmwarePort1, generalInfo => generalInfo.Firmware.FaxFirmwarePort1 },
                { TrackedProperty.FaxFirmwarePort2, generalInfo => generalInfo.Firmware.FaxFirmwarePort2 },
                { TrackedProperty.PanelFirmware, generalInfo => generalInfo.Firmware.PanelFirmware },
                { TrackedProperty.NicFirmware, generalInfo => generalInfo.Firmware.NicFirmware },
                { TrackedProperty.HyPasFirmware, generalInfo => generalInfo.Firmware.HyPasFirmware },
                { TrackedProperty.BrowserFirmware, generalInfo => generalInfo.Firmware.BrowserFirmware },
                { TrackedProperty.EngineFirmware, generalInfo => generalInfo.Firmware.EngineFirmware },
                { TrackedProperty.EnhancementPackage, generalInfo => generalInfo.Firmware.EnhancementPackage },
            };
        }
    }
}
