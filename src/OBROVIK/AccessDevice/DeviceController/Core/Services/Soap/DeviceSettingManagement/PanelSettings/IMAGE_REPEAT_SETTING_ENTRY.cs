using ON_OFF_TYPE = OBROVIK.AccessDevice.DeviceController.Core.Services.Soap.AuthenticationAuthorization.ON_OFF_TYPE;
namespace OBROVIK.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.PanelSettings
{
    using System.Xml.Serialization;

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/panel_setting")]
    public class IMAGE_REPEAT_SETTING_ENTRY
    {
        private IMAGE_REPEAT_MODE_TYPE modeField;

        private bool modeFieldSpecified;

        private int zoomField;

        private bool zoomFieldSpecified;

        private ON_OFF_TYPE original_rangeField;

        private bool original_rangeFieldSpecified;

        private int original_range_y1Field;

        private bool original_range_y1FieldSpecified;

        private int original_range_x1Field;

        private bool original_range_x1FieldSpecified;

        private int original_range_x2Field;

        private bool original_range_x2FieldSpecified;

        private int original_range_y2Field;

        private bool original_range_y2FieldSpecified;

        /// <remarks/>
        public IMAGE_REPEAT_MODE_TYPE mode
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
        public int zoom
        {
            get { return this.zoomField; }
            set { this.zoomField = value; }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool zoomSpecified
        {
            get { return this.zoomFieldSpecified; }
            set { this.zoomFieldSpecified = value; }
        }

        /// <remarks/>
        public ON_OFF_TYPE original_range
        {
            get { return this.original_rangeField; }
            set { this.original_rangeField = value; }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool original_rangeSpecified
        {
            get { return this.original_rangeFieldSpecified; }
            set { this.original_rangeFieldSpecified = value; }
        }

        /// <remarks/>
        public int original_range_y1
        {
            get { return this.original_range_y1Field; }
            set { this.original_range_y1Field = value; }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool original_range_y1Specified
        {
            get { return this.original_range_y1FieldSpecified; }
            set { this.original_range_y1FieldSpecified = value; }
        }

        /// <remarks/>
        public int original_range_x1
        {
            get { return this.original_range_x1Field; }
            set { this.original_range_x1Field = value; }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool original_range_x1Specified
        {
            get { return this.original_range_x1FieldSpecified; }
            set { this.original_range_x1FieldSpecified = value; }
        }

        /// <remarks/>
        public int original_range_x2
        {
            get { return this.original_range_x2Field; }
            set { this.original_range_x2Field = value; }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool original_range_x2Specified
        {
            get { return this.original_range_x2FieldSpecified; }
            set { this.original_range_x2FieldSpecified = value; }
        }

        /// <remarks/>
        public int original_range_y2
        {
            get { return this.original_range_y2Field; }
            set { this.original_range_y2Field = value; }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool original_range_y2Specified
        {
            get { return this.original_range_y2FieldSpecified; }
            set { this.original_range_y2FieldSpecified = value; }
        }
    }
}
