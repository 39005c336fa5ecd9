using System.CodeDom.Compiler;
using System.Xml.Serialization;
using OBROVIK.AccessDevice.DeviceController.Core.Services.Soap.AuthenticationAuthorization;

namespace OBROVIK.AccessDevice.DeviceController.Core.Services.Soap.DeviceInformationManagement.DeviceInformation
{
  public interface IDeviceInformationService
  {
    USERTOKEN_ENTRY UserToken { get; set; }
    int Timeout { get; set; }
    string Url { get; set; }
    get_service_informationResponse get_service_information(get_service_informationRequest get_service_informationRequest);
    get_device_identification_informationResponse get_device_identification_information(get_device_identification_informationRequest get_device_identification_informationRequest);
    get_device_constitution_informationResponse get_device_constitution_information(get_device_constitution_informationRequest get_device_constitution_informationRequest);
    get_device_functionality_informationResponse get_device_functionality_information(get_device_functionality_informationRequest get_device_functionality_informationRequest);
  }
  [GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
  [XmlTypeAttribute(Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/information/device_information")]
  public enum VERSION_INFORMATION_TYPE
  {
    MAIN,
    ENGINE,
    PANEL,
    SCANNER,
    HIGH_VOLT_CPU,
    MOTER_CPU,
    SLEEP_CPU,
    FINISHER_1000,
    FINISHER_3000_MAIN,
    FINISHER_3000_INNER_TRAY,
    FINISHER_3000_BOOKLET,
    MAIL_BOX,
    FEEDER_500_X_2,
    FEEDER_3000,
    DOCUMENT_PROCESSOR_SIMPLE,
    DOCUMENT_PROCESSOR_DUPLEX,
    FAX_FIRMWARE_PORT_1,
    FAX_FIRMWARE_PORT_2,
    OPTION_LANGUAGE,
    DICTIONARY_DATA,
    BROWSER_DATA,
    COLOR_TABLE_1,
    COLOR_TABLE_2,
    ENGINE_IO,
    ENGINE_LSU,
    ENGINE_FUSER,
    BRIDGE_UNIT,
    HANGER_FINISHER,
    COPY_COLOR_TABLE_1,
    COPY_COLOR_TABLE_2,
    FEEDER_500_X_2_OUT_SIDE,
    FEEDER_3000_OUT_SIDE,
    FEEDER_A3_SIDE_MULTI_TRAY,
    FINISHER_4000_MAIN,
    FINISHER_4000_BOOKLET,
    FINISHER_4000_PUNCH_UNIT,
    FEEDER_A4_SIDE_DECK,
    PDF_RESOURCE,
    A4_OPTION_CASSETTE_2,
    A4_OPTION_CASSETTE_3,
    A4_OPTION_CASSETTE_4,
    A4_OPTION_CASSETTE_5,
    A4_OPTION_CASSETTE_6,
    A4_BULK_FEEDER,
    VIDEO_CPU,
    MAIN_PANEL,
    OCR_DICTIONARY_DATA,
    INNER_FINISHER,
    ECM,
    OPTION_LANGUAGE_2,
    OPTION_LANGUAGE_3,
    OPTION_LANGUAGE_4,
    OPTION_LANGUAGE_5,
    INNER_FINISHER_PUNCH_UNIT,
    PRODUCT_LINE_PLATFORM,
    EXTENSION_SERVICE_PLATFORM,
    COMMON_BASIC_APPLICATION,
    SYSTEM_SETTING_APPLICATION,
    MAINTENANCE_APPLICATION,
    COPY_APPLICATION,
    PRINT_APPLICATION,
    SEND_APPLICATION,
    BOX_APPLICATION,
    FAX_APPLICATION,
    WEB_PAGE_APPLICATION,
    AUTHENTICATION_APPLICATION,
    PANEL_APPLICATION,
    SERVICE_COOP_APPLICATION,
    SOFTWARE_CONTROLLER_PACKAGE,
    VERSION_INFORMATION_DATA,
  }
  [GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
  [XmlTypeAttribute(Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/information/device_information")]
  public enum RESULT_CODE_TYPE
  {
    SUCCESS,
    INTERNAL_ERROR,
  }
  [GeneratedCodeAttribute("wsdl", "4.0.30319.17929")]
  [XmlTypeAttribute(Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/information/device_information")]
  public enum AVAILABLE_BOX_TYPE
  {
    USER_BOX,
    FAX_BOX,
    F_CODE_BOX,
    FAX_POLLING_BOX,
    USB_BOX,
    JOB_BOX_PS,
    JOB_BOX_QP,
    REPEAT_COPY,
    FORM_FOR_FORM_OVERLAY,
    FAX_RECEPTION_BOX,
  }
  [GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
  [XmlTypeAttribute(Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/information/device_information")]
  public enum MEMORY_DEVICE_TYPE
  {
    RAM,
    RAM_DISK,
    HDD,
    CF,
    USB,
    SD,
    SSD,
  }
  [GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
  [XmlTypeAttribute(Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/information/device_information")]
  public enum MEMORY_DEVICE_UNIT_TYPE
  {
    BYTE,
    K_BYTE,
    M_BYTE,
  }
  [GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
  [XmlTypeAttribute(Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/information/device_information")]
  public enum OPTION_DEVICE_TYPE
  {
    DOCUMENT_PROCESSOR,
    DOCUMENT_FINISHER,
    BOOKLET,
    FEEDER_500,
    FEEDER_500_X_2,
    FEEDER_1500_X_2,
    FEEDER_2000,
    FEEDER_3000,
    SMT,
  }
  [GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
  [XmlTypeAttribute(Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/information/device_information")]
  public enum FINISHER_COVER_TYPE
  {
    FINISHER_TOP_COVER,
    FINISHER_FRONT_COVER,
    FINISHER_TRAY_C_COVER,
    STAPLE_COVER,
    MAIL_BOX_COVER,
    FOLDING_UNIT_LEFT_COVER,
    FOLDING_UNIT_TOP_COVER,
    FOLDING_UNIT_COVER,
    JOB_SEPARATOR_COVER,
    INNER_FINISHER_COVER,
  }
  [GeneratedCodeAttribute("wsdl", "4.0.30319.17929")]
  [XmlTypeAttribute(Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/information/device_information")]
  public enum OPTION_NETWORK_INTERFACE_TYPE
  {
    WIRED,
    WIRELESS,
    WIFI,
  }
  [GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
  [XmlTypeAttribute(Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/information/device_information")]
  public enum MAIN_COVER_TYPE
  {
    TOP_COVER,
    REAR_COVER,
    FRONT_COVER,
    LEFT_COVER_1,
    LEFT_COVER_2,
    LEFT_COVER_3,
    LEFT_COVER_4,
    WASTE_TONER_COVER,
    CASSETTE_2_COVER,
    CASSETTE_3_COVER,
    CASSETTE_4_COVER,
    BRIDGE_COVER,
    RIGHT_COVER_1,
    RIGHT_COVER_2,
    RIGHT_COVER_3,
    RIGHT_COVER_4,
    RIGHT_COVER_5,
    DUPLEX_COVER,
    SMT_TOP_COVER,
    TONER_CONTAINER_COVER,
  }
  [GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
  [XmlTypeAttribute(Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/information/device_information")]
  public enum MEDIA_TYPE
  {
    PLAIN,
    TRANSPARENCY,
    PREPRINTED,
    LABELS,
    BOND,
    RECYCLE,
    VELLUM,
    ROUGH,
    LETTERHEAD,
    COLOR,
    PREPUNCHED,
    ENVELOPE,
    CARDSTOCK,
    COATED,
    _2ND_SIDE,
    THICK,
    HIGH_QUALITY,
    CUSTOM1,
    CUSTOM2,
    CUSTOM3,
    CUSTOM4,
    CUSTOM5,
    CUSTOM6,
    CUSTOM7,
    CUSTOM8,
    INDEX_TAB_DIVIDERS,
  }
  [GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
  [XmlTypeAttribute(Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/information/device_information")]
  public enum MEDIA_SIZE_TYPE
  {
    ENVELOPE_MONARCH,
    ENVELOPE_10,
    ENVELOPE_DL,
    ENVELOPE_C5,
    EXECUTIVE,
    LETTER,
    LETTER_R,
    LEGAL,
    A4,
    A4_R,
    B5,
    B5_R,
    A3,
    B4,
    LEDGER,
    A5,
    A5_R,
    A6,
    B6,
    ENVELOPE_9,
    ENVELOPE_6,
    B5_ISO,
    CUSTOM,
    ENVELOPE_C4,
    HAGAKI,
    OUFUKU_HAGAKI,
    OFICIO_II,
    A3_WIDE,
    LEDGER_WIDE,
    _12_X_18,
    _8K,
    _16K,
    _16K_R,
    _8_5_X_13_5,
    _11X_15,
    STATEMENT,
    STATEMENT_R,
    FOLIO,
    YOUKEI_2,
    YOUKEI_4,
    UNKNOWN,
    _216_X_340,
    SRA3,
  }
  [GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
  [XmlTypeAttribute(Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/information/device_information")]
  public enum TONER_TYPE
  {
    TONER_CONTAINER_CYAN,
    TONER_CONTAINER_MAGENTA,
    TONER_CONTAINER_YELLOW,
    TOERN_CONTAINER_BLACK,
    WASTE_TONER_BOX,
  }
  [GeneratedCodeAttribute("wsdl", "4.0.30319.17929")]
  [XmlTypeAttribute(Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/information/device_information")]
  public enum FAX_BOARD_EXIST_TYPE
  {
    UNDECIDED,
    INVALID,
    VALID_1PORT,
    VALID_2PORTS,
  }
  [GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
  [XmlTypeAttribute(Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/information/device_information")]
  public enum SCANNER_COVER_TYPE
  {
    DOCUMENT_PROCESSOR_COVER,
  }
  [GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
  [XmlTypeAttribute(Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/information/device_information")]
  public enum PANEL_LOCK_TYPE
  {
    OFF,
    PARTIAL_LOCK,
    FULL_LOCK,
    PARTIAL_LOCK_2,
    PARTIAL_LOCK_3,
  }
  [GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
  [XmlTypeAttribute(Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/information/device_information")]
  public enum POLICY_MANAGER_FUNCTION_TYPE
  {
    ADVANCED_PULL_PRINTING,
    SIMPLE_PULL_PRINTING,
    SEND_TO_ME_SMB,
    SEND_TO_ME_EMAIL,
    PIN_AUTHENTICATION,
  }
  [GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
  [XmlTypeAttribute(Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/information/device_information")]
  public enum WIRELESS_LAN_CONNECTION_STATUS_TYPE
  {
    NOT_CONNECTED,
    CONNECTED,
    CONNECTING,
    DISCONNECTING,
    WPS_CONNECTING,
  }
  [GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
  [XmlTypeAttribute(Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/information/device_information")]
  public enum WIRELESS_LAN_SECURITY_TYPE
  {
    OPEN,
    WEP,
    MIX_MODE_TKIP_AES,
    MIX_MODE_AES,
    WPA2_AES,
    MIX_MODE_ENTERPRISE,
    WPA2_ENTERPRISE,
    MIX_MODE_ENTERPRISE_TKIP_AES,
  }
  [GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
  [XmlTypeAttribute(Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/information/device_information")]
  public enum PUNCH_FUNCTIONALITY_STATUS_TYPE
  {
    NORMAL,
    FULL_OF_WASTE_BOX,
  }
  [GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
  [XmlTypeAttribute(Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/information/device_information")]
  public enum STAPLE_FUNCTIONALITY_STATUS_TYPE
  {
    NORMAL,
    NO_STAPLE,
  }
  [GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
  [XmlTypeAttribute(Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/information/device_information")]
  public enum UNIT_DISABLE_STATUS_TYPE
  {
    ENABLE,
    DISABLE,
  }
  [GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
  [XmlTypeAttribute(Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/information/device_information")]
  public enum USB_DEVICE_TYPE
  {
    IC_CARD_READER,
    KEYBOARD,
    USB_MEMORY,
  }
  [GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
  [XmlTypeAttribute(Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/information/device_information")]
  public enum ON_OFF_TYPE
  {
    OFF,
    ON,
  }
  [GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
  [XmlTypeAttribute(Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/information/device_information")]
  public enum PAPER_REMAIN_EXIST_TYPE
  {
    EMPTY,
    NOT_EMPTY,
  }
  [GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
  [XmlTypeAttribute(Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/information/device_information")]
  public enum WASTE_TONER_STATUS_TYPE
  {
    NORMAL,
    NEAR_FULL,
    FULL,
  }
  [GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
  [XmlTypeAttribute(Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/information/device_information")]
  public enum TONER_EXIST_TYPE
  {
    NON_EXISTENCE,
    EXISTENE,
  }
  [GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
  [XmlTypeAttribute(Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/information/device_information")]
  public enum OPEN_CLOSE_STATUS_TYPE
  {
    CLOSE,
    OPEN,
  }
  [GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
  [XmlTypeAttribute(Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/information/device_information")]
  public enum OUTPUT_BIN_TYPE
  {
    TOP_TRAY_FACE_DOWN,
    LEFT_TRAY_FACE_DOWN,
    LEFT_TRAY_FACE_UP,
    JOB_SEPARATOR_FACE_DOWN,
    FINISHER_TRAY_FACE_UP,
    FINISHER_TRAY_FACE_DOWN,
    TRAY_A_FACE_DOWN,
    TRAY_B_FACE_UP,
    TRAY_B_FACE_DOWN,
    TRAY_C_FACE_UP,
    TRAY_C_FACE_DOWN,
    MAILBOX_TRAY_1_FACE_UP,
    MAILBOX_TRAY_1_FACE_DOWN,
    MAILBOX_TRAY_2_FACE_UP,
    MAILBOX_TRAY_2_FACE_DOWN,
    MAILBOX_TRAY_3_FACE_UP,
    MAILBOX_TRAY_3_FACE_DOWN,
    MAILBOX_TRAY_4_FACE_UP,
    MAILBOX_TRAY_4_FACE_DOWN,
    MAILBOX_TRAY_5_FACE_UP,
    MAILBOX_TRAY_5_FACE_DOWN,
    MAILBOX_TRAY_6_FACE_UP,
    MAILBOX_TRAY_6_FACE_DOWN,
    MAILBOX_TRAY_7_FACE_UP,
    MAILBOX_TRAY_7_FACE_DOWN,
    INNER_FINISHER_FACE_DOWN,
    UPPER_LEFT_FACE_DOWN,
    JOB_SEPARATOR_RIGHT_FACE_DOWN,
    LOWER_LEFT_TRAY_FACE_DOWN,
    FINISHER_TRAY_UPPER_LEFT_FACE_DOWN,
    FINISHER_TRAY_LEFT_FACE_DOWN,
    REAR_TRAY_FACE_UP,
  }
  [GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
  [XmlTypeAttribute(Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/information/device_information")]
  public enum DEEP_SLEEP_STATE_TYPE
  {
    READY,
    BOOTING,
    SLEEPING,
  }
  [GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
  [XmlTypeAttribute(Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/information/device_information")]
  public enum ENERGY_CONSERVATION_MODE_TYPE
  {
    LOW_POWER,
    SLEEP,
    DEEP_SLEEP,
  }
  [GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
  [XmlTypeAttribute(Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/information/device_information")]
  public enum ETHER_MODE_TYPE
  {
    AUTO,
    _10BASE_HALF,
    _10BASE_FULL,
    _100BASE_HALF,
    _100BASE_FULL,
    _1000BASE,
  }
  [GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
  [XmlTypeAttribute(Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/information/device_information")]
  public enum OPTION_KIT_TYPE
  {
    SECURITY_KIT,
    DOCUMENT_GUARD_KIT,
    IFAX_KIT,
    IC_CARD_AUTHENTICATOIN_KIT,
    THIN_PRINT_KIT,
    PRINTER_EMULATION_KIT,
    SECURITY_KIT_F,
    SEARCHABLE_PDF_KIT,
  }
  [GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
  [XmlTypeAttribute(Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/information/device_information")]
  public enum OPTION_KIT_STATUS_TYPE
  {
    NOT_INSTALLED,
    INSTALLED,
  }
  [GeneratedCodeAttribute("xsd", "4.0.30319.1")]
  [XmlTypeAttribute(Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/information/device_information")]
  public enum APPLICATION_STATUS_TYPE
  {
    INACTIVE,
    ACTIVE,
  }
}
