namespace OBROVIK.AccessDevice.DeviceController.Utility
{
    /// <summary>
    /// Property ids whose value, taken from the model tables, is the k.mwsdl version a model needs
    /// for one SOAP feature (SoapParams.FeatureList).
    /// </summary>
    public static class FunctionCode
    {
        public const int NETWORK_SETTINGS = 10980;
        public const int USER_LIST = 10981;
        public const int ADDRESS_BOOK = 10982;
        public const int COUNTERS = 10983;
        public const int JOB_LOGS = 10984;
        public const int JOB_STATUS = 10985;
        public const int ACCOUNT = 10986;
        public const int RESTART_DEVICE = 10987;
    }
}
