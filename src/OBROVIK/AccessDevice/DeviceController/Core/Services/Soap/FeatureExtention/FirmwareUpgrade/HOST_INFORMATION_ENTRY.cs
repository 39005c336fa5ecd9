namespace OBROVIK.AccessDevice.DeviceController.Core.Services.Soap.FeatureExtention.FirmwareUpgrade
{
    using System.Xml.Serialization;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/extension/firmware_update")]
    public partial class HOST_INFORMATION_ENTRY {
        
        private string host_nameField;
        
        private IPV4_ADDRESS_TYPE ipv4_addressField;

        private IPV6_ADDRESS_TYPE ipv6_addressField;

        public string host_name {
            get {
                return this.host_nameField;
            }
            set {
                this.host_nameField = value;
            }
        }
        
        public IPV4_ADDRESS_TYPE ipv4_address {
            get {
                return this.ipv4_addressField;
            }
            set {
                this.ipv4_addressField = value;
            }
        }
        
        public IPV6_ADDRESS_TYPE ipv6_address {
            get {
                return this.ipv6_addressField;
            }
            set {
                this.ipv6_addressField = value;
            }
        }
    }
}
