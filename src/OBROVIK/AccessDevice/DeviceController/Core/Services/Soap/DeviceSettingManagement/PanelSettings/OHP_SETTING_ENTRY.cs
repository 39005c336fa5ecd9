namespace OBROVIK.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.PanelSettings
{
    using System.Xml.Serialization;

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/panel_setting")]
    public class OHP_SETTING_ENTRY
    {
        private OHP_SLIP_SHEET_TYPE typeField;

        private bool typeFieldSpecified;

        private FEEDER_TYPE feederField;

        private bool feederFieldSpecified;

        /// <remarks/>
        public OHP_SLIP_SHEET_TYPE type
        {
            get { return this.typeField; }
            set { this.typeField = value; }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool typeSpecified
        {
            get { return this.typeFieldSpecified; }
            set { this.typeFieldSpecified = value; }
        }

        /// <remarks/>
        public FEEDER_TYPE feeder
        {
            get { return this.feederField; }
            set { this.feederField = value; }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool feederSpecified
        {
            get { return this.feederFieldSpecified; }
            set { this.feederFieldSpecified = value; }
        }
    }
}
