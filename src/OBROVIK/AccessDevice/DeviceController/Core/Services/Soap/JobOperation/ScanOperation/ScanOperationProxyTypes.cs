using ENCRYPT_PDF_CHANGES_ALLOWED_TYPE = OBROVIK.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.PanelSettings.ENCRYPT_PDF_CHANGES_ALLOWED_TYPE;
using ENCRYPT_PDF_LEVEL_TYPE = OBROVIK.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.FaxSettings.ENCRYPT_PDF_LEVEL_TYPE;
using ENCRYPT_PDF_PRINTING_ALLOWED_TYPE = OBROVIK.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.PanelSettings.ENCRYPT_PDF_PRINTING_ALLOWED_TYPE;
using IMAGE_FILE_FORMAT_TYPE = OBROVIK.AccessDevice.DeviceController.Core.Services.Soap.FeatureExtention.HyPasApplicationManagement.IMAGE_FILE_FORMAT_TYPE;
using ON_OFF_TYPE = OBROVIK.AccessDevice.DeviceController.Core.Services.Soap.AuthenticationAuthorization.ON_OFF_TYPE;
using RESULT_CODE_TYPE = OBROVIK.AccessDevice.DeviceController.Core.Services.Soap.DeviceInformationManagement.DeviceMaintance.RESULT_CODE_TYPE;
using STAMP_ADDITIONAL_MODE_TYPE = OBROVIK.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.DeviceSettings.STAMP_ADDITIONAL_MODE_TYPE;
using STAMP_DATE_FORMAT_TYPE = OBROVIK.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.DeviceSettings.STAMP_DATE_FORMAT_TYPE;
using STAMP_ORNAMENTAL_STRING_TYPE = OBROVIK.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.DeviceSettings.STAMP_ORNAMENTAL_STRING_TYPE;
using STAMP_POSITION_TYPE = OBROVIK.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.DeviceSettings.STAMP_POSITION_TYPE;
#pragma warning disable 1591

namespace OBROVIK.AccessDevice.DeviceController.Core.Services.Soap.JobOperation.ScanOperation {
    using System.CodeDom.Compiler;
    using System.Xml.Serialization;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/job/scan_operation")]
    public enum FILE_NAME_ADDITIONAL_INFORMATION_TYPE {
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/job/scan_operation")]
    public enum HOST_INFORMATION_TYPE {
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/job/scan_operation")]
    public enum OPERATION_TYPE {
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/job/scan_operation")]
    public partial class ORIGINAL_CONFIGURATION_ENTRY {
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/job/scan_operation")]
    public partial class OUTPUT_IMAGE_CONFIGURATION_ENTRY {
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/job/scan_operation")]
    public partial class SCAN_IMAGE_CONFIGURATION_ENTRY {
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/job/scan_operation")]
    public enum STAMP_ADDITIONAL_INFORMATION_TYPE {
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/job/scan_operation")]
    public enum STAMP_BACKGROUND_TYPE {
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/job/scan_operation")]
    public enum STAMP_FONT_COLOR_TYPE {
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/job/scan_operation")]
    public enum STAMP_FONT_STYLE_TYPE {
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/job/scan_operation")]
    public enum STAMP_FONT_TYPE {
    }
    
}
