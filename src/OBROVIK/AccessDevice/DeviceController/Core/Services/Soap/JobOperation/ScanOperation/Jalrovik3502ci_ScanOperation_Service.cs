using System.CodeDom.Compiler;
using System.Diagnostics;
using System.ServiceModel;
using System.Xml.Serialization;
using ENCRYPT_PDF_CHANGES_ALLOWED_TYPE = OBROVIK.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.PanelSettings.ENCRYPT_PDF_CHANGES_ALLOWED_TYPE;
using ENCRYPT_PDF_LEVEL_TYPE = OBROVIK.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.FaxSettings.ENCRYPT_PDF_LEVEL_TYPE;
using ENCRYPT_PDF_PRINTING_ALLOWED_TYPE = OBROVIK.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.PanelSettings.ENCRYPT_PDF_PRINTING_ALLOWED_TYPE;
using ON_OFF_TYPE = OBROVIK.AccessDevice.DeviceController.Core.Services.Soap.AuthenticationAuthorization.ON_OFF_TYPE;
using STAMP_ADDITIONAL_MODE_TYPE = OBROVIK.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.DeviceSettings.STAMP_ADDITIONAL_MODE_TYPE;
using STAMP_DATE_FORMAT_TYPE = OBROVIK.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.DeviceSettings.STAMP_DATE_FORMAT_TYPE;
using STAMP_ORNAMENTAL_STRING_TYPE = OBROVIK.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.DeviceSettings.STAMP_ORNAMENTAL_STRING_TYPE;
using STAMP_POSITION_TYPE = OBROVIK.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.DeviceSettings.STAMP_POSITION_TYPE;

