namespace OBROVIK.AccessDevice.DeviceController
{
    /// <summary>
    /// Property ids under the names the discovery engine reads them by: the DeviceValue ids of the
    /// same values (the local device agent engine reads 5003, 5004, 5014-5016, 5021 and 5041 by number).
    /// No file names ids for the OEM equipment name and the authentication information: 5044 and 5045 are
    /// free numbers that no model answers, so discovery leaves the OEM brand unset.
    /// </summary>
    public enum RemoteProcedureIds
    {
        PropMaPgsubunitStatus = 5001,
        PropClientModelName = 5003,
        PropAoSeriesName = 5004,
        PropClientSerialNumber = DeviceProperty.SERIAL_NUMBER,
        PropSystemVersion = 5014,
        PropEngineVersion = 5015,
        PropMacAddress = DeviceProperty.MFP_PRIMARY_MAC_ADDRESS,
        PropMaSystemeName = 5021,
        PropEquipmentId = 5040,
        PropMaManufacturerName = DeviceProperty.MFP_BRAND_NAME,
        PropOemEquipmentName = 5044,
        GetAuthenticationInfo = 5045,
        PropDocBoxExists = SettingProps.DOCUMENTBOXDEVICE
    }

    /// <summary>
    /// Error codes of RequestResult.getError() that discovery compares by name: a property the SOAP (KMWS)
    /// controller of a model has no method for answers OP_NOT_SUPPORTED.
    /// </summary>
    public static class CommunicationError
    {
        public static readonly int SoapUnsupportedMethod = Operator_Fields.OP_NOT_SUPPORTED;
    }
}
