namespace OBROVIK.AccessDevice.DeviceController
{
    /// <summary>
    /// Property ids of the model settings the login controller asks for; the NIC version is the
    /// device value of DeviceValue.NicVersion.
    /// </summary>
    public static class DeviceControllerProperty
    {
        public const int XML_NIC_VERSION_PARAM = 5019;
        public const int XML_USERLIST_PARAM = 10970;
        public const int XML_HTTPURL_PARAM = 10971;
        public const int XML_KMWS_IS_SUPPORT_GET_USER_INFORMATION_PARAM = 10972;
    }
}
