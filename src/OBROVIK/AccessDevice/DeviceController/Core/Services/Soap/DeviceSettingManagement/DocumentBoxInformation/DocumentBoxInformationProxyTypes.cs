using AVAILABLE_BOX_TYPE = OBROVIK.AccessDevice.DeviceController.Core.Services.Soap.DeviceInformationManagement.DeviceInformation.AVAILABLE_BOX_TYPE;
using DATE_TIME_ENTRY = OBROVIK.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.PanelSettings.DATE_TIME_ENTRY;
using ON_OFF_TYPE = OBROVIK.AccessDevice.DeviceController.Core.Services.Soap.AuthenticationAuthorization.ON_OFF_TYPE;
using BOX_TYPE = OBROVIK.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.PanelSettings.BOX_TYPE;
#pragma warning disable 1591

namespace OBROVIK.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.DocumentBoxInformation {
    using System.CodeDom.Compiler;
    using System.Xml.Serialization;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/box_information")]
    public enum RESULT_CODE_TYPE {
        
        SUCCESS,
        
        BUSY,
        
        BUSY_ANOTHER_OPERATION,
        
        SYSTEM_ERROR,
        
        ERROR_ACCESS_DENIED,
        
        ERROR_INVALID_PARAMETER,
        
        ERROR_NOT_SUPPORTED,
        
        ERROR_EXIST_SAME_BOX,
        
        ERROR_DUPLICATE_BOX,
        
        ERROR_INVALID_PASSWORD,
        
        ERROR_INVALID_BOX_TYPE,
        
        ERROR_INVALID_BOX_NO,
        
        ERROR_OUT_OF_RANGE_BOX_NO,
        
        ERROR_EXCEEDED_LIMIT_USER_BOX_COUNT,
        
        ERROR_BOX_NOT_EMPTY,
        
        ERROR_BOX_IS_USING,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/box_information")]
    public partial class BINARY_DATA_TYPE {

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
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/box_information")]
    public partial class BINARY_DOCUMENT_ENTRY {
        
        private BINARY_DATA_TYPE binary_dataField;
        
        public BINARY_DATA_TYPE binary_data {
            get {
                return this.binary_dataField;
            }
            set {
                this.binary_dataField = value;
            }
        }
        
        private string document_nameField;
        
        private int data_sizeField;
        
        public string document_name {
            get {
                return this.document_nameField;
            }
            set {
                this.document_nameField = value;
            }
        }
        
