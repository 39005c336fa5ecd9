/*
 * A UI value that also carries visibility and selection, serialized as visible and selected; both
 * stay null when no constraint applies to the value.
 */
namespace OBROVIK.Utility.DomainModel.DeviceSettings.Models.Values
{
    public class UIValueConstraintInfo : UIValueInfo
    {
        public UIValueConstraintInfo(string value,
                                     object visible = null,
                                     object selected = null,
                                     string shownValue = null) : base(value, shownValue)
        {
            Visible = visible;
            Selected = selected;
        }

        [System.Runtime.Serialization.DataMember(Name = "visible")]
        public object Visible { get; private set; }

        [System.Runtime.Serialization.DataMember(Name = "selected")]
        public object Selected { get; private set; }
    }
}
