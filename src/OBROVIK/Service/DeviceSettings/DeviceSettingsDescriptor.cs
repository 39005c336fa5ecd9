/*
 * Describes the device-settings service to the service registry by giving its service name, the
 * operation types it handles, and its URI segment.
 */
using OBROVIK.Utility.DomainModel.Service;
using System.Collections.Generic;
using OBROVIK.Utility.DomainModel.ServiceRegistry;

namespace OBROVIK.Service.DeviceSettings
{
    public class DeviceSettingsDescriptor : ApplicationServiceDescriptor
    {
        public override ServiceName Name => ServiceName.DeviceSettingManagement;
        /// <summary>
        /// Each read of this property builds a new HashSet, so callers never share one instance,
        /// and any repeated entry would collapse to one.
        /// </summary>
        public override IEnumerable<OperationType> Operations=>new HashSet<OperationType>
        {
            OperationType.SCHEDULE_TASK_DEVICE_SETTINGS,
            OperationType.EXTRACT_DEVICE_SETTINGS,
            OperationType.EXTRACT_ADVANCED_DEVICE_SETTINGS,
            OperationType.EXTRACT_PANEL_NOTE,
            OperationType.GET_PANEL_NOTE,
        }; 
        public override string UriName => "device-settings";
    }
}
