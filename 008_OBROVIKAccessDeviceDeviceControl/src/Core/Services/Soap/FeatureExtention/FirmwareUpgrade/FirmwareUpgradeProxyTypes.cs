#pragma warning disable 1591

namespace OBROVIK.AccessDevice.DeviceController.Core.Services.Soap.FeatureExtention.FirmwareUpgrade {
    using System.CodeDom.Compiler;
    using System.Xml.Serialization;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/extension/firmware_update")]
    public partial class DOWNLOAD_STATUS_INFORMATION_EVENT_ENTRY {
    }
    

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/extension/firmware_update")]
    public class IPV6_ADDRESS_TYPE {

        private string valueField;

        [System.Xml.Serialization.XmlTextAttribute()]
        public string Value {
            get {
                return this.valueField;
            }
            set {
                this.valueField = value;
            }
        }
    }
    
    [GeneratedCodeAttribute("wsdl", "4.0.30319.18020")]
    [XmlTypeAttribute(Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/extension/firmware_update")]
    public enum RESULT_CODE_TYPE
    {
      SUCCESS,
      INTERNAL_ERROR,
      NOT_SUPPORTED_ERROR,
      DEEP_SLEEP_NOW_ERROR,
      OVERLAPPED_REGISTRATION_ERROR,
      NON_REGISTRATION_ERROR,
      INVALID_DATA_TYPE_ERROR,
      INDIVIDUAL_ERROR,
      CAPABILITY_ERROR,
      HTTP_INVALID_PARAM_ERROR,
      HTTP_OUT_OF_RESOURCE_ERROR,
      HTTP_COMMUNICATION_ERROR,
      HTTP_PROCESSING_ERROR,
      HTTP_XMPP_LOGIN_ERROR,
      HTTP_INTERNAL_ERROR,
      HTTP_AUTHENTICATION_ERROR,
      HTTP_REQUEST_ERROR,
      HTTP_SERVER_ERROR,
      HTTP_RESET_ERROR,
      HTTP_ABORTED_ERROR,
      HTTP_OTHER_ERROR,
      XMPP_INVALID_PARAM_ERROR,
      XMPP_OUT_OF_RESOURCE_ERROR,
      XMPP_COMMUNICATION_ERROR,
      XMPP_LOGIN_ERROR,
      XMPP_INTERNAL_ERROR,
      XMPP_OTHER_ERROR,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/extension/firmware_update")]
    public enum STATUS_TYPE {
        
        COMPLETE,
    }
}
