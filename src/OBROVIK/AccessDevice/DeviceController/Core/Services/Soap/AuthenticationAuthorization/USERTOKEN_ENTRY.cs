using System.CodeDom.Compiler;
using System.Diagnostics;
using System.Xml.Serialization;

namespace OBROVIK.AccessDevice.DeviceController.Core.Services.Soap.AuthenticationAuthorization
{
    /// <remarks/>
    [GeneratedCode("xsd", "4.0.30319.17929")]
    [DebuggerStepThrough]
    [XmlTypeAttribute(Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/security/authentication_authorization")]
    public partial class USERTOKEN_ENTRY
    {

        private string tokenField;

        private ENCODE_TYPE encodeField;

        /// <remarks/>
        public string token
        {
            get
            {
                return this.tokenField;
            }
            set
            {
                this.tokenField = value;
            }
        }

        /// <remarks/>
        public ENCODE_TYPE encode
        {
            get
            {
                return this.encodeField;
            }
            set
            {
                this.encodeField = value;
            }
        }
    }
}
