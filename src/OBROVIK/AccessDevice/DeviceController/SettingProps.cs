using OBROVIK.AccessDevice.DeviceController.Utility;

namespace OBROVIK.AccessDevice.DeviceController
{
    /// <summary>
    /// Property ids of the device setting service that the device filters address by name.
    /// Address book and document box are the flags the capability extractor reads, the HyPAS status
    /// is the application count the HyPAS controller reads. No file names ids for the other five:
    /// 2104601-2104605 are free numbers, and a model whose tables do not list them reports the
    /// feature as unsupported.
    /// </summary>
    public static class SettingProps
    {
        public const int ADDRESSBOOK = 2104323;
        public const int DOCUMENTBOXDEVICE = 2104324;
        public const int HYPASDEVICESTATUS = 2104378;
        public const int OPFUNCSTATE = 2104601;
        public const int PANELNOTEVALUES = 2104602;
        public const int SIMPLELOGINKEYSTATE = 2104603;
        public const int USERPASSWORDPOLICYSTATE = 2104604;
        public const int USERACCOUNTLOCKOUTSTATE = 2104605;
    }

    /// <summary>
    /// Property ids of the admin service class: the k.mwsdl version the restart needs.
    /// </summary>
    public static class AdminProps
    {
        public const int KXWSDEVICEID = FunctionCode.RESTART_DEVICE;
    }

    /// <summary>
    /// Property ids common to every service class: the device's WSDL state ("On"/"Off").
    /// </summary>
    public static class CommonProps
    {
        public const int KMWSDLSTATE = DeviceProperty.JALROVIK_BRAVALIA_DEVICE_STATUS;
    }
}
