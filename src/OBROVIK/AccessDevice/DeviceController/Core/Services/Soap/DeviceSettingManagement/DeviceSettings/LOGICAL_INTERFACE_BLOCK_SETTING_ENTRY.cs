using ON_OFF_TYPE = OBROVIK.AccessDevice.DeviceController.Core.Services.Soap.AuthenticationAuthorization.ON_OFF_TYPE;
namespace OBROVIK.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.DeviceSettings {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/device_setting")]
    public class LOGICAL_INTERFACE_BLOCK_SETTING_ENTRY {
        
        private ON_OFF_TYPE usb_storageField;
        
        private bool usb_storageFieldSpecified;
        
        public ON_OFF_TYPE usb_storage {
            get {
                return this.usb_storageField;
            }
            set {
                this.usb_storageField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool usb_storageSpecified {
            get {
                return this.usb_storageFieldSpecified;
            }
            set {
                this.usb_storageFieldSpecified = value;
            }
        }
    }
}
