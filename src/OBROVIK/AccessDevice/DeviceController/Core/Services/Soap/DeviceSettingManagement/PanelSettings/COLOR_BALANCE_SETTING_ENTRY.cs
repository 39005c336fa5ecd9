using ON_OFF_TYPE = OBROVIK.AccessDevice.DeviceController.Core.Services.Soap.AuthenticationAuthorization.ON_OFF_TYPE;
namespace OBROVIK.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.PanelSettings
{
    using System.Xml.Serialization;

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/panel_setting")]
    public class COLOR_BALANCE_SETTING_ENTRY
    {
        private ON_OFF_TYPE modeField;

        private bool modeFieldSpecified;

        private int cyanField;

        private bool cyanFieldSpecified;

        private int magentaField;

        private bool magentaFieldSpecified;

        private int yellowField;

        private bool yellowFieldSpecified;

        private int blackField;

        private bool blackFieldSpecified;

        /// <remarks/>
        public ON_OFF_TYPE mode
        {
            get { return this.modeField; }
            set { this.modeField = value; }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool modeSpecified
        {
            get { return this.modeFieldSpecified; }
            set { this.modeFieldSpecified = value; }
        }

        /// <remarks/>
        public int cyan
        {
            get { return this.cyanField; }
            set { this.cyanField = value; }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool cyanSpecified
        {
            get { return this.cyanFieldSpecified; }
            set { this.cyanFieldSpecified = value; }
        }

        /// <remarks/>
        public int magenta
        {
            get { return this.magentaField; }
            set { this.magentaField = value; }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool magentaSpecified
        {
            get { return this.magentaFieldSpecified; }
            set { this.magentaFieldSpecified = value; }
        }

        /// <remarks/>
        public int yellow
        {
            get { return this.yellowField; }
            set { this.yellowField = value; }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool yellowSpecified
        {
            get { return this.yellowFieldSpecified; }
            set { this.yellowFieldSpecified = value; }
        }

        /// <remarks/>
        public int black
        {
            get { return this.blackField; }
            set { this.blackField = value; }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool blackSpecified
        {
            get { return this.blackFieldSpecified; }
            set { this.blackFieldSpecified = value; }
        }
    }
}
