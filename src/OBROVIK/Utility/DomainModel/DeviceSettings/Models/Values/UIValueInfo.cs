/*
 * A value offered to the UI, serialized as value and shownValue. The shown text falls back to the
 * value itself, so new UIValueInfo("a") shows "a".
 */
namespace OBROVIK.Utility.DomainModel.DeviceSettings.Models.Values
{
    [System.Diagnostics.DebuggerDisplay("{Value}")]
    [System.Runtime.Serialization.DataContract(Name = "uiValueInfo")]
    public class UIValueInfo
    {
        public UIValueInfo(string value, string shownValue = null)
        {
            Value = value;
            ShownValue = shownValue ?? value;
        }

        [System.Runtime.Serialization.DataMember(Name = "value")]
        public string Value { get; private set; }

        [System.Runtime.Serialization.DataMember(Name = "shownValue")]
        public string ShownValue { get; private set; }
    }
}
