using ON_OFF_TYPE = OBROVIK.AccessDevice.DeviceController.Core.Services.Soap.AuthenticationAuthorization.ON_OFF_TYPE;
namespace OBROVIK.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.PanelSettings
{
    using System.Xml.Serialization;

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/panel_setting")]
    public class REPEAT_COPY_SETTING_ENTRY
    {
        private ON_OFF_TYPE reserveField;

        private bool reserveFieldSpecified;

        private string passwordField;

        /// <remarks/>
        public ON_OFF_TYPE reserve
        {
            get { return this.reserveField; }
            set { this.reserveField = value; }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool reserveSpecified
        {
            get { return this.reserveFieldSpecified; }
            set { this.reserveFieldSpecified = value; }
        }

        /// <remarks/>
        public string password
        {
            get { return this.passwordField; }
            set { this.passwordField = value; }
        }
    }
}
