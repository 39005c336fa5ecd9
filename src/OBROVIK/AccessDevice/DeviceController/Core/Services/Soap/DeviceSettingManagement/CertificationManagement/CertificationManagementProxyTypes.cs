#pragma warning disable 1591

namespace OBROVIK.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.CertificationManagement {
    using System.CodeDom.Compiler;
    using System.Xml.Serialization;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/certificate_management")]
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
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/certificate_management")]
    public partial class CERTIFICATE_AND_PROTOCOL_COMBINATION_ENTRY {

        public DEVICE_CERTIFICATE_INSTALLATION_AREA_TYPE certificate { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("protocol")]
        public ASSIGNMENT_PROTOCOL_TYPE[] protocol { get; set; }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/certificate_management")]
    public partial class CREATE_CSR_ENTRY {
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/certificate_management")]
    public enum DEVICE_CERTIFICATE_INSTALLATION_AREA_TYPE {
        
        DEVICE_1,
        DEVICE_2,
        DEVICE_3,
        DEVICE_4,
        DEVICE_5,
        CLIENT_TLS,
        ICS_STORE,
    }

    // The areas, statuses, categories and protocols below are in the order of the domain model's enums
    // (RootCertificateInstallationAreaType, AssignmentProtocolType as 1 << value), which CertificateController casts to.
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/certificate_management")]
    public enum ROOT_CERTIFICATE_INSTALLATION_AREA_TYPE {
        ROOT_1,
        ROOT_2,
        ROOT_3,
        ROOT_4,
        ROOT_5,
    }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/certificate_management")]
    public enum ASSIGNMENT_PROTOCOL_TYPE {
        ASSIGNMENT_PROTOCOL_NONE,
        ASSIGNMENT_PROTOCOL_IPSEC,
        ASSIGNMENT_PROTOCOL_THINPRINT,
        ASSIGNMENT_PROTOCOL_WIFI,
        ASSIGNMENT_PROTOCOL_DSM_SCAN,
        ASSIGNMENT_PROTOCOL_ESCL_SSL,
        ASSIGNMENT_PROTOCOL_USB_CONNECTION,
    }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/certificate_management")]
    public enum CERTIFICATE_STATUS_TYPE {
        CERTIFICATE_STATUS_NONE,
        CERTIFICATE_STATUS_ACTIVE,
    }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/certificate_management")]
    public enum DEVICE_CERTIFICATE_CATEGORY_TYPE {
        DEVICE_CERTIFICATE_CATEGORY_SELF,
        DEVICE_CERTIFICATE_CATEGORY_CA_ISSUED,
    }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/certificate_management")]
    public enum RESULT_CODE_TYPE {
        RESULT_CODE_SUCCESS,
        RESULT_CODE_CANT_DEL_USED,
        RESULT_CODE_CANT_IMPORT,
        RESULT_CODE_IMPORT_UNSUCCESS,
        RESULT_CODE_INVALID_CERT,
        RESULT_CODE_NO_SPACE_AREA,
    }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/certificate_management")]
    public partial class DEVICE_CERTIFICATE_STATUS_ENTRY {

        public DEVICE_CERTIFICATE_INSTALLATION_AREA_TYPE installation_area { get; set; }

        public CERTIFICATE_STATUS_TYPE status { get; set; }

        public DEVICE_CERTIFICATE_CATEGORY_TYPE category { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool categorySpecified { get; set; }

        public System.DateTime? expiration { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("assignment_protocol")]
        public ASSIGNMENT_PROTOCOL_TYPE[] assignment_protocol { get; set; }
    }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/certificate_management")]
    public partial class ROOT_CERTIFICATE_STATUS_ENTRY {

        public ROOT_CERTIFICATE_INSTALLATION_AREA_TYPE installation_area { get; set; }

        public CERTIFICATE_STATUS_TYPE status { get; set; }

        public System.DateTime? expiration { get; set; }
    }
    
    public interface ICertificateManagementService {

        string Url { get; set; }

        int Timeout { get; set; }

        OBROVIK.AccessDevice.DeviceController.Core.Services.Soap.AuthenticationAuthorization.USERTOKEN_ENTRY UserToken { get; set; }
        
        get_service_informationResponse get_service_information(get_service_informationRequest get_service_informationRequest);
        
        get_device_certificate_statusResponse get_device_certificate_status(get_device_certificate_statusRequest get_device_certificate_statusRequest);
        
        assign_device_certificate_to_protocolResponse assign_device_certificate_to_protocol(CERTIFICATE_AND_PROTOCOL_COMBINATION_ENTRY[] assign_device_certificate_to_protocolRequest);
        
