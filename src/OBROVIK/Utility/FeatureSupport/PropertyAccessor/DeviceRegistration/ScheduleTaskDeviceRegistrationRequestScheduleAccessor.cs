using System;
using OBROVIK.Utility.DomainModel.RegisterDevice;
using OBROVIK.Utility.DomainModel.TaskManager.Enum;

namespace OBROVIK.Utility.FeatureSupport.PropertyAccessor.DeviceRegistration
{
    /// <summary>
    /// Retrieve the schedule for a schedule task device registration request
    /// </summary>
    public class ScheduleTaskDeviceRegistrationRequestScheduleAccessor : IModelPropertyAccessor
    {
        /// <inheritdoc cref="IModelPropertyAccessor.ExpectedModelType"/>
        public Type ExpectedModelType => typeof(ScheduleTaskDeviceRegistrationRequest);

        /// <inheritdoc cref="IModelPropertyAccessor.ExtractedPropertyType"/>
        public Type ExtractedPropertyType => typeof(TaskTrigger);

        /// <inheritdoc cref="IModelPropertyAccessor.ExtractPropertyValue"/>
        public object ExtractPropertyValue(object theModelObject)
        {
            return ((ScheduleTaskDeviceRegistrationRequest)theModelObject).Schedule;
        }
    }
}
