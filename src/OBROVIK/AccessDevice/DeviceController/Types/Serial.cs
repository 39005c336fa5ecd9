/*
 * Holds a serial type and a serial number as plain strings and lists both in savePropertiesNames
 * for the base type.
 */
namespace OBROVIK.AccessDevice.DeviceController.Types
{
    /// <summary>
    /// No Equals override is declared here, so comparison falls back to the one inherited through
    /// BaseDeviceControllerType.
    /// </summary>
    public class Serial : BaseDeviceControllerType
    {
        string serialType;
        string serialNumber;

        public string SerialType
        {
            get { return serialType; }
            set { serialType = value; }
        }

        public string SerialNumber
        {
            get { return serialNumber; }
            set { serialNumber = value; }
        }

        public Serial()
        {
        }

        public Serial(string serialType, string serialNumber)
        {
            SerialType = serialType;
            SerialNumber = serialNumber;
        }

        protected override void Init()
        {
            savePropertiesNames.Add("SerialType");
            savePropertiesNames.Add("SerialNumber");
        }
    }
}
