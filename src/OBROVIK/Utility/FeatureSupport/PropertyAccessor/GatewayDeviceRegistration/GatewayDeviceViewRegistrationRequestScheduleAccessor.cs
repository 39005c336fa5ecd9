/*
 * Reads the Schedule from a GatewayDeviceViewRegistrationRequest for code that works only through
 * IModelPropertyAccessor. ExpectedModelType and ExtractedPropertyType let that code choose this
 * accessor and expect a TaskTrigger before it calls ExtractPropertyValue.
 */
using System;

using OBROVIK.Utility.DomainModel.DeviceRegistrationOBROVIK;
using OBROVIK.Utility.DomainModel.TaskManager.Enum;

namespace OBROVIK.Utility.FeatureSupport.PropertyAccessor.GatewayDeviceRegistration
{
    /// <summary>
    /// Retrieve the schedule for a GatewayDeviceViewRegistrationRequest with ScheduleTaskUiRequest registration definitions
    /// </summary>
    public class GatewayDeviceViewRegistrationRequestScheduleAccessor : IModelPropertyAccessor
    {
        /// <inheritdoc cref="IModelPropertyAccessor.ExpectedModelType"/>
        public Type ExpectedModelType => typeof(GatewayDeviceViewRegistrationRequest);

        /// <inheritdoc cref="IModelPropertyAccessor.ExtractedPropertyType"/>
        public Type ExtractedPropertyType => typeof(TaskTrigger);

        /// <inheritdoc cref="IModelPropertyAccessor.ExtractPropertyValue"/>
        public object ExtractPropertyValue(object theModelObject)
        {
            // The direct cast has no fallback: a model of another type throws
            // InvalidCastException, and a null model throws NullReferenceException when Schedule
            // is read.
            return ((GatewayDeviceViewRegistrationRequest)theModelObject).Schedule;
        }
    }
}
