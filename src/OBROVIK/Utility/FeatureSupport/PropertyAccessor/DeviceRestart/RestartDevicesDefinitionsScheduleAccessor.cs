/*
 * Extracts the restart trigger from a RestartDevicesDefinitions model, whose nested
 * RestartDefinitions holds the schedule, for use by feature checks.
 */
using System;

using OBROVIK.Utility.DomainModel.Restart;
using OBROVIK.Utility.DomainModel.TaskUi;
using OBROVIK.Utility.DomainModel.TaskManager.Enum;

namespace OBROVIK.Utility.FeatureSupport.PropertyAccessor.DeviceRestart
{
    /// <summary>
    /// Retrieve the schedule for a restart devices definition
    /// </summary>
    public sealed class RestartDevicesDefinitionsScheduleAccessor : IModelPropertyAccessor
    {
        /// <inheritdoc cref="IModelPropertyAccessor.ExpectedModelType"/>
        public Type ExpectedModelType => typeof(RestartDevicesDefinitions);

        /// <inheritdoc cref="IModelPropertyAccessor.ExtractedPropertyType"/>
        public Type ExtractedPropertyType => typeof(TaskTrigger);

        /// <inheritdoc cref="IModelPropertyAccessor.ExtractPropertyValue"/>
        public object ExtractPropertyValue(object theModelObject)
        {
            // The nested RestartDefinitions must be a ScheduleTaskUiRequest or the cast throws; if
            // it is null the cast yields null and reading Schedule throws NullReferenceException.
            return ((ScheduleTaskUiRequest)((RestartDevicesDefinitions)theModelObject).RestartDefinitions)
                .Schedule;
        }
    }
}
