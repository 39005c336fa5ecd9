using System.CodeDom.Compiler;
using System.Diagnostics;
using System.Xml.Serialization;

namespace OBROVIK.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.AuthenticationAuthorizationManagement
{
    [GeneratedCodeAttribute("xsd", "4.0.30319.1")]
    [DebuggerStepThroughAttribute()]
    [XmlTypeAttribute(Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/setting/authentication_authorization_setting")]
    public class NETWORK_USER_SIMPLE_LOGIN_SETTING_ENTRY {

        private string login_idField;

        private string passwordField;

        private string domain_nameField;

        public string login_id {
            get {
                return this.login_idField;
            }
            set {
                this.login_idField = value;
            }
        }

        public string password {
            get {
                return this.passwordField;
            }
            set {
                this.passwordField = value;
            }
        }

        public string domain_name {
            get {
                return this.domain_nameField;
            }
            set {
                this.domain_nameField = value;
            }
        }
    }
}
