namespace OBROVIK.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.PanelSettings {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/panel_setting")]
    public partial class PANEL_PROGRAM_INFORMATION_ENTRY {
        
        private PANEL_PROGRAM_IDENTIFICATION_ENTRY identification_informationField;
        
        public PANEL_PROGRAM_IDENTIFICATION_ENTRY identification_information {
            get {
                return this.identification_informationField;
            }
            set {
                this.identification_informationField = value;
            }
        }
    }
}
