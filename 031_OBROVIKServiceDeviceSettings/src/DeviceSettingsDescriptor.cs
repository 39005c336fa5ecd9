using OBROVIK.Utility.DomainModel.Service;
using System.Collections.Generic;
using OBROVIK.Utility.DomainModel.ServiceRegistry;

namespace OBROVIK.Service.DeviceSettings
{
    public class DeviceSettingsDescriptor : ApplicationServiceDescriptor
    {
        public override ServiceName Name => ServiceName.DeviceSettingManagement;
        /// <summary>
        /// Expression-bodied, so every read builds a new set; callers that change the returned
        /// collection never affect later reads.
        /// </summary>
        public override IEnumerable<OperationType> Operations=>new HashSet<OperationType>
        {
            OperationType.Duplicate,
            OperationType.Renew,
            OperationType.UpdateDeviceImage,
            OperationType.ProEdition,
            OperationType.LessConfiguration,
        }; 
        /// <summary>
        /// Route segment the service is reached under.
        /// </summary>
        public override string UriName => "device-settings";
    }
}