namespace OBROVIK.AccessDevice.DeviceController.Core.Services.Soap.JobOperation.ScanOperation
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.jalrovikmita.com/ws/km-wsdl/job/scan_operation")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/job/scan_operation", IsNullable=false)]
    public class get_service_informationRequest {
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/job/scan_operation")]
    public class BINARY_DATA_TYPE {
        
        private System.Xml.XmlAttribute[] anyAttrField;
        
        private byte[] valueField;

        [System.Xml.Serialization.XmlAnyAttributeAttribute()]
        public System.Xml.XmlAttribute[] AnyAttr {
            get {
                return this.anyAttrField;
            }
            set {
                this.anyAttrField = value;
            }
        }
        
        [System.Xml.Serialization.XmlTextAttribute(DataType="base64Binary")]
        public byte[] Value {
            get {
                return this.valueField;
            }
            set {
                this.valueField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/job/scan_operation")]
    public class HOST_INFORMATION_ENTRY {
        
        private HOST_INFORMATION_TYPE typeField;
        
        private string dataField;

        public HOST_INFORMATION_TYPE type {
            get {
                return this.typeField;
            }
            set {
                this.typeField = value;
            }
        }
        
        public string data {
            get {
                return this.dataField;
            }
            set {
                this.dataField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/job/scan_operation")]
    public class STAMP_ADDITIONAL_INFORMATION_CHARACTERS_ENTRY {
        
        private string additional_information_characters1Field;
        
        private string additional_information_characters2Field;

        public string additional_information_characters1 {
            get {
                return this.additional_information_characters1Field;
            }
            set {
                this.additional_information_characters1Field = value;
            }
        }
        
        public string additional_information_characters2 {
            get {
                return this.additional_information_characters2Field;
            }
            set {
                this.additional_information_characters2Field = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/job/scan_operation")]
    public class STAMP_ADDITIONAL_INFORMATION_KIND_ENTRY {
        
        private STAMP_ADDITIONAL_INFORMATION_TYPE additional_information1Field;

        private bool additional_information1FieldSpecified;

        private STAMP_ADDITIONAL_INFORMATION_TYPE additional_information2Field;

        private bool additional_information2FieldSpecified;

        private STAMP_ADDITIONAL_INFORMATION_TYPE additional_information3Field;

        private bool additional_information3FieldSpecified;

        private STAMP_ADDITIONAL_INFORMATION_TYPE additional_information4Field;

        private bool additional_information4FieldSpecified;

        private STAMP_ADDITIONAL_INFORMATION_TYPE additional_information5Field;

        private bool additional_information5FieldSpecified;

        private STAMP_ADDITIONAL_INFORMATION_TYPE additional_information6Field;

        private bool additional_information6FieldSpecified;

        public STAMP_ADDITIONAL_INFORMATION_TYPE additional_information1 {
            get {
                return this.additional_information1Field;
            }
            set {
                this.additional_information1Field = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool additional_information1Specified {
            get {
                return this.additional_information1FieldSpecified;
            }
            set {
                this.additional_information1FieldSpecified = value;
            }
        }
        
        public STAMP_ADDITIONAL_INFORMATION_TYPE additional_information2 {
            get {
                return this.additional_information2Field;
            }
            set {
                this.additional_information2Field = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool additional_information2Specified {
            get {
                return this.additional_information2FieldSpecified;
            }
            set {
                this.additional_information2FieldSpecified = value;
            }
        }
        
        public STAMP_ADDITIONAL_INFORMATION_TYPE additional_information3 {
            get {
                return this.additional_information3Field;
            }
            set {
                this.additional_information3Field = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool additional_information3Specified {
            get {
                return this.additional_information3FieldSpecified;
            }
            set {
                this.additional_information3FieldSpecified = value;
            }
        }
        
        public STAMP_ADDITIONAL_INFORMATION_TYPE additional_information4 {
            get {
                return this.additional_information4Field;
            }
            set {
                this.additional_information4Field = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool additional_information4Specified {
            get {
                return this.additional_information4FieldSpecified;
            }
            set {
                this.additional_information4FieldSpecified = value;
            }
        }
        
        public STAMP_ADDITIONAL_INFORMATION_TYPE additional_information5 {
            get {
                return this.additional_information5Field;
            }
            set {
                this.additional_information5Field = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool additional_information5Specified {
            get {
                return this.additional_information5FieldSpecified;
            }
            set {
                this.additional_information5FieldSpecified = value;
            }
        }
        
        public STAMP_ADDITIONAL_INFORMATION_TYPE additional_information6 {
            get {
                return this.additional_information6Field;
            }
            set {
                this.additional_information6Field = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool additional_information6Specified {
            get {
                return this.additional_information6FieldSpecified;
            }
            set {
                this.additional_information6FieldSpecified = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/job/scan_operation")]
    public class STAMP_ADDITIONAL_INFORMATION_SETTING_ENTRY {
        
        private ON_OFF_TYPE additional_information_modeField;
        
        private bool additional_information_modeFieldSpecified;
        
        private STAMP_ADDITIONAL_INFORMATION_KIND_ENTRY additional_information_kindField;
        
        private STAMP_ADDITIONAL_INFORMATION_CHARACTERS_ENTRY additional_information_charactersField;
        
        private STAMP_DATE_FORMAT_TYPE date_formatField;

        private bool date_formatFieldSpecified;

        private int start_page_numberField;

        private bool start_page_numberFieldSpecified;

        private STAMP_POSITION_TYPE stamp_positionField;

        private bool stamp_positionFieldSpecified;

        private STAMP_FONT_SETTING_ENTRY font_settingField;

        private int start_page_number_of_digitsField;

        private bool start_page_number_of_digitsFieldSpecified;

        public ON_OFF_TYPE additional_information_mode {
            get {
                return this.additional_information_modeField;
            }
            set {
                this.additional_information_modeField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool additional_information_modeSpecified {
            get {
                return this.additional_information_modeFieldSpecified;
            }
            set {
                this.additional_information_modeFieldSpecified = value;
            }
        }
        
        public STAMP_ADDITIONAL_INFORMATION_KIND_ENTRY additional_information_kind {
            get {
                return this.additional_information_kindField;
            }
            set {
                this.additional_information_kindField = value;
            }
        }
        
        public STAMP_ADDITIONAL_INFORMATION_CHARACTERS_ENTRY additional_information_characters {
            get {
                return this.additional_information_charactersField;
            }
            set {
                this.additional_information_charactersField = value;
            }
        }
        
        public STAMP_DATE_FORMAT_TYPE date_format {
            get {
                return this.date_formatField;
            }
            set {
                this.date_formatField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool date_formatSpecified {
            get {
                return this.date_formatFieldSpecified;
            }
            set {
                this.date_formatFieldSpecified = value;
            }
        }
        
        public int start_page_number {
            get {
                return this.start_page_numberField;
            }
            set {
                this.start_page_numberField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool start_page_numberSpecified {
            get {
                return this.start_page_numberFieldSpecified;
            }
            set {
                this.start_page_numberFieldSpecified = value;
            }
        }
        
        public STAMP_POSITION_TYPE stamp_position {
            get {
                return this.stamp_positionField;
            }
            set {
                this.stamp_positionField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool stamp_positionSpecified {
            get {
                return this.stamp_positionFieldSpecified;
            }
            set {
                this.stamp_positionFieldSpecified = value;
            }
        }
        
        public STAMP_FONT_SETTING_ENTRY font_setting {
            get {
                return this.font_settingField;
            }
            set {
                this.font_settingField = value;
            }
        }
        
        public int start_page_number_of_digits {
            get {
                return this.start_page_number_of_digitsField;
            }
            set {
                this.start_page_number_of_digitsField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool start_page_number_of_digitsSpecified {
            get {
                return this.start_page_number_of_digitsFieldSpecified;
            }
            set {
                this.start_page_number_of_digitsFieldSpecified = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/job/scan_operation")]
    public class STAMP_FONT_SETTING_ENTRY {
        
        private string sizeField;
        
        private STAMP_FONT_STYLE_TYPE[] styleField;
        
        private STAMP_FONT_TYPE typeField;

        private bool typeFieldSpecified;

        private STAMP_FONT_COLOR_TYPE colorField;

        private bool colorFieldSpecified;

        private int densityField;

        private bool densityFieldSpecified;

        private STAMP_BACKGROUND_TYPE backgroundField;

        private bool backgroundFieldSpecified;

        private int position_adjustment_left_rightField;

        private bool position_adjustment_left_rightFieldSpecified;

        private int position_adjustment_top_bottomField;

        private bool position_adjustment_top_bottomFieldSpecified;

        private ON_OFF_TYPE duplex_position_alignmentField;

        private bool duplex_position_alignmentFieldSpecified;

        public string size {
            get {
                return this.sizeField;
            }
            set {
                this.sizeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("style")]
        public STAMP_FONT_STYLE_TYPE[] style {
            get {
                return this.styleField;
            }
            set {
                this.styleField = value;
            }
        }
        
        public STAMP_FONT_TYPE type {
            get {
                return this.typeField;
            }
            set {
                this.typeField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool typeSpecified {
            get {
                return this.typeFieldSpecified;
            }
            set {
                this.typeFieldSpecified = value;
            }
        }
        
        public STAMP_FONT_COLOR_TYPE color {
            get {
                return this.colorField;
            }
            set {
                this.colorField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool colorSpecified {
            get {
                return this.colorFieldSpecified;
            }
            set {
                this.colorFieldSpecified = value;
            }
        }
        
        public int density {
            get {
                return this.densityField;
            }
            set {
                this.densityField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool densitySpecified {
            get {
                return this.densityFieldSpecified;
            }
            set {
                this.densityFieldSpecified = value;
            }
        }
        
        public STAMP_BACKGROUND_TYPE background {
            get {
                return this.backgroundField;
            }
            set {
                this.backgroundField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool backgroundSpecified {
            get {
                return this.backgroundFieldSpecified;
            }
            set {
                this.backgroundFieldSpecified = value;
            }
        }
        
        public int position_adjustment_left_right {
            get {
                return this.position_adjustment_left_rightField;
            }
            set {
                this.position_adjustment_left_rightField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool position_adjustment_left_rightSpecified {
            get {
                return this.position_adjustment_left_rightFieldSpecified;
            }
            set {
                this.position_adjustment_left_rightFieldSpecified = value;
            }
        }
        
        public int position_adjustment_top_bottom {
            get {
                return this.position_adjustment_top_bottomField;
            }
            set {
                this.position_adjustment_top_bottomField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool position_adjustment_top_bottomSpecified {
            get {
                return this.position_adjustment_top_bottomFieldSpecified;
            }
            set {
                this.position_adjustment_top_bottomFieldSpecified = value;
            }
        }
        
        public ON_OFF_TYPE duplex_position_alignment {
            get {
                return this.duplex_position_alignmentField;
            }
            set {
                this.duplex_position_alignmentField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool duplex_position_alignmentSpecified {
            get {
                return this.duplex_position_alignmentFieldSpecified;
            }
            set {
                this.duplex_position_alignmentFieldSpecified = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/job/scan_operation")]
    public class STAMP_SETTING_ENTRY {
        
        private ON_OFF_TYPE modeField;
        
        private bool modeFieldSpecified;
        
        private string stamp_charactersField;
        
        private STAMP_POSITION_TYPE stamp_positionField;

        private bool stamp_positionFieldSpecified;

        private STAMP_FONT_SETTING_ENTRY font_settingField;

        private STAMP_ADDITIONAL_MODE_TYPE stamp_additional_modeField;

        private bool stamp_additional_modeFieldSpecified;

        private STAMP_ORNAMENTAL_STRING_TYPE ornamental_stringField;

        private bool ornamental_stringFieldSpecified;

        private int rotation_angleField;

        private bool rotation_angleFieldSpecified;

        public ON_OFF_TYPE mode {
            get {
                return this.modeField;
            }
            set {
                this.modeField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool modeSpecified {
            get {
                return this.modeFieldSpecified;
            }
            set {
                this.modeFieldSpecified = value;
            }
        }
        
        public string stamp_characters {
            get {
                return this.stamp_charactersField;
            }
            set {
                this.stamp_charactersField = value;
            }
        }
        
        public STAMP_POSITION_TYPE stamp_position {
            get {
                return this.stamp_positionField;
            }
            set {
                this.stamp_positionField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool stamp_positionSpecified {
            get {
                return this.stamp_positionFieldSpecified;
            }
            set {
                this.stamp_positionFieldSpecified = value;
            }
        }
        
        public STAMP_FONT_SETTING_ENTRY font_setting {
            get {
                return this.font_settingField;
            }
            set {
                this.font_settingField = value;
            }
        }
        
        public STAMP_ADDITIONAL_MODE_TYPE stamp_additional_mode {
            get {
                return this.stamp_additional_modeField;
            }
            set {
                this.stamp_additional_modeField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool stamp_additional_modeSpecified {
            get {
                return this.stamp_additional_modeFieldSpecified;
            }
            set {
                this.stamp_additional_modeFieldSpecified = value;
            }
        }
        
        public STAMP_ORNAMENTAL_STRING_TYPE ornamental_string {
            get {
                return this.ornamental_stringField;
            }
            set {
                this.ornamental_stringField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ornamental_stringSpecified {
            get {
                return this.ornamental_stringFieldSpecified;
            }
            set {
                this.ornamental_stringFieldSpecified = value;
            }
        }
        
        public int rotation_angle {
            get {
                return this.rotation_angleField;
            }
            set {
                this.rotation_angleField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool rotation_angleSpecified {
            get {
                return this.rotation_angleFieldSpecified;
            }
            set {
                this.rotation_angleFieldSpecified = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/job/scan_operation")]
    public class BATES_STAMP_ENTRY {
        
        private STAMP_SETTING_ENTRY stamp_settingField;
        
        private STAMP_ADDITIONAL_INFORMATION_SETTING_ENTRY stamp_additional_information_settingField;

        public STAMP_SETTING_ENTRY stamp_setting {
            get {
                return this.stamp_settingField;
            }
            set {
                this.stamp_settingField = value;
            }
        }
        
        public STAMP_ADDITIONAL_INFORMATION_SETTING_ENTRY stamp_additional_information_setting {
            get {
                return this.stamp_additional_information_settingField;
            }
            set {
                this.stamp_additional_information_settingField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/job/scan_operation")]
    public class FILE_NAME_ENTRY {
        
        private string nameField;
        
        private FILE_NAME_ADDITIONAL_INFORMATION_TYPE additional_informationField;

        public string name {
            get {
                return this.nameField;
            }
            set {
                this.nameField = value;
            }
        }
        
        public FILE_NAME_ADDITIONAL_INFORMATION_TYPE additional_information {
            get {
                return this.additional_informationField;
            }
            set {
                this.additional_informationField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/job/scan_operation")]
    public class ENCRYPT_PDF_CONFIGURATION_ENTRY {
        
        private ON_OFF_TYPE encryptionField;
        
        private ENCRYPT_PDF_LEVEL_TYPE encryption_levelField;

        private bool encryption_levelFieldSpecified;

        private string document_open_passwordField;

        private string document_restriction_passwordField;

        private ENCRYPT_PDF_PRINTING_ALLOWED_TYPE printing_allowedField;

        private bool printing_allowedFieldSpecified;

        private ENCRYPT_PDF_CHANGES_ALLOWED_TYPE changes_allowedField;

        private bool changes_allowedFieldSpecified;

        private ON_OFF_TYPE copying_allowedField;

        private bool copying_allowedFieldSpecified;

        public ON_OFF_TYPE encryption {
            get {
                return this.encryptionField;
            }
            set {
                this.encryptionField = value;
            }
        }
        
        public ENCRYPT_PDF_LEVEL_TYPE encryption_level {
            get {
                return this.encryption_levelField;
            }
            set {
                this.encryption_levelField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool encryption_levelSpecified {
            get {
                return this.encryption_levelFieldSpecified;
            }
            set {
                this.encryption_levelFieldSpecified = value;
            }
        }
        
        public string document_open_password {
            get {
                return this.document_open_passwordField;
            }
            set {
                this.document_open_passwordField = value;
            }
        }
        
        public string document_restriction_password {
            get {
                return this.document_restriction_passwordField;
            }
            set {
                this.document_restriction_passwordField = value;
            }
        }
        
        public ENCRYPT_PDF_PRINTING_ALLOWED_TYPE printing_allowed {
            get {
                return this.printing_allowedField;
            }
            set {
                this.printing_allowedField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool printing_allowedSpecified {
            get {
                return this.printing_allowedFieldSpecified;
            }
            set {
                this.printing_allowedFieldSpecified = value;
            }
        }
        
        public ENCRYPT_PDF_CHANGES_ALLOWED_TYPE changes_allowed {
            get {
                return this.changes_allowedField;
            }
            set {
                this.changes_allowedField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool changes_allowedSpecified {
            get {
                return this.changes_allowedFieldSpecified;
            }
            set {
                this.changes_allowedFieldSpecified = value;
            }
        }
        
        public ON_OFF_TYPE copying_allowed {
            get {
                return this.copying_allowedField;
            }
            set {
                this.copying_allowedField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool copying_allowedSpecified {
            get {
                return this.copying_allowedFieldSpecified;
            }
            set {
                this.copying_allowedFieldSpecified = value;
            }
        }
    }
}
