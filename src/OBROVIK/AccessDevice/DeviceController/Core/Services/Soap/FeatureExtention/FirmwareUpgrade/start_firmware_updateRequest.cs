namespace OBROVIK.AccessDevice.DeviceController.Core.Services.Soap.FeatureExtention.FirmwareUpgrade
{
    using System.Xml.Serialization;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.jalrovikmita.com/ws/km-wsdl/extension/firmware_update")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/extension/firmware_update", IsNullable=false)]
    public partial class start_firmware_updateRequest {
        
        private HOST_INFORMATION_ENTRY host_informationField;
        
        private int port_numberField;
        
        private string pathField;
        
        private string master_file_nameField;
        
        public HOST_INFORMATION_ENTRY host_information {
            get {
                return this.host_informationField;
            }
            set {
                this.host_informationField = value;
            }
        }
        
        public int port_number {
            get {
                return this.port_numberField;
            }
            set {
                this.port_numberField = value;
            }
        }
        
        public string path {
            get {
                return this.pathField;
            }
            set {
                this.pathField = value;
            }
        }
        
        public string master_file_name {
            get {
                return this.master_file_nameField;
            }
            set {
                this.master_file_nameField = value;
            }
        }
    }
}
