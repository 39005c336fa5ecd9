using System.CodeDom.Compiler;
using System.Xml.Serialization;
using OBROVIK.AccessDevice.DeviceController.Core.Services.Soap.AuthenticationAuthorization;

namespace OBROVIK.AccessDevice.DeviceController.Core.Services.Soap.DeviceInformationManagement.DeviceControl
{
  public interface IDeviceControlService
  {
    USERTOKEN_ENTRY UserToken { get; set; }
    int Timeout { get; set; }
    string Url { get; set; }
    get_service_informationResponse get_service_information(get_service_informationRequest get_service_informationRequest);
    restart_deviceResponse restart_device(restart_deviceRequest restart_deviceRequest);
    restart_networkResponse restart_network(restart_networkRequest restart_networkRequest);
    reset_factory_defaultResponse reset_factory_default(reset_factory_defaultRequest reset_factory_defaultRequest);
    get_option_kit_informationResponse get_option_kit_information(get_option_kit_informationRequest get_option_kit_informationRequest);
    activate_option_kitResponse activate_option_kit(activate_option_kitRequest activate_option_kitRequest);
    register_to_google_cloud_printResponse register_to_google_cloud_print(register_to_google_cloud_printRequest register_to_google_cloud_printRequest);
    unregister_from_google_cloud_printResponse unregister_from_google_cloud_print(unregister_from_google_cloud_printRequest unregister_from_google_cloud_printRequest);
    check_google_cloud_print_registration_statusResponse check_google_cloud_print_registration_status(check_google_cloud_print_registration_statusRequest check_google_cloud_print_registration_statusRequest);
  }
  [GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
  [XmlTypeAttribute(Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/information/device_control")]
  public enum RESULT_CODE_TYPE
  {
    SUCCESS,
    ACCESS_ERROR,
    ALREADY_ACTIVATED_ERROR,
    TRIAL_MODE_NOT_SUPPORTED_ERROR,
    NOT_ACTIVATED_ERROR,
    NOT_SUPPORTED_ERROR,
    INTERNAL_ERROR,
    DEEP_SLEEP_NOW_ERROR,
    NOT_INSTALLED_ERROR,
    INVALID_VALUE_ERROR,
    OVERLAPPED_REGISTRATION_ERROR,
    NON_REGISTRATION_ERROR,
  }
  [GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
  [XmlTypeAttribute(Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/information/device_control")]
  public enum OPTION_KIT_TYPE
  {
    SECURITY_KIT,
    DOCUMENT_GUARD_KIT,
    IFAX_KIT,
    IC_CARD_AUTHENTICATION_KIT,
    THINPRINT_KIT,
    PRINTER_EMULATION_KIT,
    SECURITY_KIT_F,
    SEARCHABLE_PDF_KIT,
  }
  [GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
  [XmlTypeAttribute(Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/information/device_control")]
  public enum OPTION_KIT_STATUS_TYPE
  {
    NOT_INSTALLED,
    INSTALLED,
  }
}
