namespace OBROVIK.AccessDevice.DeviceController.Core.Services.Soap.FeatureExtention.HyPasApplicationManagement {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/extension/hypas_application_management")]
    public partial class HYPAS_APPLICATION_ENTRY {
        
        private string application_numberField;
        
        public string application_number {
            get {
                return this.application_numberField;
            }
            set {
                this.application_numberField = value;
            }
        }
        
        private string application_nameField;
        
        public string application_name {
            get {
                return this.application_nameField;
            }
            set {
                this.application_nameField = value;
            }
        }
    }
}
