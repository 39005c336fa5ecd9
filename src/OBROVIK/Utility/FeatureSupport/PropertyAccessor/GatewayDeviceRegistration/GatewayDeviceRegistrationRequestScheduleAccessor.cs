/*
 * Extracts the trigger that schedules a gateway device registration, found on the request's
 * DeviceRegisterDefinition, so feature checks can inspect it.
 */
using System;

using OBROVIK.Utility.DomainModel.DeviceRegistrationOBROVIK;
using OBROVIK.Utility.DomainModel.TaskUi;
using OBROVIK.Utility.DomainModel.TaskManager.Enum;

namespace OBROVIK.Utility.FeatureSupport.PropertyAccessor.GatewayDeviceRegistration
{
    /// <summary>
    /// Retrieve the schedule for a GatewayDeviceRegistrationRequest with ScheduleTaskUiRequest registration definitions
    /// </summary>
    public class GatewayDeviceRegistrationRequestScheduleAccessor : IModelPropertyAccessor
    {
        /// <inheritdoc cref="IModelPropertyAccessor.ExpectedModelType"/>
        public Type ExpectedModelType => typeof(GatewayDeviceRegistrationRequest);

        /// <inheritdoc cref="IModelPropertyAccessor.ExtractedPropertyType"/>
        public Type ExtractedPropertyType => typeof(TaskTrigger);

        /// <inheritdoc cref="IModelPropertyAccessor.ExtractPropertyValue"/>
        public object ExtractPropertyValue(object theModelObject)
        {
            // Only works when DeviceRegisterDefinition is a ScheduleTaskUiRequest; any other
            // definition type makes the cast throw InvalidCastException, and a null one makes
            // reading Schedule throw NullReferenceException. A registration without a schedule
            // returns null.
            return ((ScheduleTaskUiRequest)((GatewayDeviceRegistrationRequest)theModelObject).DeviceRegisterDefinition)
                .Schedule;
        }
    }
}
