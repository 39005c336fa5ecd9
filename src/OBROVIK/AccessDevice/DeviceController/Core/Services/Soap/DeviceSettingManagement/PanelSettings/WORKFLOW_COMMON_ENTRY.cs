namespace OBROVIK.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.PanelSettings {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/panel_setting")]
    public partial class WORKFLOW_COMMON_ENTRY {
        
        private int idField;
        
        public int id {
            get {
                return this.idField;
            }
            set {
                this.idField = value;
            }
        }
        
        private string workflow_nameField;
        
        public string workflow_name {
            get {
                return this.workflow_nameField;
            }
            set {
                this.workflow_nameField = value;
            }
        }
        
        private WORKFLOW_DISPLAY_TYPE display_typeField;
        
        public WORKFLOW_DISPLAY_TYPE display_type {
            get {
                return this.display_typeField;
            }
            set {
                this.display_typeField = value;
            }
        }
    }
}
