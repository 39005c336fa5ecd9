using ON_OFF_TYPE = OBROVIK.AccessDevice.DeviceController.Core.Services.Soap.AuthenticationAuthorization.ON_OFF_TYPE;
namespace OBROVIK.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.PanelSettings
{
    using System.Xml.Serialization;

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/panel_setting")]
    public class ENCRYPTION_PDF_ENTRY
    {
        private ON_OFF_TYPE open_password_modeField;

        private bool open_password_modeFieldSpecified;

        private ON_OFF_TYPE print_password_modeField;

        private bool print_password_modeFieldSpecified;

        private ENCRYPTION_PDF_LEVEL_TYPE encryption_levelField;

        private bool encryption_levelFieldSpecified;

        private string document_passwordField;

        private string access_passwordField;

        private ENCRYPT_PDF_PRINTING_ALLOWED_TYPE print_permitField;

        private bool print_permitFieldSpecified;

        private ENCRYPT_PDF_CHANGES_ALLOWED_TYPE edit_permitField;

        private bool edit_permitFieldSpecified;

        private ON_OFF_TYPE copy_accessibilityField;

        private bool copy_accessibilityFieldSpecified;

        /// <remarks/>
        public ON_OFF_TYPE open_password_mode
        {
            get { return this.open_password_modeField; }
            set { this.open_password_modeField = value; }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool open_password_modeSpecified
        {
            get { return this.open_password_modeFieldSpecified; }
            set { this.open_password_modeFieldSpecified = value; }
        }

        /// <remarks/>
        public ON_OFF_TYPE print_password_mode
        {
            get { return this.print_password_modeField; }
            set { this.print_password_modeField = value; }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool print_password_modeSpecified
        {
            get { return this.print_password_modeFieldSpecified; }
            set { this.print_password_modeFieldSpecified = value; }
        }

        /// <remarks/>
        public ENCRYPTION_PDF_LEVEL_TYPE encryption_level
        {
            get { return this.encryption_levelField; }
            set { this.encryption_levelField = value; }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool encryption_levelSpecified
        {
            get { return this.encryption_levelFieldSpecified; }
            set { this.encryption_levelFieldSpecified = value; }
        }

        /// <remarks/>
        public string document_password
        {
            get { return this.document_passwordField; }
            set { this.document_passwordField = value; }
        }

        /// <remarks/>
        public string access_password
        {
            get { return this.access_passwordField; }
            set { this.access_passwordField = value; }
        }

        /// <remarks/>
        public ENCRYPT_PDF_PRINTING_ALLOWED_TYPE print_permit
        {
            get { return this.print_permitField; }
            set { this.print_permitField = value; }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool print_permitSpecified
        {
            get { return this.print_permitFieldSpecified; }
            set { this.print_permitFieldSpecified = value; }
        }

        /// <remarks/>
        public ENCRYPT_PDF_CHANGES_ALLOWED_TYPE edit_permit
        {
            get { return this.edit_permitField; }
            set { this.edit_permitField = value; }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool edit_permitSpecified
        {
            get { return this.edit_permitFieldSpecified; }
            set { this.edit_permitFieldSpecified = value; }
        }

        /// <remarks/>
        public ON_OFF_TYPE copy_accessibility
        {
            get { return this.copy_accessibilityField; }
            set { this.copy_accessibilityField = value; }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool copy_accessibilitySpecified
        {
            get { return this.copy_accessibilityFieldSpecified; }
            set { this.copy_accessibilityFieldSpecified = value; }
        }
    }
}
