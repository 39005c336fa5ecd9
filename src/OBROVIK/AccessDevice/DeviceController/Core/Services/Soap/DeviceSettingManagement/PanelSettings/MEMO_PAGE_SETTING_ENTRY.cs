namespace OBROVIK.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.PanelSettings
{
    using System.Xml.Serialization;

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/panel_setting")]
    public class MEMO_PAGE_SETTING_ENTRY
    {
        private COMBINE_MODE_TYPE modeField;

        private bool modeFieldSpecified;

        private MEMO_PAGE_LAYOUT_POSITION_2IN1_TYPE layout_position_2in1Field;

        private bool layout_position_2in1FieldSpecified;

        private MEMO_PAGE_LAYOUT_POSITION_4IN1_TYPE layout_position_4in1Field;

        private bool layout_position_4in1FieldSpecified;

        private COMBINE_BORDER_LINE_TYPE border_lineField;

        private bool border_lineFieldSpecified;

        /// <remarks/>
        public COMBINE_MODE_TYPE mode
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
        public MEMO_PAGE_LAYOUT_POSITION_2IN1_TYPE layout_position_2in1
        {
            get { return this.layout_position_2in1Field; }
            set { this.layout_position_2in1Field = value; }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool layout_position_2in1Specified
        {
            get { return this.layout_position_2in1FieldSpecified; }
            set { this.layout_position_2in1FieldSpecified = value; }
        }

        /// <remarks/>
        public MEMO_PAGE_LAYOUT_POSITION_4IN1_TYPE layout_position_4in1
        {
            get { return this.layout_position_4in1Field; }
            set { this.layout_position_4in1Field = value; }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool layout_position_4in1Specified
        {
            get { return this.layout_position_4in1FieldSpecified; }
            set { this.layout_position_4in1FieldSpecified = value; }
        }

        /// <remarks/>
        public COMBINE_BORDER_LINE_TYPE border_line
        {
            get { return this.border_lineField; }
            set { this.border_lineField = value; }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool border_lineSpecified
        {
            get { return this.border_lineFieldSpecified; }
            set { this.border_lineFieldSpecified = value; }
        }
    }
}