        create_self_certificateResponse create_self_certificate(create_self_certificateRequest create_self_certificateRequest);
        
        update_self_certificateResponse update_self_certificate(update_self_certificateRequest update_self_certificateRequest);
        
        export_self_certificateResponse export_self_certificate(export_self_certificateRequest export_self_certificateRequest);
        
        delete_self_certificateResponse delete_self_certificate(delete_self_certificateRequest delete_self_certificateRequest);
        
        import_ca_issued_certificateResponse import_ca_issued_certificate(import_ca_issued_certificateRequest import_ca_issued_certificateRequest);
        
        delete_ca_issued_certificateResponse delete_ca_issued_certificate(delete_ca_issued_certificateRequest delete_ca_issued_certificateRequest);
        
        get_ca_issued_certificate_view_dataResponse get_ca_issued_certificate_view_data(get_ca_issued_certificate_view_dataRequest get_ca_issued_certificate_view_dataRequest);
        
        get_root_certificate_statusResponse get_root_certificate_status(get_root_certificate_statusRequest get_root_certificate_statusRequest);
        
        import_root_certificateResponse import_root_certificate(import_root_certificateRequest import_root_certificateRequest);
        
        delete_root_certificateResponse delete_root_certificate(delete_root_certificateRequest delete_root_certificateRequest);
        
        get_root_certificate_view_dataResponse get_root_certificate_view_data(get_root_certificate_view_dataRequest get_root_certificate_view_dataRequest);
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/certificate_management")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="", IsNullable=false)]
    public partial class assign_device_certificate_to_protocolResponse {
        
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
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/certificate_management")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/certificate_management", IsNullable=false)]
    public partial class create_self_certificateRequest {
        
        private string informationField;
        
        private DEVICE_CERTIFICATE_INSTALLATION_AREA_TYPE installation_areaField;
        
        public string information {
            get {
                return this.informationField;
            }
            set {
                this.informationField = value;
            }
        }
        
