/*
 * A UI property whose value is a nested set of settings. It takes only a type and order number
 * from its base, so Values stays null, and it serializes the nested model under the name
 * subSettings.
 */
using System.Runtime.Serialization;
using OBROVIK.Utility.DomainModel.DeviceSettings.Models.Values;

namespace OBROVIK.Utility.DomainModel.DeviceSettings.Models.Properties
{
    [DataContract(Name = "uiComplexPropertyInfo")]
    public class UiComplexPropertyInfo: UIPropertyInfo
    {
        public UiComplexPropertyInfo(string type, SupportedSettingsModel subproperties, int? uiOrderNumber) : base(type, uiOrderNumber)
        {
            Subproperties = subproperties;
        }
        /// <summary>
        /// Вложенные настройки для сложных типов
        /// </summary>
        [DataMember(Name = "subSettings")]
        public SupportedSettingsModel Subproperties { get; private set; }
    }
}
