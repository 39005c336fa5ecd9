using ON_OFF_TYPE = OBROVIK.AccessDevice.DeviceController.Core.Services.Soap.AuthenticationAuthorization.ON_OFF_TYPE;
namespace OBROVIK.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.PanelSettings
{
    using System.Diagnostics;
    using System.Xml.Serialization;

    /// <summary>
    /// ユーザー受信設定記述子型 ユーザー受信設定を記述する要素であることを定義
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    #pragma warning disable 0168,0169,0219,0414
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    #pragma warning disable 0168,0169,0219,0414
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/setting/panel_setting")]
    public class RECEPTION_SETTING_ENTRY {
        
        private ON_OFF_TYPE fax_polling_receptionField;
        
        private bool fax_polling_receptionFieldSpecified;
        
        /// <remarks/>
        public ON_OFF_TYPE fax_polling_reception {
            get {
                return this.fax_polling_receptionField;
            }
            set {
                this.fax_polling_receptionField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool fax_polling_receptionSpecified {
            get {
                return this.fax_polling_receptionFieldSpecified;
            }
            set {
                this.fax_polling_receptionFieldSpecified = value;
            }
        }
    }
}