        public DEVICE_CERTIFICATE_INSTALLATION_AREA_TYPE installation_area {
            get {
                return this.installation_areaField;
            }
            set {
                this.installation_areaField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/certificate_management")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="", IsNullable=false)]
    public partial class create_self_certificateResponse {
        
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
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/certificate_management")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/certificate_management", IsNullable=false)]
    public partial class delete_ca_issued_certificateRequest {
        
        private DEVICE_CERTIFICATE_INSTALLATION_AREA_TYPE installation_areaField;
        
        public DEVICE_CERTIFICATE_INSTALLATION_AREA_TYPE installation_area {
            get {
                return this.installation_areaField;
            }
            set {
                this.installation_areaField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/certificate_management")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="", IsNullable=false)]
    public partial class delete_ca_issued_certificateResponse {
        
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
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/certificate_management")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/certificate_management", IsNullable=false)]
    public partial class delete_root_certificateRequest {
        
        private ROOT_CERTIFICATE_INSTALLATION_AREA_TYPE installation_areaField;
        
        public ROOT_CERTIFICATE_INSTALLATION_AREA_TYPE installation_area {
            get {
                return this.installation_areaField;
            }
            set {
                this.installation_areaField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/certificate_management")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="", IsNullable=false)]
    public partial class delete_root_certificateResponse {
        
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
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/certificate_management")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/certificate_management", IsNullable=false)]
    public partial class delete_self_certificateRequest {
        
        private DEVICE_CERTIFICATE_INSTALLATION_AREA_TYPE installation_areaField;
        
        public DEVICE_CERTIFICATE_INSTALLATION_AREA_TYPE installation_area {
            get {
                return this.installation_areaField;
            }
            set {
                this.installation_areaField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/certificate_management")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="", IsNullable=false)]
    public partial class delete_self_certificateResponse {
        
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
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/certificate_management")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/certificate_management", IsNullable=false)]
    public partial class export_self_certificateRequest {
        
        private DEVICE_CERTIFICATE_INSTALLATION_AREA_TYPE installation_areaField;
        
        public DEVICE_CERTIFICATE_INSTALLATION_AREA_TYPE installation_area {
            get {
                return this.installation_areaField;
            }
            set {
                this.installation_areaField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/certificate_management")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="", IsNullable=false)]
    public partial class export_self_certificateResponse {
        
        private RESULT_CODE_TYPE resultField;
        
        public RESULT_CODE_TYPE result {
            get {
                return this.resultField;
            }
            set {
                this.resultField = value;
            }
        }

        public BINARY_DATA_TYPE data { get; set; }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/certificate_management")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/certificate_management", IsNullable=false)]
    public partial class get_ca_issued_certificate_view_dataRequest {
        
        private DEVICE_CERTIFICATE_INSTALLATION_AREA_TYPE installation_areaField;
        
        public DEVICE_CERTIFICATE_INSTALLATION_AREA_TYPE installation_area {
            get {
                return this.installation_areaField;
            }
            set {
                this.installation_areaField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/certificate_management")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="", IsNullable=false)]
    public partial class get_ca_issued_certificate_view_dataResponse {
        
        private RESULT_CODE_TYPE resultField;
        
        public RESULT_CODE_TYPE result {
            get {
                return this.resultField;
            }
            set {
                this.resultField = value;
            }
        }

        public BINARY_DATA_TYPE data { get; set; }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/certificate_management")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/certificate_management", IsNullable=false)]
    public partial class get_device_certificate_statusRequest {
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/certificate_management")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="", IsNullable=false)]
    public partial class get_device_certificate_statusResponse {
        
        private RESULT_CODE_TYPE resultField;
        
        public RESULT_CODE_TYPE result {
            get {
                return this.resultField;
            }
            set {
                this.resultField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute("information")]
        public DEVICE_CERTIFICATE_STATUS_ENTRY[] information { get; set; }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/certificate_management")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/certificate_management", IsNullable=false)]
    public partial class get_root_certificate_statusRequest {
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/certificate_management")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="", IsNullable=false)]
    public partial class get_root_certificate_statusResponse {
        
        private RESULT_CODE_TYPE resultField;
        
        public RESULT_CODE_TYPE result {
            get {
                return this.resultField;
            }
            set {
                this.resultField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute("information")]
        public ROOT_CERTIFICATE_STATUS_ENTRY[] information { get; set; }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/certificate_management")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/certificate_management", IsNullable=false)]
    public partial class get_root_certificate_view_dataRequest {
        
        private ROOT_CERTIFICATE_INSTALLATION_AREA_TYPE installation_areaField;
        
        public ROOT_CERTIFICATE_INSTALLATION_AREA_TYPE installation_area {
            get {
                return this.installation_areaField;
            }
            set {
                this.installation_areaField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/certificate_management")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="", IsNullable=false)]
    public partial class get_root_certificate_view_dataResponse {
        
        private RESULT_CODE_TYPE resultField;
        
        public RESULT_CODE_TYPE result {
            get {
                return this.resultField;
            }
            set {
                this.resultField = value;
            }
        }

        public BINARY_DATA_TYPE data { get; set; }
    }
    

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/certificate_management")]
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
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/certificate_management")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/certificate_management", IsNullable=false)]
    public partial class import_ca_issued_certificateRequest {
        
        private BINARY_DATA_TYPE dataField;
        
        private DEVICE_CERTIFICATE_INSTALLATION_AREA_TYPE installation_areaField;
        
        private string passwordField;
        
        public BINARY_DATA_TYPE data {
            get {
                return this.dataField;
            }
            set {
                this.dataField = value;
            }
        }
        
        public DEVICE_CERTIFICATE_INSTALLATION_AREA_TYPE installation_area {
            get {
                return this.installation_areaField;
            }
            set {
                this.installation_areaField = value;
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
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/certificate_management")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="", IsNullable=false)]
    public partial class import_ca_issued_certificateResponse {
        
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
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/certificate_management")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/certificate_management", IsNullable=false)]
    public partial class import_root_certificateRequest {
        
        private BINARY_DATA_TYPE dataField;
        
        private ROOT_CERTIFICATE_INSTALLATION_AREA_TYPE installation_areaField;
        
        public BINARY_DATA_TYPE data {
            get {
                return this.dataField;
            }
            set {
                this.dataField = value;
            }
        }
        
        public ROOT_CERTIFICATE_INSTALLATION_AREA_TYPE installation_area {
            get {
                return this.installation_areaField;
            }
            set {
                this.installation_areaField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/certificate_management")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="", IsNullable=false)]
    public partial class import_root_certificateResponse {
        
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
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/certificate_management")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/certificate_management", IsNullable=false)]
    public partial class update_self_certificateRequest {
        
        private string expirationField;
        
        private DEVICE_CERTIFICATE_INSTALLATION_AREA_TYPE installation_areaField;
        
        public string expiration {
            get {
                return this.expirationField;
            }
            set {
                this.expirationField = value;
            }
        }
        
        public DEVICE_CERTIFICATE_INSTALLATION_AREA_TYPE installation_area {
            get {
                return this.installation_areaField;
            }
            set {
                this.installation_areaField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/certificate_management")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="", IsNullable=false)]
    public partial class update_self_certificateResponse {
        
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
}
