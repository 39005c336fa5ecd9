namespace OBROVIK.AccessDevice.DeviceController.SupportedParametersValidators
{
    /// <summary>
    /// Checks a property value against the parameters the device reports as supported.
    /// </summary>
    internal interface ISupportedParameteValidator
    {
        IDeviceController DeviceController { get; set; }

        void Initialize(KmwsDeviceController.KmwsProperty kmwsProperty, SnmpDeviceController snmpDeviceController, KmwsDeviceController wsdlController);

        bool IsValid(object value);
    }
}
