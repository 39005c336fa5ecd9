using System;

using OBROVIK.Utility.DomainModel.DeviceSettings.Models.Values;
using OBROVIK.Utility.DomainModel.TaskManager.Enum;

namespace OBROVIK.Utility.FeatureSupport.PropertyAccessor.DeviceSettings
{
    /// <summary>
    /// Retrieve the schedule for a schedule task device settings request
    /// </summary>
    public sealed class ScheduleTaskDeviceSettingsRequestScheduleAccessor : IModelPropertyAccessor
    {
        /// <inheritdoc cref="IModelPropertyAccessor.ExpectedModelType"/>
        public Type ExpectedModelType => typeof(ScheduleTaskDeviceSettingsRequest);

        /// <inheritdoc cref="IModelPropertyAccessor.ExtractedPropertyType"/>
        public Type ExtractedPropertyType => typeof(TaskTrigger);

        /// <inheritdoc cref="IModelPropertyAccessor.ExtractPropertyValue"/>
        public object ExtractPropertyValue(object theModelObject)
        {
            return ((ScheduleTaskDeviceSettingsRequest)theModelObject).Schedule;
        }
    } 
}
