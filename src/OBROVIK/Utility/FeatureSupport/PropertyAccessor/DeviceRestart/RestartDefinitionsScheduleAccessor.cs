/*
 * Extracts the trigger that schedules a device restart from a RestartDefinitions model so feature
 * checks can inspect it.
 */
using System;

using OBROVIK.Utility.DomainModel.Restart;
using OBROVIK.Utility.DomainModel.TaskUi;
using OBROVIK.Utility.DomainModel.TaskManager.Enum;

namespace OBROVIK.Utility.FeatureSupport.PropertyAccessor.DeviceRestart
{
    /// <summary>
    /// Retrieve the schedule for a restart definition
    /// </summary>
    public sealed class RestartDefinitionsScheduleAccessor : IModelPropertyAccessor
    {
        /// <inheritdoc cref="IModelPropertyAccessor.ExpectedModelType"/>
        public Type ExpectedModelType => typeof(RestartDefinitions);

        /// <inheritdoc cref="IModelPropertyAccessor.ExtractedPropertyType"/>
        public Type ExtractedPropertyType => typeof(TaskTrigger);

        /// <inheritdoc cref="IModelPropertyAccessor.ExtractPropertyValue"/>
        public object ExtractPropertyValue(object theModelObject)
        {
            // The model is first cast to RestartDefinitions, then viewed as a
            // ScheduleTaskUiRequest to read Schedule; either cast throws InvalidCastException if
            // the instance is not of that type.
            return ((ScheduleTaskUiRequest)(RestartDefinitions)theModelObject).Schedule;
        }
    }
}
