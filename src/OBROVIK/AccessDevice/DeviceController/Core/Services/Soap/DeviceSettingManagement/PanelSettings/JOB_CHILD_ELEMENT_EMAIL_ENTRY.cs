namespace OBROVIK.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.PanelSettings
{
    using System.Diagnostics;
    using System.Xml.Serialization;

    /// <summary>
    /// 送信先情報_Eメール記述子型 ジョブ送信先情報のうち、Eメール情報を記述する要素であることを定義
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    #pragma warning disable 0168,0169,0219,0414
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    #pragma warning disable 0168,0169,0219,0414
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/setting/panel_setting")]
    public class JOB_CHILD_ELEMENT_EMAIL_ENTRY {
        
        private string addressField;
        
        /// <remarks/>
        public string address {
            get {
                return this.addressField;
            }
            set {
                this.addressField = value;
            }
        }
    }
}
