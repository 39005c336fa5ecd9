/*
 * Alternative UI label that MapValue uses in place of its default when the spType byte equals
 * SpType.
 */
namespace OBROVIK.Utility.DomainModel.DeviceSettings.Models.Converting
{
    public class MapValueWhen
    {
        public MapValueWhen(byte spType, string uiValue)
        {
            this.SpType = spType;
            this.UIValue = uiValue;
        }

        public byte SpType { get; private set; }

        public string UIValue { get; private set; }
    }
}
