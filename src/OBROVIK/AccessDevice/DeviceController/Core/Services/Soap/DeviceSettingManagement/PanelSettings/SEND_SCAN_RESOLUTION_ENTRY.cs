namespace OBROVIK.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.PanelSettings
{
    using System.Diagnostics;
    using System.Xml.Serialization;

    /// <summary>
    /// 送信解像度記述子型 送信解像度情報を記述する要素であることを定義
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    #pragma warning disable 0168,0169,0219,0414
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    #pragma warning disable 0168,0169,0219,0414
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/setting/panel_setting")]
    public class SEND_SCAN_RESOLUTION_ENTRY {
        
        private IMAGE_RESOLUTION_TYPE fax_resolutionField;
        
        private bool fax_resolutionFieldSpecified;
        
        /// <remarks/>
        public IMAGE_RESOLUTION_TYPE fax_resolution {
            get {
                return this.fax_resolutionField;
            }
            set {
                this.fax_resolutionField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool fax_resolutionSpecified {
            get {
                return this.fax_resolutionFieldSpecified;
            }
            set {
                this.fax_resolutionFieldSpecified = value;
            }
        }
    }
}
