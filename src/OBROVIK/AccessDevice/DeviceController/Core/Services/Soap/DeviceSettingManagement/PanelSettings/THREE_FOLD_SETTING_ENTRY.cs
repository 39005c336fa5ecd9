namespace OBROVIK.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.PanelSettings
{
    using System.CodeDom.Compiler;
    using System.Diagnostics;
    using System.Xml.Serialization;

    /// <summary>
    /// 三つ折り記述子型 三つ折り設定情報を記述する要素であることを定義
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/setting/panel_setting")]
    public class THREE_FOLD_SETTING_ENTRY {

        private THREE_FOLD_FACE_TYPE faceField;

        private bool faceFieldSpecified;

        private THREE_FOLD_MODE_TYPE modeField;

        private bool modeFieldSpecified;

        ///<remarks />
        public THREE_FOLD_FACE_TYPE face
        {
            get
            {
                return this.faceField;
            }
            set
            {
                this.faceField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool faceSpecified {
            get {
                return this.faceFieldSpecified;
            }
            set {
                this.faceFieldSpecified = value;
            }
        }

        ///<remarks />
        public THREE_FOLD_MODE_TYPE mode
        {
            get
            {
                return this.modeField;
            }
            set
            {
                this.modeField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool modeSpecified {
            get {
                return this.modeFieldSpecified;
            }
            set {
                this.modeFieldSpecified = value;
            }
        }
    }
}
