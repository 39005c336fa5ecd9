using System;

using OBROVIK.Utility.DomainModel.DeviceSettings.MessageBoard;
using OBROVIK.Utility.DomainModel.TaskManager.Enum;

namespace OBROVIK.Utility.FeatureSupport.PropertyAccessor.DeviceSettings
{
    /// <summary>
    /// Retrieve the schedule for a modify message board schedule task device settings request
    /// </summary>
    public class ScheduleTaskModifyMessageBoardScheduleAccessor : IModelPropertyAccessor
    {
        /// <inheritdoc cref="IModelPropertyAccessor.ExpectedModelType"/>
        public Type ExpectedModelType => typeof(ModifyMessageBoardRequest);

        /// <inheritdoc cref="IModelPropertyAccessor.ExtractedPropertyType"/>
        public Type ExtractedPropertyType => typeof(TaskTrigger);

        /// <inheritdoc cref="IModelPropertyAccessor.ExtractPropertyValue"/>
        public object ExtractPropertyValue(object theModelObject)
        {
            return ((ModifyMessageBoardRequest)theModelObject).Schedule;
        }
    }
}
