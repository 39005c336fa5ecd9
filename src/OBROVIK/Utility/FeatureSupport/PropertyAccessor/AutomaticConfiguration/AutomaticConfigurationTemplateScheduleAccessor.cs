/*
 * Gives feature checks the trigger that schedules an automatic configuration template, reached
 * through the template's task definition.
 */
using System;

using OBROVIK.Utility.DomainModel.AutomaticConfiguration;
using OBROVIK.Utility.DomainModel.TaskManager.Enum;

namespace OBROVIK.Utility.FeatureSupport.PropertyAccessor.AutomaticConfiguration
{
    /// <summary>
    /// Retrieve the schedule for a AutomaticConfigurationTemplate
    /// </summary>
    public class AutomaticConfigurationTemplateScheduleAccessor : IModelPropertyAccessor
    {
        /// <inheritdoc cref="IModelPropertyAccessor.ExpectedModelType"/>
        public Type ExpectedModelType => typeof(AutomaticConfigurationTemplate);

        /// <inheritdoc cref="IModelPropertyAccessor.ExtractedPropertyType"/>
        public Type ExtractedPropertyType => typeof(TaskTrigger);

        /// <inheritdoc cref="IModelPropertyAccessor.ExtractPropertyValue"/>
        public object ExtractPropertyValue(object theModelObject)
        {
            // Casting throws if the model is not an AutomaticConfigurationTemplate, and the walk
            // through TaskDefinitionInfo and TaskDefinition needs both to be non-null; a missing
            // Schedule comes back as null.
            var schedule = ((AutomaticConfigurationTemplate) theModelObject).TaskDefinitionInfo.TaskDefinition.Schedule;
            return schedule;
        }
    }
}
