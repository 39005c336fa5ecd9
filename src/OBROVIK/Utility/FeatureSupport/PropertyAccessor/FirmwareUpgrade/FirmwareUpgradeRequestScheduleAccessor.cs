/*
 * Exposes the Schedule of a FirmwareUpgradeRequest through the untyped IModelPropertyAccessor
 * contract, declaring the request type it accepts and TaskTrigger as the type of the value it
 * returns.
 */
using System;

using OBROVIK.Utility.DomainModel.FirmwareUpgrade;
using OBROVIK.Utility.DomainModel.TaskManager.Enum;

namespace OBROVIK.Utility.FeatureSupport.PropertyAccessor.FirmwareUpgrade
{
    /// <summary>
    /// Retrieve the schedule for a firmware upgrade request
    /// </summary>
    public class FirmwareUpgradeRequestScheduleAccessor : IModelPropertyAccessor
    {
        /// <inheritdoc cref="IModelPropertyAccessor.ExpectedModelType"/>
        public Type ExpectedModelType => typeof(FirmwareUpgradeRequest);

        /// <inheritdoc cref="IModelPropertyAccessor.ExtractedPropertyType"/>
        public Type ExtractedPropertyType => typeof(TaskTrigger);

        /// <inheritdoc cref="IModelPropertyAccessor.ExtractPropertyValue"/>
        public object ExtractPropertyValue(object theModelObject)
        {
            // Callers must pass a FirmwareUpgradeRequest, because any other type throws
            // InvalidCastException and a null model throws NullReferenceException.
            return ((FirmwareUpgradeRequest)theModelObject).Schedule;
        }
    }
}
