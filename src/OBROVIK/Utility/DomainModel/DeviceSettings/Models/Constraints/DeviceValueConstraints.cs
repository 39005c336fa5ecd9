using OBROVIK.Utility.DomainModel.DeviceSettings.Converting;

namespace OBROVIK.Utility.DomainModel.DeviceSettings.Models.Constraints
{
    /// <summary>
    /// Holds the visible and selected conditions of one possible property value. Both are raw
    /// condition objects, either null, a primitive or a nested object array.
    /// </summary>
    public class DeviceValueConstraints : Abstract.IMergeDeviceSettings<DeviceValueConstraints>
    {
        public DeviceValueConstraints(object visible, object selected)
        {
            Visible = visible;
            Selected = selected;
        }

        /// <summary>
        /// отображается ли значение в списке.
        /// </summary>
        public object Visible { get; private set; }

        /// <summary>
        /// выбранное для value значение
        /// </summary>
        public object Selected { get; private set; }

        /// <summary>
        /// объединяет два валюе.
        /// </summary>
        public DeviceValueConstraints Merge(DeviceValueConstraints mergeElement)
        {
            // собираем новый visible
            object newVisible = DeviceSettings.MergeConverters.MergeEntities.MergeConditionConstraints(Visible, mergeElement.Visible);

            // собираем новый selected
            object newSelected = DeviceSettings.MergeConverters.MergeEntities.MergeConditionConstraints(Selected, mergeElement.Selected);

            // Merge returns a new instance and leaves both inputs unchanged.
            return new DeviceValueConstraints(newVisible, newSelected);
        }
    }
}
