using System.CodeDom.Compiler;
using System.Xml.Serialization;

namespace OBROVIK.AccessDevice.DeviceController.Core.Services.Soap.DeviceInformationManagement.DeviceMaintance
{
  [GeneratedCodeAttribute("wsdl", "4.0.30319.18020")]
  [XmlTypeAttribute(Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/information/maintenance")]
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
    ALL_GET_COMPLETE,
    PREPARING_NOW,
    ACCESS_ERROR,
    NOT_INSTALLED_ERROR,
    INVALID_VALUE_ERROR,
  }
  [GeneratedCodeAttribute("wsdl", "4.0.30319.18020")]
  [XmlTypeAttribute(Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/information/maintenance")]
  public enum ON_OFF_TYPE
  {
    OFF,
    ON,
  }
  [GeneratedCodeAttribute("wsdl", "4.0.30319.18020")]
  [XmlTypeAttribute(Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/information/maintenance")]
  public enum DEVICE_REGISTRATION_STATUS_TYPE
  {
    NON_REGISTRATION,
    REGISTERING_NOW,
    REGISTRATION_COMPLETED,
    UNREGISTERING_NOW,
  }
  [GeneratedCodeAttribute("wsdl", "4.0.30319.18020")]
  [XmlTypeAttribute(Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/information/maintenance")]
  public enum MAIL_SENDING_INTERVAL_TYPE
  {
    NONE,
    MONTH,
    WEEK,
    DAY,
    TIME,
  }
  [GeneratedCodeAttribute("wsdl", "4.0.30319.18020")]
  [XmlTypeAttribute(Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/information/maintenance")]
  public enum ATTACHMENT_REPORT_FILE_FORMAT_TYPE
  {
    TEXT,
    HTML,
  }
  [GeneratedCodeAttribute("wsdl", "4.0.30319.18020")]
  [XmlTypeAttribute(Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/information/maintenance")]
  public enum REPORT_MAIL_SETTING_ENTRY_TYPE
  {
    ALL,
    MAIL,
    SMTP,
    POP3_USER,
  }
  [GeneratedCodeAttribute("wsdl", "4.0.30319.18020")]
  [XmlTypeAttribute(Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/information/maintenance")]
  public enum HTTP_ERROR_CODE_TYPE
  {
    HTTP_ERROR_CODE_NOT_SPECIFIED,
    HTTP_ERROR_CODE_FAILED,
    HTTP_ERROR_CODE_USER_LOCKED,
    HTTP_ERROR_CODE_NEW_PASSWORD_REQUIRED,
    HTTP_ERROR_CODE_BAD_PASSWORD,
    HTTP_ERROR_CODE_BAD_REFRESH_TOKEN,
    HTTP_ERROR_CODE_BAD_CODE,
    HTTP_ERROR_CODE_BAD_NEW_PASSWORD,
    HTTP_ERROR_CODE_BAD_CLIENT,
  }
}
