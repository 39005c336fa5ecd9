namespace OBROVIK.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.DeviceSettings {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/device_setting")]
    public enum RESULT_CODE_TYPE {
        
        SUCCESS,
        
        INTERNAL_ERROR,
        
        NOT_SUPPORTED_ERROR,
        
        NOT_TARGET_ERROR,
        
        CAPABILISTY_ERROR,
        
        CPE_SUBDIVIDED_ERROR,
        
        INVALID_PARAMETERS_ERROR,
        
        INDIVIDUAL_ERRROR,
        
        DEVICE_IN_DEEP_SLEEP_ERROR,
    }
}
