/*
 * Holds a read-only flag and an integer logic type, both set only by the constructor.
 */
namespace OBROVIK.Utility.DomainModel.DeviceSettings.Models.Properties
{
    public class DeviceControllerPropertyInfo
    {
        public DeviceControllerPropertyInfo(bool readOnly, int logicType)
        {
            ReadOnly = readOnly;
            LogicType = logicType;
        }

        public bool ReadOnly { get; private set; }
        public int LogicType { get; private set; }
    }
}