        public int data_size {
            get {
                return this.data_sizeField;
            }
            set {
                this.data_sizeField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/box_information")]
    public partial class BOX_COMMON_ERROR_INFORMATION_ENTRY {
        
        private RESULT_CODE_TYPE resultField;
        
        public RESULT_CODE_TYPE result {
            get {
                return this.resultField;
            }
            set {
                this.resultField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/box_information")]
    public partial class BOX_DOCUMENT_ENTRY {
        
        private BOX_DOCUMENT_COMMON_ENTRY commonField;
        
        private BOX_DOCUMENT_FORM_TYPE formField;
        
        private ON_OFF_TYPE printing_onlyField;
        
        private string original_data_typeField;
        
        private int data_sizeField;
        
        public BOX_DOCUMENT_COMMON_ENTRY common {
            get {
                return this.commonField;
            }
            set {
                this.commonField = value;
            }
        }
        
        public BOX_DOCUMENT_FORM_TYPE form {
            get {
                return this.formField;
            }
            set {
                this.formField = value;
            }
        }
        
        public ON_OFF_TYPE printing_only {
            get {
                return this.printing_onlyField;
            }
            set {
                this.printing_onlyField = value;
            }
        }
        
        public string original_data_type {
            get {
                return this.original_data_typeField;
            }
            set {
                this.original_data_typeField = value;
            }
        }
        
        public int data_size {
            get {
                return this.data_sizeField;
            }
            set {
                this.data_sizeField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/box_information")]
    public partial class BOX_DOCUMENT_UPDATE_INFORMATION_ENTRY {
        
        private string newField;
        
        private string nowField;
        
        public string @new {
            get {
                return this.newField;
            }
            set {
                this.newField = value;
            }
        }
        
        public string now {
            get {
                return this.nowField;
            }
            set {
                this.nowField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/box_information")]
    public partial class BOX_IDENTIFICATION_INFORMATION_ENTRY {
        
        private BOX_TYPE typeField;
        
        private int numberField;
        
        private string passwordField;
        
        public BOX_TYPE type {
            get {
                return this.typeField;
            }
            set {
                this.typeField = value;
            }
        }
        
        public int number {
            get {
                return this.numberField;
            }
            set {
                this.numberField = value;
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
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/box_information")]
    public partial class BOX_ID_ERROR_INFORMATION_ENTRY {
        
        private BOX_IDENTIFICATION_INFORMATION_ENTRY box_idField;
        
        private RESULT_CODE_TYPE resultField;
        
        public BOX_IDENTIFICATION_INFORMATION_ENTRY box_id {
            get {
                return this.box_idField;
            }
            set {
                this.box_idField = value;
            }
        }
        
        public RESULT_CODE_TYPE result {
            get {
                return this.resultField;
            }
            set {
                this.resultField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/box_information")]
    public partial class BOX_UPDATE_INFORMATION_ENTRY {
        
        private BOX_IDENTIFICATION_INFORMATION_ENTRY identificationField;
        
        private BOX_INFORMATION_ENTRY informationField;
        
        public BOX_IDENTIFICATION_INFORMATION_ENTRY identification {
            get {
                return this.identificationField;
            }
            set {
                this.identificationField = value;
            }
        }
        
        public BOX_INFORMATION_ENTRY information {
            get {
                return this.informationField;
            }
            set {
                this.informationField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/box_information")]
    public partial class DOCUMENT_ERROR_INFORMATION_ENTRY {
        
        private string document_nameField;
        
        private RESULT_CODE_TYPE resultField;
        
        public string document_name {
            get {
                return this.document_nameField;
            }
            set {
                this.document_nameField = value;
            }
        }
        
        public RESULT_CODE_TYPE result {
            get {
                return this.resultField;
            }
            set {
                this.resultField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/box_information")]
    public partial class DOCUMENT_IDENTIFICATION_INFORMATION_ENTRY {
        
        private BOX_TYPE box_typeField;
        
        private BOX_INDICATOR_ENTRY box_indicatorField;
        
        private string box_passwordField;
        
        private string document_nameField;
        
        public BOX_TYPE box_type {
            get {
                return this.box_typeField;
            }
            set {
                this.box_typeField = value;
            }
        }
        
        public BOX_INDICATOR_ENTRY box_indicator {
            get {
                return this.box_indicatorField;
            }
            set {
                this.box_indicatorField = value;
            }
        }
        
        public string box_password {
            get {
                return this.box_passwordField;
            }
            set {
                this.box_passwordField = value;
            }
        }
        
        public string document_name {
            get {
                return this.document_nameField;
            }
            set {
                this.document_nameField = value;
            }
        }
    }
    
    public interface IBoxInformationService {
        
        get_service_informationResponse get_service_information(get_service_informationRequest get_service_informationRequest);
        
        get_available_box_typeResponse get_available_box_type(get_available_box_typeRequest get_available_box_typeRequest);
        
        get_box_configurationResponse get_box_configuration(get_box_configurationRequest get_box_configurationRequest);
        
        set_box_configurationResponse set_box_configuration(set_box_configurationRequest set_box_configurationRequest);
        
        add_boxResponse add_box(add_boxRequest add_boxRequest);
        
        delete_boxResponse delete_box(BOX_IDENTIFICATION_INFORMATION_ENTRY[] delete_boxRequest);
        
        delete_all_boxResponse delete_all_box(delete_all_boxRequest delete_all_boxRequest);
        
        update_box_informationResponse update_box_information(BOX_UPDATE_INFORMATION_ENTRY[] update_box_informationRequest);
        
        search_box_by_nameResponse search_box_by_name(search_box_by_nameRequest search_box_by_nameRequest);
        
        get_detail_box_informationResponse get_detail_box_information(BOX_IDENTIFICATION_INFORMATION_ENTRY[] get_detail_box_informationRequest);
        
        get_box_countResponse get_box_count(get_box_countRequest get_box_countRequest);
        
        create_box_enumerationResponse create_box_enumeration(create_box_enumerationRequest create_box_enumerationRequest);
        
        get_box_informationResponse get_box_information(get_box_informationRequest get_box_informationRequest);
        
        destroy_box_enumerationResponse destroy_box_enumeration(destroy_box_enumerationRequest destroy_box_enumerationRequest);
        
        get_user_box_maximum_quota_sizeResponse get_user_box_maximum_quota_size(get_user_box_maximum_quota_sizeRequest get_user_box_maximum_quota_sizeRequest);
        
        delete_documentResponse delete_document(delete_documentRequest delete_documentRequest);
        
        delete_all_documentResponse delete_all_document(delete_all_documentRequest delete_all_documentRequest);
        
        update_document_informationResponse update_document_information(update_document_informationRequest update_document_informationRequest);
        
        search_document_by_nameResponse search_document_by_name(search_document_by_nameRequest search_document_by_nameRequest);
        
        get_document_countResponse get_document_count(get_document_countRequest get_document_countRequest);
        
        create_document_enumerationResponse create_document_enumeration(create_document_enumerationRequest create_document_enumerationRequest);
        
        get_document_informationResponse get_document_information(get_document_informationRequest get_document_informationRequest);
        
        destroy_document_enumerationResponse destroy_document_enumeration(destroy_document_enumerationRequest destroy_document_enumerationRequest);
        
        get_document_thumbnailResponse get_document_thumbnail(get_document_thumbnailRequest get_document_thumbnailRequest);
        
        get_document_previewResponse get_document_preview(get_document_previewRequest get_document_previewRequest);
        
        update_pollingbox_informationResponse update_pollingbox_information(update_pollingbox_informationRequest update_pollingbox_informationRequest);
        
        get_pollingbox_informationResponse get_pollingbox_information(get_pollingbox_informationRequest get_pollingbox_informationRequest);
        
        delete_pollingbox_documentResponse delete_pollingbox_document(string[] delete_pollingbox_documentRequest);
        
        delete_all_pollingbox_documentResponse delete_all_pollingbox_document(delete_all_pollingbox_documentRequest delete_all_pollingbox_documentRequest);
        
        update_pollingbox_document_informationResponse update_pollingbox_document_information(BOX_DOCUMENT_UPDATE_INFORMATION_ENTRY[] update_pollingbox_document_informationRequest);
        
        search_pollingbox_document_by_nameResponse search_pollingbox_document_by_name(search_pollingbox_document_by_nameRequest search_pollingbox_document_by_nameRequest);
        
        get_pollingbox_document_countResponse get_pollingbox_document_count(get_pollingbox_document_countRequest get_pollingbox_document_countRequest);
        
        create_pollingbox_document_enumerationResponse create_pollingbox_document_enumeration(create_pollingbox_document_enumerationRequest create_pollingbox_document_enumerationRequest);
        
        get_pollingbox_document_informationResponse get_pollingbox_document_information(get_pollingbox_document_informationRequest get_pollingbox_document_informationRequest);
        
        destroy_pollingbox_document_enumerationResponse destroy_pollingbox_document_enumeration(destroy_pollingbox_document_enumerationRequest destroy_pollingbox_document_enumerationRequest);
        
        get_pollingbox_document_thumbnailResponse get_pollingbox_document_thumbnail(get_pollingbox_document_thumbnailRequest get_pollingbox_document_thumbnailRequest);
        
        get_pollingbox_document_previewResponse get_pollingbox_document_preview(get_pollingbox_document_previewRequest get_pollingbox_document_previewRequest);
        
        search_easybox_document_by_nameResponse search_easybox_document_by_name(search_easybox_document_by_nameRequest search_easybox_document_by_nameRequest);
        
        get_easybox_document_countResponse get_easybox_document_count(get_easybox_document_countRequest get_easybox_document_countRequest);
        
        create_easybox_document_enumerationResponse create_easybox_document_enumeration(create_easybox_document_enumerationRequest create_easybox_document_enumerationRequest);
        
        get_easybox_document_informationResponse get_easybox_document_information(get_easybox_document_informationRequest get_easybox_document_informationRequest);
        
        destroy_easybox_document_enumerationResponse destroy_easybox_document_enumeration(destroy_easybox_document_enumerationRequest destroy_easybox_document_enumerationRequest);
        
        move_documentResponse move_document(move_documentRequest move_documentRequest);
        
        duplicate_documentResponse duplicate_document(duplicate_documentRequest duplicate_documentRequest);
        
        combine_documentResponse combine_document(combine_documentRequest combine_documentRequest);
        
        get_thumbnail_countResponse get_thumbnail_count(get_thumbnail_countRequest get_thumbnail_countRequest);
        
        create_thumbnail_enumerationResponse create_thumbnail_enumeration(create_thumbnail_enumerationRequest create_thumbnail_enumerationRequest);
        
        get_thumbnail_imageResponse get_thumbnail_image(get_thumbnail_imageRequest get_thumbnail_imageRequest);
        
        destroy_thumbnail_enumerationResponse destroy_thumbnail_enumeration(destroy_thumbnail_enumerationRequest destroy_thumbnail_enumerationRequest);
        
        get_pollingbox_thumbnail_countResponse get_pollingbox_thumbnail_count(get_pollingbox_thumbnail_countRequest get_pollingbox_thumbnail_countRequest);
        
        create_pollingbox_thumbnail_enumerationResponse create_pollingbox_thumbnail_enumeration(create_pollingbox_thumbnail_enumerationRequest create_pollingbox_thumbnail_enumerationRequest);
        
        get_pollingbox_thumbnail_imageResponse get_pollingbox_thumbnail_image(get_pollingbox_thumbnail_imageRequest get_pollingbox_thumbnail_imageRequest);
        
        destroy_pollingbox_thumbnail_enumerationResponse destroy_pollingbox_thumbnail_enumeration(destroy_pollingbox_thumbnail_enumerationRequest destroy_pollingbox_thumbnail_enumerationRequest);
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/box_information")]
    public partial class POLLINGBOX_INFORMATION_ENTRY {
        
        private ON_OFF_TYPE delete_settingField;
        
        private ON_OFF_TYPE over_writeField;
        
        private bool over_writeSpecifiedField;
        
        public ON_OFF_TYPE delete_setting {
            get {
                return this.delete_settingField;
            }
            set {
                this.delete_settingField = value;
            }
        }
        
        public ON_OFF_TYPE over_write {
            get {
                return this.over_writeField;
            }
            set {
                this.over_writeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool over_writeSpecified {
            get {
                return this.over_writeSpecifiedField;
            }
            set {
                this.over_writeSpecifiedField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/box_information")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/box_information", IsNullable=false)]
    public partial class add_boxRequest {
        
        private BOX_INFORMATION_ENTRY[] informationField;
        
        private BOX_TYPE typeField;
        
        public BOX_INFORMATION_ENTRY[] information {
            get {
                return this.informationField;
            }
            set {
                this.informationField = value;
            }
        }
        
        public BOX_TYPE type {
            get {
                return this.typeField;
            }
            set {
                this.typeField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/box_information")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="", IsNullable=false)]
    public partial class add_boxResponse {
        
        private RESULT_CODE_TYPE resultField;
        
        public RESULT_CODE_TYPE result {
            get {
                return this.resultField;
            }
            set {
                this.resultField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/box_information")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/box_information", IsNullable=false)]
    public partial class combine_documentRequest {
        
        private BOX_IDENTIFICATION_INFORMATION_ENTRY identification_informationField;
        
        private string over_writeField;
        
        private string source_document_nameField;
        
        private string target_document_nameField;
        
        public BOX_IDENTIFICATION_INFORMATION_ENTRY identification_information {
            get {
                return this.identification_informationField;
            }
            set {
                this.identification_informationField = value;
            }
        }
        
        public string over_write {
            get {
                return this.over_writeField;
            }
            set {
                this.over_writeField = value;
            }
        }
        
        public string source_document_name {
            get {
                return this.source_document_nameField;
            }
            set {
                this.source_document_nameField = value;
            }
        }
        
        public string target_document_name {
            get {
                return this.target_document_nameField;
            }
            set {
                this.target_document_nameField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/box_information")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="", IsNullable=false)]
    public partial class combine_documentResponse {
        
        private RESULT_CODE_TYPE resultField;
        
        public RESULT_CODE_TYPE result {
            get {
                return this.resultField;
            }
            set {
                this.resultField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/box_information")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/box_information", IsNullable=false)]
    public partial class create_box_enumerationRequest {
        
        private int numberField;
        
        private int rangeField;
        
        private BOX_TYPE typeField;
        
        public int number {
            get {
                return this.numberField;
            }
            set {
                this.numberField = value;
            }
        }
        
        public int range {
            get {
                return this.rangeField;
            }
            set {
                this.rangeField = value;
            }
        }
        
        public BOX_TYPE type {
            get {
                return this.typeField;
            }
            set {
                this.typeField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/box_information")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="", IsNullable=false)]
    public partial class create_box_enumerationResponse {
        
        private RESULT_CODE_TYPE resultField;
        
        private int enumerationField;
        
        private bool enumerationSpecifiedField;
        
        public RESULT_CODE_TYPE result {
            get {
                return this.resultField;
            }
            set {
                this.resultField = value;
            }
        }
        
        public int enumeration {
            get {
                return this.enumerationField;
            }
            set {
                this.enumerationField = value;
            }
        }
        
        public bool enumerationSpecified {
            get {
                return this.enumerationSpecifiedField;
            }
            set {
                this.enumerationSpecifiedField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/box_information")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/box_information", IsNullable=false)]
    public partial class create_document_enumerationRequest {
        
        private int numberField;
        
        private BOX_IDENTIFICATION_INFORMATION_ENTRY identification_informationField;
        
        private int rangeField;
        
        public int number {
            get {
                return this.numberField;
            }
            set {
                this.numberField = value;
            }
        }
        
        public BOX_IDENTIFICATION_INFORMATION_ENTRY identification_information {
            get {
                return this.identification_informationField;
            }
            set {
                this.identification_informationField = value;
            }
        }
        
        public int range {
            get {
                return this.rangeField;
            }
            set {
                this.rangeField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/box_information")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="", IsNullable=false)]
    public partial class create_document_enumerationResponse {
        
        private RESULT_CODE_TYPE resultField;
        
        private int enumerationField;
        
        private bool enumerationSpecifiedField;
        
        public RESULT_CODE_TYPE result {
            get {
                return this.resultField;
            }
            set {
                this.resultField = value;
            }
        }
        
        public int enumeration {
            get {
                return this.enumerationField;
            }
            set {
                this.enumerationField = value;
            }
        }
        
        public bool enumerationSpecified {
            get {
                return this.enumerationSpecifiedField;
            }
            set {
                this.enumerationSpecifiedField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/box_information")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/box_information", IsNullable=false)]
    public partial class create_easybox_document_enumerationRequest {
        
        private int numberField;
        
        private string pathField;
        
        private int rangeField;
        
        public int number {
            get {
                return this.numberField;
            }
            set {
                this.numberField = value;
            }
        }
        
        public string path {
            get {
                return this.pathField;
            }
            set {
                this.pathField = value;
            }
        }
        
        public int range {
            get {
                return this.rangeField;
            }
            set {
                this.rangeField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/box_information")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="", IsNullable=false)]
    public partial class create_easybox_document_enumerationResponse {
        
        private RESULT_CODE_TYPE resultField;
        
        private int enumerationField;
        
        private bool enumerationSpecifiedField;
        
        public RESULT_CODE_TYPE result {
            get {
                return this.resultField;
            }
            set {
                this.resultField = value;
            }
        }
        
        public int enumeration {
            get {
                return this.enumerationField;
            }
            set {
                this.enumerationField = value;
            }
        }
        
        public bool enumerationSpecified {
            get {
                return this.enumerationSpecifiedField;
            }
            set {
                this.enumerationSpecifiedField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/box_information")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/box_information", IsNullable=false)]
    public partial class create_pollingbox_document_enumerationRequest {
        
        private int numberField;
        
        private int rangeField;
        
        public int number {
            get {
                return this.numberField;
            }
            set {
                this.numberField = value;
            }
        }
        
        public int range {
            get {
                return this.rangeField;
            }
            set {
                this.rangeField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/box_information")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="", IsNullable=false)]
    public partial class create_pollingbox_document_enumerationResponse {
        
        private RESULT_CODE_TYPE resultField;
        
        private int enumerationField;
        
        private bool enumerationSpecifiedField;
        
        public RESULT_CODE_TYPE result {
            get {
                return this.resultField;
            }
            set {
                this.resultField = value;
            }
        }
        
        public int enumeration {
            get {
                return this.enumerationField;
            }
            set {
                this.enumerationField = value;
            }
        }
        
        public bool enumerationSpecified {
            get {
                return this.enumerationSpecifiedField;
            }
            set {
                this.enumerationSpecifiedField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/box_information")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/box_information", IsNullable=false)]
    public partial class create_pollingbox_thumbnail_enumerationRequest {
        
        private int numberField;
        
        private int rangeField;
        
        public int number {
            get {
                return this.numberField;
            }
            set {
                this.numberField = value;
            }
        }
        
        public int range {
            get {
                return this.rangeField;
            }
            set {
                this.rangeField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/box_information")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="", IsNullable=false)]
    public partial class create_pollingbox_thumbnail_enumerationResponse {
        
        private RESULT_CODE_TYPE resultField;
        
        private int enumerationField;
        
        private bool enumerationSpecifiedField;
        
        public RESULT_CODE_TYPE result {
            get {
                return this.resultField;
            }
            set {
                this.resultField = value;
            }
        }
        
        public int enumeration {
            get {
                return this.enumerationField;
            }
            set {
                this.enumerationField = value;
            }
        }
        
        public bool enumerationSpecified {
            get {
                return this.enumerationSpecifiedField;
            }
            set {
                this.enumerationSpecifiedField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/box_information")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/box_information", IsNullable=false)]
    public partial class create_thumbnail_enumerationRequest {
        
        private int numberField;
        
        private BOX_IDENTIFICATION_INFORMATION_ENTRY identification_informationField;
        
        private int rangeField;
        
        public int number {
            get {
                return this.numberField;
            }
            set {
                this.numberField = value;
            }
        }
        
        public BOX_IDENTIFICATION_INFORMATION_ENTRY identification_information {
            get {
                return this.identification_informationField;
            }
            set {
                this.identification_informationField = value;
            }
        }
        
        public int range {
            get {
                return this.rangeField;
            }
            set {
                this.rangeField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/box_information")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="", IsNullable=false)]
    public partial class create_thumbnail_enumerationResponse {
        
        private RESULT_CODE_TYPE resultField;
        
        private int enumerationField;
        
        private bool enumerationSpecifiedField;
        
        public RESULT_CODE_TYPE result {
            get {
                return this.resultField;
            }
            set {
                this.resultField = value;
            }
        }
        
        public int enumeration {
            get {
                return this.enumerationField;
            }
            set {
                this.enumerationField = value;
            }
        }
        
        public bool enumerationSpecified {
            get {
                return this.enumerationSpecifiedField;
            }
            set {
                this.enumerationSpecifiedField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/box_information")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/box_information", IsNullable=false)]
    public partial class delete_all_boxRequest {
        
        private string typeField;
        
        public string type {
            get {
                return this.typeField;
            }
            set {
                this.typeField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/box_information")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="", IsNullable=false)]
    public partial class delete_all_boxResponse {
        
        private RESULT_CODE_TYPE resultField;
        
        public RESULT_CODE_TYPE result {
            get {
                return this.resultField;
            }
            set {
                this.resultField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/box_information")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/box_information", IsNullable=false)]
    public partial class delete_all_documentRequest {
        
        private BOX_IDENTIFICATION_INFORMATION_ENTRY identification_informationField;
        
        public BOX_IDENTIFICATION_INFORMATION_ENTRY identification_information {
            get {
                return this.identification_informationField;
            }
            set {
                this.identification_informationField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/box_information")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="", IsNullable=false)]
    public partial class delete_all_documentResponse {
        
        private RESULT_CODE_TYPE resultField;
        
        public RESULT_CODE_TYPE result {
            get {
                return this.resultField;
            }
            set {
                this.resultField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/box_information")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/box_information", IsNullable=false)]
    public partial class delete_all_pollingbox_documentRequest {
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/box_information")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="", IsNullable=false)]
    public partial class delete_all_pollingbox_documentResponse {
        
        private RESULT_CODE_TYPE resultField;
        
        public RESULT_CODE_TYPE result {
            get {
                return this.resultField;
            }
            set {
                this.resultField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/box_information")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="", IsNullable=false)]
    public partial class delete_boxResponse {
        
        private RESULT_CODE_TYPE resultField;
        
        private BOX_ID_ERROR_INFORMATION_ENTRY[] error_informationField;
        
        public RESULT_CODE_TYPE result {
            get {
                return this.resultField;
            }
            set {
                this.resultField = value;
            }
        }
        
        public BOX_ID_ERROR_INFORMATION_ENTRY[] error_information {
            get {
                return this.error_informationField;
            }
            set {
                this.error_informationField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/box_information")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/box_information", IsNullable=false)]
    public partial class delete_documentRequest {
        
        private BOX_IDENTIFICATION_INFORMATION_ENTRY identification_informationField;
        
        private string[] nameField;
        
        public BOX_IDENTIFICATION_INFORMATION_ENTRY identification_information {
            get {
                return this.identification_informationField;
            }
            set {
                this.identification_informationField = value;
            }
        }
        
        public string[] name {
            get {
                return this.nameField;
            }
            set {
                this.nameField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/box_information")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="", IsNullable=false)]
    public partial class delete_documentResponse {
        
        private RESULT_CODE_TYPE resultField;
        
        private DOCUMENT_ERROR_INFORMATION_ENTRY[] error_informationField;
        
        public RESULT_CODE_TYPE result {
            get {
                return this.resultField;
            }
            set {
                this.resultField = value;
            }
        }
        
        public DOCUMENT_ERROR_INFORMATION_ENTRY[] error_information {
            get {
                return this.error_informationField;
            }
            set {
                this.error_informationField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/box_information")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="", IsNullable=false)]
    public partial class delete_pollingbox_documentResponse {
        
        private RESULT_CODE_TYPE resultField;
        
        private DOCUMENT_ERROR_INFORMATION_ENTRY[] error_informationField;
        
        public RESULT_CODE_TYPE result {
            get {
                return this.resultField;
            }
            set {
                this.resultField = value;
            }
        }
        
        public DOCUMENT_ERROR_INFORMATION_ENTRY[] error_information {
            get {
                return this.error_informationField;
            }
            set {
                this.error_informationField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/box_information")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/box_information", IsNullable=false)]
    public partial class destroy_box_enumerationRequest {
        
        private int enumerationField;
        
        public int enumeration {
            get {
                return this.enumerationField;
            }
            set {
                this.enumerationField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/box_information")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="", IsNullable=false)]
    public partial class destroy_box_enumerationResponse {
        
        private RESULT_CODE_TYPE resultField;
        
        public RESULT_CODE_TYPE result {
            get {
                return this.resultField;
            }
            set {
                this.resultField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/box_information")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/box_information", IsNullable=false)]
    public partial class destroy_document_enumerationRequest {
        
        private int enumerationField;
        
        public int enumeration {
            get {
                return this.enumerationField;
            }
            set {
                this.enumerationField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/box_information")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="", IsNullable=false)]
    public partial class destroy_document_enumerationResponse {
        
        private RESULT_CODE_TYPE resultField;
        
        public RESULT_CODE_TYPE result {
            get {
                return this.resultField;
            }
            set {
                this.resultField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/box_information")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/box_information", IsNullable=false)]
    public partial class destroy_easybox_document_enumerationRequest {
        
        private int enumerationField;
        
        public int enumeration {
            get {
                return this.enumerationField;
            }
            set {
                this.enumerationField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/box_information")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="", IsNullable=false)]
    public partial class destroy_easybox_document_enumerationResponse {
        
        private RESULT_CODE_TYPE resultField;
        
        public RESULT_CODE_TYPE result {
            get {
                return this.resultField;
            }
            set {
                this.resultField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/box_information")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/box_information", IsNullable=false)]
    public partial class destroy_pollingbox_document_enumerationRequest {
        
        private int enumerationField;
        
        public int enumeration {
            get {
                return this.enumerationField;
            }
            set {
                this.enumerationField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/box_information")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="", IsNullable=false)]
    public partial class destroy_pollingbox_document_enumerationResponse {
        
        private RESULT_CODE_TYPE resultField;
        
        public RESULT_CODE_TYPE result {
            get {
                return this.resultField;
            }
            set {
                this.resultField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/box_information")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/box_information", IsNullable=false)]
    public partial class destroy_pollingbox_thumbnail_enumerationRequest {
        
        private int enumerationField;
        
        public int enumeration {
            get {
                return this.enumerationField;
            }
            set {
                this.enumerationField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/box_information")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="", IsNullable=false)]
    public partial class destroy_pollingbox_thumbnail_enumerationResponse {
        
        private RESULT_CODE_TYPE resultField;
        
        public RESULT_CODE_TYPE result {
            get {
                return this.resultField;
            }
            set {
                this.resultField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/box_information")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/box_information", IsNullable=false)]
    public partial class destroy_thumbnail_enumerationRequest {
        
        private int enumerationField;
        
        public int enumeration {
            get {
                return this.enumerationField;
            }
            set {
                this.enumerationField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/box_information")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="", IsNullable=false)]
    public partial class destroy_thumbnail_enumerationResponse {
        
        private RESULT_CODE_TYPE resultField;
        
        public RESULT_CODE_TYPE result {
            get {
                return this.resultField;
            }
            set {
                this.resultField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/box_information")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/box_information", IsNullable=false)]
    public partial class duplicate_documentRequest {
        
        private ON_OFF_TYPE over_writeField;
        
        private DOCUMENT_IDENTIFICATION_INFORMATION_ENTRY sourceField;
        
        private DOCUMENT_IDENTIFICATION_INFORMATION_ENTRY targetField;
        
        public ON_OFF_TYPE over_write {
            get {
                return this.over_writeField;
            }
            set {
                this.over_writeField = value;
            }
        }
        
        public DOCUMENT_IDENTIFICATION_INFORMATION_ENTRY source {
            get {
                return this.sourceField;
            }
            set {
                this.sourceField = value;
            }
        }
        
        public DOCUMENT_IDENTIFICATION_INFORMATION_ENTRY target {
            get {
                return this.targetField;
            }
            set {
                this.targetField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/box_information")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="", IsNullable=false)]
    public partial class duplicate_documentResponse {
        
        private RESULT_CODE_TYPE resultField;
        
        public RESULT_CODE_TYPE result {
            get {
                return this.resultField;
            }
            set {
                this.resultField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/box_information")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/box_information", IsNullable=false)]
    public partial class get_available_box_typeRequest {
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/box_information")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="", IsNullable=false)]
    public partial class get_available_box_typeResponse {
        
        private RESULT_CODE_TYPE resultField;
        
        private AVAILABLE_BOX_TYPE[] typeField;
        
        public RESULT_CODE_TYPE result {
            get {
                return this.resultField;
            }
            set {
                this.resultField = value;
            }
        }
        
        public AVAILABLE_BOX_TYPE[] type {
            get {
                return this.typeField;
            }
            set {
                this.typeField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/box_information")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/box_information", IsNullable=false)]
    public partial class get_box_configurationRequest {
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/box_information")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="", IsNullable=false)]
    public partial class get_box_configurationResponse {
        
        private RESULT_CODE_TYPE resultField;
        
        public RESULT_CODE_TYPE result {
            get {
                return this.resultField;
            }
            set {
                this.resultField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/box_information")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/box_information", IsNullable=false)]
    public partial class get_box_countRequest {
        
        private string typeField;
        
        public string type {
            get {
                return this.typeField;
            }
            set {
                this.typeField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/box_information")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="", IsNullable=false)]
    public partial class get_box_countResponse {
        
        private RESULT_CODE_TYPE resultField;
        
        private int countField;
        
        private bool countSpecifiedField;
        
        public RESULT_CODE_TYPE result {
            get {
                return this.resultField;
            }
            set {
                this.resultField = value;
            }
        }
        
        public int count {
            get {
                return this.countField;
            }
            set {
                this.countField = value;
            }
        }
        
        public bool countSpecified {
            get {
                return this.countSpecifiedField;
            }
            set {
                this.countSpecifiedField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/box_information")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/box_information", IsNullable=false)]
    public partial class get_box_informationRequest {
        
        private int enumerationField;
        
        public int enumeration {
            get {
                return this.enumerationField;
            }
            set {
                this.enumerationField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/box_information")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="", IsNullable=false)]
    public partial class get_box_informationResponse {
        
        private RESULT_CODE_TYPE resultField;
        
        public RESULT_CODE_TYPE result {
            get {
                return this.resultField;
            }
            set {
                this.resultField = value;
            }
        }
        
        private BOX_INFORMATION_ENTRY[] informationField;
        
        [System.Xml.Serialization.XmlElementAttribute("information")]
        public BOX_INFORMATION_ENTRY[] information {
            get {
                return this.informationField;
            }
            set {
                this.informationField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/box_information")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="", IsNullable=false)]
    public partial class get_detail_box_informationResponse {
        
        private RESULT_CODE_TYPE resultField;
        
        private BOX_INFORMATION_ENTRY[] detail_informationField;
        
        public RESULT_CODE_TYPE result {
            get {
                return this.resultField;
            }
            set {
                this.resultField = value;
            }
        }
        
        public BOX_INFORMATION_ENTRY[] detail_information {
            get {
                return this.detail_informationField;
            }
            set {
                this.detail_informationField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/box_information")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/box_information", IsNullable=false)]
    public partial class get_document_countRequest {
        
        private BOX_IDENTIFICATION_INFORMATION_ENTRY identification_informationField;
        
        public BOX_IDENTIFICATION_INFORMATION_ENTRY identification_information {
            get {
                return this.identification_informationField;
            }
            set {
                this.identification_informationField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/box_information")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="", IsNullable=false)]
    public partial class get_document_countResponse {
        
        private RESULT_CODE_TYPE resultField;
        
        private int countField;
        
        private bool countSpecifiedField;
        
        public RESULT_CODE_TYPE result {
            get {
                return this.resultField;
            }
            set {
                this.resultField = value;
            }
        }
        
        public int count {
            get {
                return this.countField;
            }
            set {
                this.countField = value;
            }
        }
        
        public bool countSpecified {
            get {
                return this.countSpecifiedField;
            }
            set {
                this.countSpecifiedField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/box_information")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/box_information", IsNullable=false)]
    public partial class get_document_informationRequest {
        
        private int enumerationField;
        
        public int enumeration {
            get {
                return this.enumerationField;
            }
            set {
                this.enumerationField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/box_information")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="", IsNullable=false)]
    public partial class get_document_informationResponse {
        
        private RESULT_CODE_TYPE resultField;
        
        private BOX_DOCUMENT_ENTRY[] document_informationField;
        
        public RESULT_CODE_TYPE result {
            get {
                return this.resultField;
            }
            set {
                this.resultField = value;
            }
        }
        
        public BOX_DOCUMENT_ENTRY[] document_information {
            get {
                return this.document_informationField;
            }
            set {
                this.document_informationField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/box_information")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/box_information", IsNullable=false)]
    public partial class get_document_previewRequest {
        
        private string document_nameField;
        
        private BOX_IDENTIFICATION_INFORMATION_ENTRY identification_informationField;
        
        private int page_numberField;
        
        public string document_name {
            get {
                return this.document_nameField;
            }
            set {
                this.document_nameField = value;
            }
        }
        
        public BOX_IDENTIFICATION_INFORMATION_ENTRY identification_information {
            get {
                return this.identification_informationField;
            }
            set {
                this.identification_informationField = value;
            }
        }
        
        public int page_number {
            get {
                return this.page_numberField;
            }
            set {
                this.page_numberField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/box_information")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="", IsNullable=false)]
    public partial class get_document_previewResponse {
        
        private RESULT_CODE_TYPE resultField;
        
        private BINARY_DOCUMENT_ENTRY preview_dataField;
        
        public RESULT_CODE_TYPE result {
            get {
                return this.resultField;
            }
            set {
                this.resultField = value;
            }
        }
        
        public BINARY_DOCUMENT_ENTRY preview_data {
            get {
                return this.preview_dataField;
            }
            set {
                this.preview_dataField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/box_information")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/box_information", IsNullable=false)]
    public partial class get_document_thumbnailRequest {
        
        private BOX_IDENTIFICATION_INFORMATION_ENTRY identification_informationField;
        
        public BOX_IDENTIFICATION_INFORMATION_ENTRY identification_information {
            get {
                return this.identification_informationField;
            }
            set {
                this.identification_informationField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/box_information")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="", IsNullable=false)]
    public partial class get_document_thumbnailResponse {
        
        private RESULT_CODE_TYPE resultField;
        
        private BINARY_DOCUMENT_ENTRY[] thumbnail_dataField;
        
        public RESULT_CODE_TYPE result {
            get {
                return this.resultField;
            }
            set {
                this.resultField = value;
            }
        }
        
        public BINARY_DOCUMENT_ENTRY[] thumbnail_data {
            get {
                return this.thumbnail_dataField;
            }
            set {
                this.thumbnail_dataField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/box_information")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/box_information", IsNullable=false)]
    public partial class get_easybox_document_countRequest {
        
        private string pathField;
        
        public string path {
            get {
                return this.pathField;
            }
            set {
                this.pathField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/box_information")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="", IsNullable=false)]
    public partial class get_easybox_document_countResponse {
        
        private RESULT_CODE_TYPE resultField;
        
        private int countField;
        
        private bool countSpecifiedField;
        
        public RESULT_CODE_TYPE result {
            get {
                return this.resultField;
            }
            set {
                this.resultField = value;
            }
        }
        
        public int count {
            get {
                return this.countField;
            }
            set {
                this.countField = value;
            }
        }
        
        public bool countSpecified {
            get {
                return this.countSpecifiedField;
            }
            set {
                this.countSpecifiedField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/box_information")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/box_information", IsNullable=false)]
    public partial class get_easybox_document_informationRequest {
        
        private int enumerationField;
        
        public int enumeration {
            get {
                return this.enumerationField;
            }
            set {
                this.enumerationField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/box_information")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="", IsNullable=false)]
    public partial class get_easybox_document_informationResponse {
        
        private RESULT_CODE_TYPE resultField;
        
        public RESULT_CODE_TYPE result {
            get {
                return this.resultField;
            }
            set {
                this.resultField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/box_information")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/box_information", IsNullable=false)]
    public partial class get_pollingbox_document_countRequest {
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/box_information")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="", IsNullable=false)]
    public partial class get_pollingbox_document_countResponse {
        
        private RESULT_CODE_TYPE resultField;
        
        private int countField;
        
        private bool countSpecifiedField;
        
        public RESULT_CODE_TYPE result {
            get {
                return this.resultField;
            }
            set {
                this.resultField = value;
            }
        }
        
        public int count {
            get {
                return this.countField;
            }
            set {
                this.countField = value;
            }
        }
        
        public bool countSpecified {
            get {
                return this.countSpecifiedField;
            }
            set {
                this.countSpecifiedField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/box_information")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/box_information", IsNullable=false)]
    public partial class get_pollingbox_document_informationRequest {
        
        private int enumerationField;
        
        public int enumeration {
            get {
                return this.enumerationField;
            }
            set {
                this.enumerationField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/box_information")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="", IsNullable=false)]
    public partial class get_pollingbox_document_informationResponse {
        
        private RESULT_CODE_TYPE resultField;
        
        private BOX_DOCUMENT_ENTRY[] document_informationField;
        
        public RESULT_CODE_TYPE result {
            get {
                return this.resultField;
            }
            set {
                this.resultField = value;
            }
        }
        
        public BOX_DOCUMENT_ENTRY[] document_information {
            get {
                return this.document_informationField;
            }
            set {
                this.document_informationField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/box_information")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/box_information", IsNullable=false)]
    public partial class get_pollingbox_document_previewRequest {
        
        private string document_nameField;
        
        private int page_numberField;
        
        public string document_name {
            get {
                return this.document_nameField;
            }
            set {
                this.document_nameField = value;
            }
        }
        
        public int page_number {
            get {
                return this.page_numberField;
            }
            set {
                this.page_numberField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/box_information")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="", IsNullable=false)]
    public partial class get_pollingbox_document_previewResponse {
        
        private RESULT_CODE_TYPE resultField;
        
        private BINARY_DOCUMENT_ENTRY preview_dataField;
        
        public RESULT_CODE_TYPE result {
            get {
                return this.resultField;
            }
            set {
                this.resultField = value;
            }
        }
        
        public BINARY_DOCUMENT_ENTRY preview_data {
            get {
                return this.preview_dataField;
            }
            set {
                this.preview_dataField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/box_information")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/box_information", IsNullable=false)]
    public partial class get_pollingbox_document_thumbnailRequest {
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/box_information")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="", IsNullable=false)]
    public partial class get_pollingbox_document_thumbnailResponse {
        
        private RESULT_CODE_TYPE resultField;
        
        private BINARY_DOCUMENT_ENTRY[] thumbnail_dataField;
        
        public RESULT_CODE_TYPE result {
            get {
                return this.resultField;
            }
            set {
                this.resultField = value;
            }
        }
        
        public BINARY_DOCUMENT_ENTRY[] thumbnail_data {
            get {
                return this.thumbnail_dataField;
            }
            set {
                this.thumbnail_dataField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/box_information")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/box_information", IsNullable=false)]
    public partial class get_pollingbox_informationRequest {
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/box_information")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="", IsNullable=false)]
    public partial class get_pollingbox_informationResponse {
        
        private RESULT_CODE_TYPE resultField;
        
        private POLLINGBOX_INFORMATION_ENTRY informationField;
        
        public RESULT_CODE_TYPE result {
            get {
                return this.resultField;
            }
            set {
                this.resultField = value;
            }
        }
        
        public POLLINGBOX_INFORMATION_ENTRY information {
            get {
                return this.informationField;
            }
            set {
                this.informationField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/box_information")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/box_information", IsNullable=false)]
    public partial class get_pollingbox_thumbnail_countRequest {
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/box_information")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="", IsNullable=false)]
    public partial class get_pollingbox_thumbnail_countResponse {
        
        private RESULT_CODE_TYPE resultField;
        
        private int countField;
        
        private bool countSpecifiedField;
        
        public RESULT_CODE_TYPE result {
            get {
                return this.resultField;
            }
            set {
                this.resultField = value;
            }
        }
        
        public int count {
            get {
                return this.countField;
            }
            set {
                this.countField = value;
            }
        }
        
        public bool countSpecified {
            get {
                return this.countSpecifiedField;
            }
            set {
                this.countSpecifiedField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/box_information")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/box_information", IsNullable=false)]
    public partial class get_pollingbox_thumbnail_imageRequest {
        
        private int enumerationField;
        
        public int enumeration {
            get {
                return this.enumerationField;
            }
            set {
                this.enumerationField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/box_information")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="", IsNullable=false)]
    public partial class get_pollingbox_thumbnail_imageResponse {
        
        private RESULT_CODE_TYPE resultField;
        
        public RESULT_CODE_TYPE result {
            get {
                return this.resultField;
            }
            set {
                this.resultField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/box_information")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/box_information", IsNullable=false)]
    public partial class get_service_informationRequest {
    }
    

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/box_information")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="", IsNullable=false)]
    public partial class get_service_informationResponse {

        private RESULT_CODE_TYPE resultField;

        private string informationField;

        private string versionField;

        private string release_dateField;

        private string model_nameField;

        /// <remarks/>
        public RESULT_CODE_TYPE result {
            get {
                return this.resultField;
            }
            set {
                this.resultField = value;
            }
        }

        /// <remarks/>
        public string information {
            get {
                return this.informationField;
            }
            set {
                this.informationField = value;
            }
        }

        /// <remarks/>
        public string version {
            get {
                return this.versionField;
            }
            set {
                this.versionField = value;
            }
        }

        /// <remarks/>
        public string release_date {
            get {
                return this.release_dateField;
            }
            set {
                this.release_dateField = value;
            }
        }

        /// <remarks/>
        public string model_name {
            get {
                return this.model_nameField;
            }
            set {
                this.model_nameField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/box_information")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/box_information", IsNullable=false)]
    public partial class get_thumbnail_countRequest {
        
        private BOX_IDENTIFICATION_INFORMATION_ENTRY identification_informationField;
        
        public BOX_IDENTIFICATION_INFORMATION_ENTRY identification_information {
            get {
                return this.identification_informationField;
            }
            set {
                this.identification_informationField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/box_information")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="", IsNullable=false)]
    public partial class get_thumbnail_countResponse {
        
        private RESULT_CODE_TYPE resultField;
        
        private int countField;
        
        private bool countSpecifiedField;
        
        public RESULT_CODE_TYPE result {
            get {
                return this.resultField;
            }
            set {
                this.resultField = value;
            }
        }
        
        public int count {
            get {
                return this.countField;
            }
            set {
                this.countField = value;
            }
        }
        
        public bool countSpecified {
            get {
                return this.countSpecifiedField;
            }
            set {
                this.countSpecifiedField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/box_information")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/box_information", IsNullable=false)]
    public partial class get_thumbnail_imageRequest {
        
        private int enumerationField;
        
        public int enumeration {
            get {
                return this.enumerationField;
            }
            set {
                this.enumerationField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/box_information")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="", IsNullable=false)]
    public partial class get_thumbnail_imageResponse {
        
        private RESULT_CODE_TYPE resultField;
        
        public RESULT_CODE_TYPE result {
            get {
                return this.resultField;
            }
            set {
                this.resultField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/box_information")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/box_information", IsNullable=false)]
    public partial class get_user_box_maximum_quota_sizeRequest {
        
        private int numberField;
        
        private bool numberSpecifiedField;
        
        public int number {
            get {
                return this.numberField;
            }
            set {
                this.numberField = value;
            }
        }
        
        public bool numberSpecified {
            get {
                return this.numberSpecifiedField;
            }
            set {
                this.numberSpecifiedField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/box_information")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="", IsNullable=false)]
    public partial class get_user_box_maximum_quota_sizeResponse {
        
        private RESULT_CODE_TYPE resultField;
        
        private int sizeField;
        
        private bool sizeSpecifiedField;
        
        public RESULT_CODE_TYPE result {
            get {
                return this.resultField;
            }
            set {
                this.resultField = value;
            }
        }
        
        public int size {
            get {
                return this.sizeField;
            }
            set {
                this.sizeField = value;
            }
        }
        
        public bool sizeSpecified {
            get {
                return this.sizeSpecifiedField;
            }
            set {
                this.sizeSpecifiedField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/box_information")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/box_information", IsNullable=false)]
    public partial class move_documentRequest {
        
        private ON_OFF_TYPE over_writeField;
        
        private DOCUMENT_IDENTIFICATION_INFORMATION_ENTRY sourceField;
        
        private DOCUMENT_IDENTIFICATION_INFORMATION_ENTRY targetField;
        
        public ON_OFF_TYPE over_write {
            get {
                return this.over_writeField;
            }
            set {
                this.over_writeField = value;
            }
        }
        
        public DOCUMENT_IDENTIFICATION_INFORMATION_ENTRY source {
            get {
                return this.sourceField;
            }
            set {
                this.sourceField = value;
            }
        }
        
        public DOCUMENT_IDENTIFICATION_INFORMATION_ENTRY target {
            get {
                return this.targetField;
            }
            set {
                this.targetField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/box_information")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="", IsNullable=false)]
    public partial class move_documentResponse {
        
        private RESULT_CODE_TYPE resultField;
        
        public RESULT_CODE_TYPE result {
            get {
                return this.resultField;
            }
            set {
                this.resultField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/box_information")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/box_information", IsNullable=false)]
    public partial class search_box_by_nameRequest {
        
        private string informationField;
        
        public string information {
            get {
                return this.informationField;
            }
            set {
                this.informationField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/box_information")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="", IsNullable=false)]
    public partial class search_box_by_nameResponse {
        
        private RESULT_CODE_TYPE resultField;
        
        public RESULT_CODE_TYPE result {
            get {
                return this.resultField;
            }
            set {
                this.resultField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/box_information")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/box_information", IsNullable=false)]
    public partial class search_document_by_nameRequest {
        
        private BOX_IDENTIFICATION_INFORMATION_ENTRY identification_informationField;
        
        private string nameField;
        
        public BOX_IDENTIFICATION_INFORMATION_ENTRY identification_information {
            get {
                return this.identification_informationField;
            }
            set {
                this.identification_informationField = value;
            }
        }
        
        public string name {
            get {
                return this.nameField;
            }
            set {
                this.nameField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/box_information")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="", IsNullable=false)]
    public partial class search_document_by_nameResponse {
        
        private RESULT_CODE_TYPE resultField;
        
        public RESULT_CODE_TYPE result {
            get {
                return this.resultField;
            }
            set {
                this.resultField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/box_information")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/box_information", IsNullable=false)]
    public partial class search_easybox_document_by_nameRequest {
        
        private string nameField;
        
        private string pathField;
        
        public string name {
            get {
                return this.nameField;
            }
            set {
                this.nameField = value;
            }
        }
        
        public string path {
            get {
                return this.pathField;
            }
            set {
                this.pathField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/box_information")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="", IsNullable=false)]
    public partial class search_easybox_document_by_nameResponse {
        
        private RESULT_CODE_TYPE resultField;
        
        public RESULT_CODE_TYPE result {
            get {
                return this.resultField;
            }
            set {
                this.resultField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/box_information")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/box_information", IsNullable=false)]
    public partial class search_pollingbox_document_by_nameRequest {
        
        private string nameField;
        
        public string name {
            get {
                return this.nameField;
            }
            set {
                this.nameField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/box_information")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="", IsNullable=false)]
    public partial class search_pollingbox_document_by_nameResponse {
        
        private RESULT_CODE_TYPE resultField;
        
        public RESULT_CODE_TYPE result {
            get {
                return this.resultField;
            }
            set {
                this.resultField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/box_information")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/box_information", IsNullable=false)]
    public partial class set_box_configurationRequest {
        
        private string settingField;
        
        public string setting {
            get {
                return this.settingField;
            }
            set {
                this.settingField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/box_information")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="", IsNullable=false)]
    public partial class set_box_configurationResponse {
        
        private RESULT_CODE_TYPE resultField;
        
        public RESULT_CODE_TYPE result {
            get {
                return this.resultField;
            }
            set {
                this.resultField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/box_information")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="", IsNullable=false)]
    public partial class update_box_informationResponse {
        
        private RESULT_CODE_TYPE resultField;
        
        private BOX_COMMON_ERROR_INFORMATION_ENTRY[] error_informationField;
        
        public RESULT_CODE_TYPE result {
            get {
                return this.resultField;
            }
            set {
                this.resultField = value;
            }
        }
        
        public BOX_COMMON_ERROR_INFORMATION_ENTRY[] error_information {
            get {
                return this.error_informationField;
            }
            set {
                this.error_informationField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/box_information")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/box_information", IsNullable=false)]
    public partial class update_document_informationRequest {
        
        private BOX_DOCUMENT_UPDATE_INFORMATION_ENTRY[] document_update_informationField;
        
        private BOX_IDENTIFICATION_INFORMATION_ENTRY identification_informationField;
        
        public BOX_DOCUMENT_UPDATE_INFORMATION_ENTRY[] document_update_information {
            get {
                return this.document_update_informationField;
            }
            set {
                this.document_update_informationField = value;
            }
        }
        
        public BOX_IDENTIFICATION_INFORMATION_ENTRY identification_information {
            get {
                return this.identification_informationField;
            }
            set {
                this.identification_informationField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/box_information")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="", IsNullable=false)]
    public partial class update_document_informationResponse {
        
        private RESULT_CODE_TYPE resultField;
        
        public RESULT_CODE_TYPE result {
            get {
                return this.resultField;
            }
            set {
                this.resultField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/box_information")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="", IsNullable=false)]
    public partial class update_pollingbox_document_informationResponse {
        
        private RESULT_CODE_TYPE resultField;
        
        public RESULT_CODE_TYPE result {
            get {
                return this.resultField;
            }
            set {
                this.resultField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/box_information")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/box_information", IsNullable=false)]
    public partial class update_pollingbox_informationRequest {
        
        private POLLINGBOX_INFORMATION_ENTRY informationField;
        
        public POLLINGBOX_INFORMATION_ENTRY information {
            get {
                return this.informationField;
            }
            set {
                this.informationField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/box_information")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="", IsNullable=false)]
    public partial class update_pollingbox_informationResponse {
        
        private RESULT_CODE_TYPE resultField;
        
        public RESULT_CODE_TYPE result {
            get {
                return this.resultField;
            }
            set {
                this.resultField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/box_information")]
    public partial class BOX_COMMON_ENTRY {
        
        private string nameField;
        
        private int numberField;
        
        private bool numberSpecifiedField;
        
        private string ownerField;
        
        private OWNER_TYPE owner_typeField;
        
        private bool owner_typeSpecifiedField;
        
        private string owner_domainField;
        
        private BOX_PERMISSION_SETTING_TYPE permission_settingField;
        
        private bool permission_settingSpecifiedField;
        
        private BOX_TYPE typeField;
        
        private bool typeSpecifiedField;
        
        public string name {
            get {
                return this.nameField;
            }
            set {
                this.nameField = value;
            }
        }
        
        public int number {
            get {
                return this.numberField;
            }
            set {
                this.numberField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool numberSpecified {
            get {
                return this.numberSpecifiedField;
            }
            set {
                this.numberSpecifiedField = value;
            }
        }
        
        public string owner {
            get {
                return this.ownerField;
            }
            set {
                this.ownerField = value;
            }
        }
        
        public OWNER_TYPE owner_type {
            get {
                return this.owner_typeField;
            }
            set {
                this.owner_typeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool owner_typeSpecified {
            get {
                return this.owner_typeSpecifiedField;
            }
            set {
                this.owner_typeSpecifiedField = value;
            }
        }
        
        public string owner_domain {
            get {
                return this.owner_domainField;
            }
            set {
                this.owner_domainField = value;
            }
        }
        
        public BOX_PERMISSION_SETTING_TYPE permission_setting {
            get {
                return this.permission_settingField;
            }
            set {
                this.permission_settingField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool permission_settingSpecified {
            get {
                return this.permission_settingSpecifiedField;
            }
            set {
                this.permission_settingSpecifiedField = value;
            }
        }
        
        public BOX_TYPE type {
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
                return this.typeSpecifiedField;
            }
            set {
                this.typeSpecifiedField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/box_information")]
    public partial class BOX_INFORMATION_ENTRY {
        
        private BOX_COMMON_ENTRY commonField;
        
        private string passwordField;
        
        private int quota_sizeField;
        
        private bool quota_sizeSpecifiedField;
        
        private int used_sizeField;
        
        private ON_OFF_TYPE auto_document_deleteField;
        
        private bool auto_document_deleteSpecifiedField;
        
        private int storage_periodField;
        
        private bool storage_periodSpecifiedField;
        
        private ON_OFF_TYPE over_writeField;
        
        private bool over_writeSpecifiedField;
        
        private string sub_addressField;
        
        private ON_OFF_TYPE delete_after_printedField;
        
        private bool delete_after_printedSpecifiedField;
        
        public BOX_COMMON_ENTRY common {
            get {
                return this.commonField;
            }
            set {
                this.commonField = value;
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
        
        public int quota_size {
            get {
                return this.quota_sizeField;
            }
            set {
                this.quota_sizeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool quota_sizeSpecified {
            get {
                return this.quota_sizeSpecifiedField;
            }
            set {
                this.quota_sizeSpecifiedField = value;
            }
        }
        
        public int used_size {
            get {
                return this.used_sizeField;
            }
            set {
                this.used_sizeField = value;
            }
        }
        
        public ON_OFF_TYPE auto_document_delete {
            get {
                return this.auto_document_deleteField;
            }
            set {
                this.auto_document_deleteField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool auto_document_deleteSpecified {
            get {
                return this.auto_document_deleteSpecifiedField;
            }
            set {
                this.auto_document_deleteSpecifiedField = value;
            }
        }
        
        public int storage_period {
            get {
                return this.storage_periodField;
            }
            set {
                this.storage_periodField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool storage_periodSpecified {
            get {
                return this.storage_periodSpecifiedField;
            }
            set {
                this.storage_periodSpecifiedField = value;
            }
        }
        
        public ON_OFF_TYPE over_write {
            get {
                return this.over_writeField;
            }
            set {
                this.over_writeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool over_writeSpecified {
            get {
                return this.over_writeSpecifiedField;
            }
            set {
                this.over_writeSpecifiedField = value;
            }
        }
        
        public string sub_address {
            get {
                return this.sub_addressField;
            }
            set {
                this.sub_addressField = value;
            }
        }
        
        public ON_OFF_TYPE delete_after_printed {
            get {
                return this.delete_after_printedField;
            }
            set {
                this.delete_after_printedField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool delete_after_printedSpecified {
            get {
                return this.delete_after_printedSpecifiedField;
            }
            set {
                this.delete_after_printedSpecifiedField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/box_information")]
    public partial class BOX_REFERENCE_ENTRY {
        
        private BOX_COMMON_ENTRY commonField;
        
        private ACCESS_PERMISSION_TYPE access_permissionField;
        
        public BOX_COMMON_ENTRY common {
            get {
                return this.commonField;
            }
            set {
                this.commonField = value;
            }
        }
        
        public ACCESS_PERMISSION_TYPE access_permission {
            get {
                return this.access_permissionField;
            }
            set {
                this.access_permissionField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/box_information")]
    public partial class BOX_INDICATOR_ENTRY {
        
        private object ItemField;
        
        [System.Xml.Serialization.XmlElementAttribute("number", typeof(int))]
        public object Item {
            get {
                return this.ItemField;
            }
            set {
                this.ItemField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/box_information")]
    public partial class BOX_DOCUMENT_COMMON_ENTRY {
        
        private string nameField;
        
        private DATE_TIME_ENTRY register_dateField;
        
        private int page_countField;
        
        private string paper_sizeField;
        
        private BOX_RESOLUTION_TYPE resolutionField;
        
        public string name {
            get {
                return this.nameField;
            }
            set {
                this.nameField = value;
            }
        }
        
        public DATE_TIME_ENTRY register_date {
            get {
                return this.register_dateField;
            }
            set {
                this.register_dateField = value;
            }
        }
        
        public int page_count {
            get {
                return this.page_countField;
            }
            set {
                this.page_countField = value;
            }
        }
        
        public string paper_size {
            get {
                return this.paper_sizeField;
            }
            set {
                this.paper_sizeField = value;
            }
        }
        
        public BOX_RESOLUTION_TYPE resolution {
            get {
                return this.resolutionField;
            }
            set {
                this.resolutionField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/box_information")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/box_information", IsNullable=false)]
    public partial class get_detail_box_informationRequest {
        
        private BOX_IDENTIFICATION_INFORMATION_ENTRY[] identification_informationField;
        
        [System.Xml.Serialization.XmlElementAttribute("identification_information")]
        public BOX_IDENTIFICATION_INFORMATION_ENTRY[] identification_information {
            get {
                return this.identification_informationField;
            }
            set {
                this.identification_informationField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/box_information")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/box_information", IsNullable=false)]
    public partial class update_box_informationRequest {
        
        private BOX_UPDATE_INFORMATION_ENTRY[] informationField;
        
        [System.Xml.Serialization.XmlElementAttribute("information")]
        public BOX_UPDATE_INFORMATION_ENTRY[] information {
            get {
                return this.informationField;
            }
            set {
                this.informationField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/box_information")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/box_information", IsNullable=false)]
    public partial class delete_boxRequest {
        
        private BOX_IDENTIFICATION_INFORMATION_ENTRY[] identification_informationField;
        
        [System.Xml.Serialization.XmlElementAttribute("identification_information")]
        public BOX_IDENTIFICATION_INFORMATION_ENTRY[] identification_information {
            get {
                return this.identification_informationField;
            }
            set {
                this.identification_informationField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/box_information")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/box_information", IsNullable=false)]
    public partial class delete_pollingbox_documentRequest {
        
        private string[] nameField;
        
        [System.Xml.Serialization.XmlElementAttribute("name")]
        public string[] name {
            get {
                return this.nameField;
            }
            set {
                this.nameField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/box_information")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/box_information", IsNullable=false)]
    public partial class update_pollingbox_document_informationRequest {
        
        private BOX_DOCUMENT_UPDATE_INFORMATION_ENTRY[] document_update_informationField;
        
        [System.Xml.Serialization.XmlElementAttribute("document_update_information")]
        public BOX_DOCUMENT_UPDATE_INFORMATION_ENTRY[] document_update_information {
            get {
                return this.document_update_informationField;
            }
            set {
                this.document_update_informationField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/box_information")]
    public enum OWNER_TYPE {
        
        user_name,
        
        group_name,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/box_information")]
    public enum BOX_PERMISSION_SETTING_TYPE {
        
        PRIVATE,
        
        PUBLIC,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/box_information")]
    public enum ACCESS_PERMISSION_TYPE {
        
        required,
        
        not_required,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/box_information")]
    public enum BOX_DOCUMENT_FORM_TYPE {
        
        color,
        
        grayscale,
        
        monochrome,
        
        mixed,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/box_information")]
    public enum BOX_RESOLUTION_TYPE {
        
        [System.Xml.Serialization.XmlEnumAttribute("200x100")]
        Item200x100,
        
        [System.Xml.Serialization.XmlEnumAttribute("200x200")]
        Item200x200,
        
        [System.Xml.Serialization.XmlEnumAttribute("200x400")]
        Item200x400,
        
        [System.Xml.Serialization.XmlEnumAttribute("300x300")]
        Item300x300,
        
        [System.Xml.Serialization.XmlEnumAttribute("400x400")]
        Item400x400,
        
        [System.Xml.Serialization.XmlEnumAttribute("600x600")]
        Item600x600,
        
        [System.Xml.Serialization.XmlEnumAttribute("1200x1200")]
        Item1200x1200,
        
        mixed,
    }
}
