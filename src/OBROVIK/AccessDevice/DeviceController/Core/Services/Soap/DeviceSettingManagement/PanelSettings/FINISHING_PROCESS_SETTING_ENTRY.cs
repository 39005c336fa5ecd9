using ON_OFF_TYPE = OBROVIK.AccessDevice.DeviceController.Core.Services.Soap.AuthenticationAuthorization.ON_OFF_TYPE;
namespace OBROVIK.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.PanelSettings
{
    using System.Diagnostics;
    using System.Xml.Serialization;

    /// <summary>
    /// 完成処理記述子型 完成処理設定情報を記述する要素であることを定義
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    #pragma warning disable 0168,0169,0219,0414
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    #pragma warning disable 0168,0169,0219,0414
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/setting/panel_setting")]
    public class FINISHING_PROCESS_SETTING_ENTRY {
        
        private ON_OFF_TYPE collateField;
        
        private bool collateFieldSpecified;
        
        private OFFSET_TYPE offsetField;
        
        private bool offsetFieldSpecified;
        
        private STAPLE_POSITION_TYPE stapleField;
        
        private bool stapleFieldSpecified;
        
        private PUNCH_MODE_TYPE punchField;
        
        private bool punchFieldSpecified;
        
        private PUNCH_POSITION_TYPE punch_positionField;
        
        private bool punch_positionFieldSpecified;
        
        private FOLD_TYPE foldField;
        
        private bool foldFieldSpecified;
        
        private THREE_FOLD_SETTING_ENTRY three_fold_settingField;
        
        /// <remarks/>
        public ON_OFF_TYPE collate {
            get {
                return this.collateField;
            }
            set {
                this.collateField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool collateSpecified {
            get {
                return this.collateFieldSpecified;
            }
            set {
                this.collateFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public OFFSET_TYPE offset {
            get {
                return this.offsetField;
            }
            set {
                this.offsetField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool offsetSpecified {
            get {
                return this.offsetFieldSpecified;
            }
            set {
                this.offsetFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public STAPLE_POSITION_TYPE staple {
            get {
                return this.stapleField;
            }
            set {
                this.stapleField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool stapleSpecified {
            get {
                return this.stapleFieldSpecified;
            }
            set {
                this.stapleFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public PUNCH_MODE_TYPE punch {
            get {
                return this.punchField;
            }
            set {
                this.punchField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool punchSpecified {
            get {
                return this.punchFieldSpecified;
            }
            set {
                this.punchFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public PUNCH_POSITION_TYPE punch_position {
            get {
                return this.punch_positionField;
            }
            set {
                this.punch_positionField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool punch_positionSpecified {
            get {
                return this.punch_positionFieldSpecified;
            }
            set {
                this.punch_positionFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public FOLD_TYPE fold {
            get {
                return this.foldField;
            }
            set {
                this.foldField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool foldSpecified {
            get {
                return this.foldFieldSpecified;
            }
            set {
                this.foldFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public THREE_FOLD_SETTING_ENTRY three_fold_setting {
            get {
                return this.three_fold_settingField;
            }
            set {
                this.three_fold_settingField = value;
            }
        }
    }
}
