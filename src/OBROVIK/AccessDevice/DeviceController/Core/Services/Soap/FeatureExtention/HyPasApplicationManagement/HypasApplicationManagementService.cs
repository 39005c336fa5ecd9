using System;
using System.CodeDom.Compiler;
using System.Diagnostics;
using System.Xml.Serialization;
using OBROVIK.AccessDevice.DeviceController.Core.Services.Soap.AuthenticationAuthorization;

namespace OBROVIK.AccessDevice.DeviceController.Core.Services.Soap.FeatureExtention.HyPasApplicationManagement
{
    [GeneratedCodeAttribute("wsdl", "4.0.30319.17929")]
    [DebuggerStepThroughAttribute()]
    public class HypasApplicationManagementService : Adaptors.Soap.SoapClientService, IHypasApplicationManagementService
    {

        public USERTOKEN_ENTRY UserToken { get; set; }

        public const string @namespace = "http://www.jalrovikmita.com/ws/km-wsdl/extension/hypas_application_management";
        const string prefix = "ns1";

        public HypasApplicationManagementService() : base("http://127.0.0.1:9090/ws/km-wsdl/extension/hypas_application_management")
        {
        }

        [return: System.Xml.Serialization.XmlElementAttribute("get_service_informationResponse", Namespace="http://www.jalrovikmita.com/ws/km-wsdl/extension/hypas_application_management")]
        public get_service_informationResponse get_service_information([System.Xml.Serialization.XmlElementAttribute(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/extension/hypas_application_management")] get_service_informationRequest get_service_informationRequest)
        {
            var soapRequest = new Adaptors.Soap.SoapRequest(prefix, "get_service_information", @namespace, UserToken.token);
            var response = Invoke(soapRequest, typeof(get_service_informationResponse));
            return (get_service_informationResponse)response;
        }

        [return: System.Xml.Serialization.XmlElementAttribute("install_hypas_applicationResponse", Namespace="http://www.jalrovikmita.com/ws/km-wsdl/extension/hypas_application_management")]
        public install_hypas_applicationResponse install_hypas_application([System.Xml.Serialization.XmlElementAttribute(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/extension/hypas_application_management")] install_hypas_applicationRequest install_hypas_applicationRequest)
        {
            var soapRequest = new Adaptors.Soap.SoapRequest(prefix, "install_hypas_application", @namespace, UserToken.token);
            soapRequest.addParam(prefix, @namespace, "application_data", install_hypas_applicationRequest.application_data);
            var response = Invoke(soapRequest, typeof(install_hypas_applicationResponse));
            return (install_hypas_applicationResponse)response;
        }

        [return: System.Xml.Serialization.XmlElementAttribute("check_hypas_application_install_statusResponse", Namespace="http://www.jalrovikmita.com/ws/km-wsdl/extension/hypas_application_management")]
        public check_hypas_application_install_statusResponse check_hypas_application_install_status([System.Xml.Serialization.XmlElementAttribute(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/extension/hypas_application_management")] check_hypas_application_install_statusRequest check_hypas_application_install_statusRequest)
        {
            var soapRequest = new Adaptors.Soap.SoapRequest(prefix, "check_hypas_application_install_status", @namespace, UserToken.token);
            soapRequest.addParam(prefix, @namespace, "id", check_hypas_application_install_statusRequest.id);
            var response = Invoke(soapRequest, typeof(check_hypas_application_install_statusResponse));
            return (check_hypas_application_install_statusResponse)response;
        }

        [return: System.Xml.Serialization.XmlElementAttribute("get_hypas_application_countResponse", Namespace="http://www.jalrovikmita.com/ws/km-wsdl/extension/hypas_application_management")]
        public get_hypas_application_countResponse get_hypas_application_count([System.Xml.Serialization.XmlElementAttribute(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/extension/hypas_application_management")] get_hypas_application_countRequest get_hypas_application_countRequest)
        {
            var soapRequest = new Adaptors.Soap.SoapRequest(prefix, "get_hypas_application_count", @namespace, UserToken.token);
            var response = Invoke(soapRequest, typeof(get_hypas_application_countResponse));
            return (get_hypas_application_countResponse)response;
        }

        [return: System.Xml.Serialization.XmlElementAttribute("create_hypas_application_enumerationResponse", Namespace="http://www.jalrovikmita.com/ws/km-wsdl/extension/hypas_application_management")]
        public create_hypas_application_enumerationResponse create_hypas_application_enumeration([System.Xml.Serialization.XmlElementAttribute(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/extension/hypas_application_management")] create_hypas_application_enumerationRequest create_hypas_application_enumerationRequest)
        {
            var soapRequest = new Adaptors.Soap.SoapRequest(prefix, "create_hypas_application_enumeration", @namespace, UserToken.token);
            soapRequest.addParam(prefix, @namespace, "number", create_hypas_application_enumerationRequest.number);
            var response = Invoke(soapRequest, typeof(create_hypas_application_enumerationResponse));
            return (create_hypas_application_enumerationResponse)response;
        }

        [return: System.Xml.Serialization.XmlElementAttribute("get_hypas_application_listResponse", Namespace="http://www.jalrovikmita.com/ws/km-wsdl/extension/hypas_application_management")]
        public get_hypas_application_listResponse get_hypas_application_list([System.Xml.Serialization.XmlElementAttribute(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/extension/hypas_application_management")] get_hypas_application_listRequest get_hypas_application_listRequest)
        {
            var soapRequest = new Adaptors.Soap.SoapRequest(prefix, "get_hypas_application_list", @namespace, UserToken.token);
            soapRequest.addParam(prefix, @namespace, "enumeration", get_hypas_application_listRequest.enumeration);
            var response = Invoke(soapRequest, typeof(get_hypas_application_listResponse));
            return (get_hypas_application_listResponse)response;
        }

        [return: System.Xml.Serialization.XmlElementAttribute("destroy_hypas_application_enumerationResponse", Namespace="http://www.jalrovikmita.com/ws/km-wsdl/extension/hypas_application_management")]
        public destroy_hypas_application_enumerationResponse destroy_hypas_application_enumeration([System.Xml.Serialization.XmlElementAttribute(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/extension/hypas_application_management")] destroy_hypas_application_enumerationRequest destroy_hypas_application_enumerationRequest)
        {
            var soapRequest = new Adaptors.Soap.SoapRequest(prefix, "destroy_hypas_application_enumeration", @namespace, UserToken.token);
            soapRequest.addParam(prefix, @namespace, "enumeration", destroy_hypas_application_enumerationRequest.enumeration);
            var response = Invoke(soapRequest, typeof(destroy_hypas_application_enumerationResponse));
            return (destroy_hypas_application_enumerationResponse)response;
        }

        [return: System.Xml.Serialization.XmlElementAttribute("activate_hypas_applicationResponse", Namespace="http://www.jalrovikmita.com/ws/km-wsdl/extension/hypas_application_management")]
        public activate_hypas_applicationResponse activate_hypas_application([System.Xml.Serialization.XmlElementAttribute(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/extension/hypas_application_management")] activate_hypas_applicationRequest activate_hypas_applicationRequest)
        {
            var soapRequest = new Adaptors.Soap.SoapRequest(prefix, "activate_hypas_application", @namespace, UserToken.token);
            soapRequest.addParam(prefix, @namespace, "application_number", activate_hypas_applicationRequest.application_number);
            soapRequest.addParam(prefix, @namespace, "license_type", activate_hypas_applicationRequest.license_type);
            if (!String.IsNullOrWhiteSpace(activate_hypas_applicationRequest.activation_key)) {
                soapRequest.addParam(prefix, @namespace, "activation_key", activate_hypas_applicationRequest.activation_key);
            }
            var response = Invoke(soapRequest, typeof(activate_hypas_applicationResponse));
            return (activate_hypas_applicationResponse)response;
        }

        [return: System.Xml.Serialization.XmlElementAttribute("deactivate_hypas_applicationResponse", Namespace="http://www.jalrovikmita.com/ws/km-wsdl/extension/hypas_application_management")]
        public deactivate_hypas_applicationResponse deactivate_hypas_application([System.Xml.Serialization.XmlElementAttribute(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/extension/hypas_application_management")] deactivate_hypas_applicationRequest deactivate_hypas_applicationRequest)
        {
            var soapRequest = new Adaptors.Soap.SoapRequest(prefix, "deactivate_hypas_application", @namespace, UserToken.token);
            soapRequest.addParam(prefix, @namespace, "application_number", deactivate_hypas_applicationRequest.application_number);
            var response = Invoke(soapRequest, typeof(deactivate_hypas_applicationResponse));
            return (deactivate_hypas_applicationResponse)response;
        }

        [return: System.Xml.Serialization.XmlElementAttribute("uninstall_hypas_applicationResponse", Namespace="http://www.jalrovikmita.com/ws/km-wsdl/extension/hypas_application_management")]
        public uninstall_hypas_applicationResponse uninstall_hypas_application([System.Xml.Serialization.XmlElementAttribute(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/extension/hypas_application_management")] uninstall_hypas_applicationRequest uninstall_hypas_applicationRequest)
        {
            var soapRequest = new Adaptors.Soap.SoapRequest(prefix, "uninstall_hypas_application", @namespace, UserToken.token);
            soapRequest.addParam(prefix, @namespace, "application_number", uninstall_hypas_applicationRequest.application_number);
            var response = Invoke(soapRequest, typeof(uninstall_hypas_applicationResponse));
            return (uninstall_hypas_applicationResponse)response;
        }

        [return: System.Xml.Serialization.XmlElementAttribute("search_hypas_application_by_idResponse", Namespace="http://www.jalrovikmita.com/ws/km-wsdl/extension/hypas_application_management")]
        public search_hypas_application_by_idResponse search_hypas_application_by_id([System.Xml.Serialization.XmlElementAttribute(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/extension/hypas_application_management")] search_hypas_application_by_idRequest search_hypas_application_by_idRequest)
        {
            var soapRequest = new Adaptors.Soap.SoapRequest(prefix, "search_hypas_application_by_id", @namespace, UserToken.token);
            soapRequest.addParam(prefix, @namespace, "application_number", search_hypas_application_by_idRequest.application_number);
            var response = Invoke(soapRequest, typeof(search_hypas_application_by_idResponse));
            return (search_hypas_application_by_idResponse)response;
        }

        [return: System.Xml.Serialization.XmlElementAttribute("get_hypas_application_maximum_numberResponse", Namespace="http://www.jalrovikmita.com/ws/km-wsdl/extension/hypas_application_management")]
        public get_hypas_application_maximum_numberResponse get_hypas_application_maximum_number([System.Xml.Serialization.XmlElementAttribute(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/extension/hypas_application_management")] get_hypas_application_maximum_numberRequest get_hypas_application_maximum_numberRequest)
        {
            var soapRequest = new Adaptors.Soap.SoapRequest(prefix, "get_hypas_application_maximum_number", @namespace, UserToken.token);
            var response = Invoke(soapRequest, typeof(get_hypas_application_maximum_numberResponse));
            return (get_hypas_application_maximum_numberResponse)response;
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.jalrovikmita.com/ws/km-wsdl/extension/hypas_application_management")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/extension/hypas_application_management", IsNullable=false)]
    public partial class get_service_informationRequest {
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/extension/hypas_application_management")]
    public partial class HYPAS_APPLICATION_STATUS_EVENT_ENTRY {
        
        private string serial_numberField;
        
        private int idField;
        
        private INSTALL_STATUS_TYPE install_statusField;
        
        public string serial_number {
            get {
                return this.serial_numberField;
            }
            set {
                this.serial_numberField = value;
            }
        }
        
        public int id {
            get {
                return this.idField;
            }
            set {
                this.idField = value;
            }
        }
        
        public INSTALL_STATUS_TYPE install_status {
            get {
                return this.install_statusField;
            }
            set {
                this.install_statusField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/extension/hypas_application_management")]
    public partial class ICON_INFORMATION_ENTRY {
        
        private IMAGE_FILE_FORMAT_TYPE file_typeField;
        
        private int file_sizeField;
        
        private BINARY_DATA_TYPE icon_dataField;
        
        public IMAGE_FILE_FORMAT_TYPE file_type {
            get {
                return this.file_typeField;
            }
            set {
                this.file_typeField = value;
            }
        }
        
        public int file_size {
            get {
                return this.file_sizeField;
            }
            set {
                this.file_sizeField = value;
            }
        }
        
        public BINARY_DATA_TYPE icon_data {
            get {
                return this.icon_dataField;
            }
            set {
                this.icon_dataField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/extension/hypas_application_management")]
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
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/extension/hypas_application_management")]
    public partial class DATE_TIME_ENTRY {
        
        private int secondField;
        
        private int minuteField;
        
        private int hourField;
        
        private int dayField;
        
        private int monthField;
        
        private int yearField;
        
        private int wdayField;
        
        private int ydayField;
        
        private int is_dstField;
        
        private int time_zoneField;
        
        public int second {
            get {
                return this.secondField;
            }
            set {
                this.secondField = value;
            }
        }
        
        public int minute {
            get {
                return this.minuteField;
            }
            set {
                this.minuteField = value;
            }
        }
        
        public int hour {
            get {
                return this.hourField;
            }
            set {
                this.hourField = value;
            }
        }
        
        public int day {
            get {
                return this.dayField;
            }
            set {
                this.dayField = value;
            }
        }
        
        public int month {
            get {
                return this.monthField;
            }
            set {
                this.monthField = value;
            }
        }
        
        public int year {
            get {
                return this.yearField;
            }
            set {
                this.yearField = value;
            }
        }
        
        public int wday {
            get {
                return this.wdayField;
            }
            set {
                this.wdayField = value;
            }
        }
        
        public int yday {
            get {
                return this.ydayField;
            }
            set {
                this.ydayField = value;
            }
        }
        
        public int is_dst {
            get {
                return this.is_dstField;
            }
            set {
                this.is_dstField = value;
            }
        }
        
        public int time_zone {
            get {
                return this.time_zoneField;
            }
            set {
                this.time_zoneField = value;
            }
        }
    }
}
