using OBROVIK.AccessDevice.DeviceController.Core.Adaptors.Soap;
using System.ServiceModel;
using System.Xml.Serialization;
using OBROVIK.AccessDevice.DeviceController.Core.Services.Soap.AuthenticationAuthorization;

namespace OBROVIK.AccessDevice.DeviceController.Core.Services.Soap.JobOperation.JobStatusManagement {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.0.30319.1")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public class JobManagementService : SoapClientService, IJobManagementService {
        
        public const string @namespace = "http://www.jalrovikmita.com/ws/km-wsdl/job/job_management";
        private const string prefix = "ns1";

        public USERTOKEN_ENTRY UserToken { get; set; }

        public JobManagementService() : base("http://127.0.0.1:9090/ws/km-wsdl/job/job_management") {
        }

        [return: System.Xml.Serialization.XmlElementAttribute("get_service_informationResponse", Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/job/job_management")]
        public get_service_informationResponse get_service_information([System.Xml.Serialization.XmlElementAttribute(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/job/job_management")] get_service_informationRequest get_service_informationRequest) {
            SoapRequest s = new SoapRequest(prefix, "get_service_information", @namespace, UserToken.token);
            return (get_service_informationResponse)this.Invoke(s, typeof(get_service_informationResponse));

        }

        [return: System.Xml.Serialization.XmlElementAttribute("get_print_job_status_countResponse", Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/job/job_management")]
        public get_print_job_status_countResponse get_print_job_status_count([System.Xml.Serialization.XmlElementAttribute(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/job/job_management")] get_print_job_status_countRequest get_print_job_status_countRequest) {
            SoapRequest s = new SoapRequest(prefix, "get_print_job_status_count", @namespace, UserToken.token);
            return (get_print_job_status_countResponse)this.Invoke(s, typeof(get_print_job_status_countResponse));
        }

        [return: System.Xml.Serialization.XmlElementAttribute("create_print_job_status_enumerationResponse", Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/job/job_management")]
        public create_print_job_status_enumerationResponse create_print_job_status_enumeration([System.Xml.Serialization.XmlElementAttribute(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/job/job_management")] create_print_job_status_enumerationRequest create_print_job_status_enumerationRequest) {
            SoapRequest s = new SoapRequest(prefix, "create_print_job_status_enumeration", @namespace, UserToken.token);
            s.addParam(prefix, @namespace, "number", create_print_job_status_enumerationRequest.number);
            return (create_print_job_status_enumerationResponse)this.Invoke(s, typeof(create_print_job_status_enumerationResponse));


        }

        [return: System.Xml.Serialization.XmlElementAttribute("get_print_job_status_listResponse", Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/job/job_management")]
        public get_print_job_status_listResponse get_print_job_status_list([System.Xml.Serialization.XmlElementAttribute(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/job/job_management")] get_print_job_status_listRequest get_print_job_status_listRequest) {
            SoapRequest s = new SoapRequest(prefix, "get_print_job_status_list", @namespace, UserToken.token);
            s.addParam(prefix, @namespace, "enumeration", get_print_job_status_listRequest.enumeration);
            return (get_print_job_status_listResponse)this.Invoke(s, typeof(get_print_job_status_listResponse));
        }

        [return: System.Xml.Serialization.XmlElementAttribute("destroy_print_job_status_enumerationResponse", Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/job/job_management")]
        public destroy_print_job_status_enumerationResponse destroy_print_job_status_enumeration([System.Xml.Serialization.XmlElementAttribute(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/job/job_management")] destroy_print_job_status_enumerationRequest destroy_print_job_status_enumerationRequest) {
            SoapRequest s = new SoapRequest(prefix, "destroy_print_job_status_enumeration", @namespace, UserToken.token);
            s.addParam(prefix, @namespace, "enumeration", destroy_print_job_status_enumerationRequest.enumeration);
            return (destroy_print_job_status_enumerationResponse)this.Invoke(s, typeof(destroy_print_job_status_enumerationResponse));
        }

        [return: System.Xml.Serialization.XmlElementAttribute("search_print_job_status_information_by_job_idResponse", Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/job/job_management")]
        public search_print_job_status_information_by_job_idResponse search_print_job_status_information_by_job_id([System.Xml.Serialization.XmlElementAttribute(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/job/job_management")] search_print_job_status_information_by_job_idRequest search_print_job_status_information_by_job_idRequest) {
            SoapRequest s = new SoapRequest(prefix, "search_print_job_status_information_by_job_id", @namespace, UserToken.token);
            s.addParam(prefix, @namespace, "job_id", search_print_job_status_information_by_job_idRequest.job_id);
            return (search_print_job_status_information_by_job_idResponse)this.Invoke(s, typeof(search_print_job_status_information_by_job_idResponse));
        }
        
        [return: System.Xml.Serialization.XmlElementAttribute("get_send_job_status_countResponse", Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/job/job_management")]
        public get_send_job_status_countResponse get_send_job_status_count([System.Xml.Serialization.XmlElementAttribute(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/job/job_management")] get_send_job_status_countRequest get_send_job_status_countRequest) {
            SoapRequest s = new SoapRequest(prefix, "get_send_job_status_count", @namespace, UserToken.token);
            return (get_send_job_status_countResponse)this.Invoke(s, typeof(get_send_job_status_countResponse));
        }
        
        [return: System.Xml.Serialization.XmlElementAttribute("create_send_job_status_enumerationResponse", Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/job/job_management")]
        public create_send_job_status_enumerationResponse create_send_job_status_enumeration([System.Xml.Serialization.XmlElementAttribute(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/job/job_management")] create_send_job_status_enumerationRequest create_send_job_status_enumerationRequest) {
            SoapRequest s = new SoapRequest(prefix, "create_send_job_status_enumeration", @namespace, UserToken.token);
            return (create_send_job_status_enumerationResponse)this.Invoke(s, typeof(create_send_job_status_enumerationResponse));
        }
        
        [return: System.Xml.Serialization.XmlElementAttribute("get_send_job_status_listResponse", Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/job/job_management")]
        public get_send_job_status_listResponse get_send_job_status_list([System.Xml.Serialization.XmlElementAttribute(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/job/job_management")] get_send_job_status_listRequest get_send_job_status_listRequest) {
            SoapRequest s = new SoapRequest(prefix, "get_send_job_status_list", @namespace, UserToken.token);
            s.addParam(prefix, @namespace, "enumeration", get_send_job_status_listRequest.enumeration);
            return (get_send_job_status_listResponse)this.Invoke(s, typeof(get_send_job_status_listResponse));
        }
        
        [return: System.Xml.Serialization.XmlElementAttribute("destroy_send_job_status_enumerationResponse", Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/job/job_management")]
        public destroy_send_job_status_enumerationResponse destroy_send_job_status_enumeration([System.Xml.Serialization.XmlElementAttribute(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/job/job_management")] destroy_send_job_status_enumerationRequest destroy_send_job_status_enumerationRequest) {
            SoapRequest s = new SoapRequest(prefix, "destroy_send_job_status_enumeration", @namespace, UserToken.token);
            s.addParam(prefix, @namespace, "enumeration", destroy_send_job_status_enumerationRequest.enumeration);
            return (destroy_send_job_status_enumerationResponse)this.Invoke(s, typeof(destroy_send_job_status_enumerationResponse));
        }
        
        [return: System.Xml.Serialization.XmlElementAttribute("search_send_job_status_information_by_job_idResponse", Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/job/job_management")]
        public search_send_job_status_information_by_job_idResponse search_send_job_status_information_by_job_id([System.Xml.Serialization.XmlElementAttribute(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/job/job_management")] search_send_job_status_information_by_job_idRequest search_send_job_status_information_by_job_idRequest) {
            SoapRequest s = new SoapRequest(prefix, "search_send_job_status_information_by_job_id", @namespace, UserToken.token);
            s.addParam(prefix, @namespace, "job_id", search_send_job_status_information_by_job_idRequest.job_id);
            return (search_send_job_status_information_by_job_idResponse)this.Invoke(s, typeof(search_send_job_status_information_by_job_idResponse));
        }
        
        [return: System.Xml.Serialization.XmlElementAttribute("get_store_job_status_countResponse", Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/job/job_management")]
        public get_store_job_status_countResponse get_store_job_status_count([System.Xml.Serialization.XmlElementAttribute(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/job/job_management")] get_store_job_status_countRequest get_store_job_status_countRequest) {
            SoapRequest s = new SoapRequest(prefix, "get_store_job_status_count", @namespace, UserToken.token);
            return (get_store_job_status_countResponse)this.Invoke(s, typeof(get_store_job_status_countResponse));
        }
        
        [return: System.Xml.Serialization.XmlElementAttribute("create_store_job_status_enumerationResponse", Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/job/job_management")]
        public create_store_job_status_enumerationResponse create_store_job_status_enumeration([System.Xml.Serialization.XmlElementAttribute(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/job/job_management")] create_store_job_status_enumerationRequest create_store_job_status_enumerationRequest) {
            SoapRequest s = new SoapRequest(prefix, "create_store_job_status_enumeration", @namespace, UserToken.token);
            return (create_store_job_status_enumerationResponse)this.Invoke(s, typeof(create_store_job_status_enumerationResponse));
        }
        
        [return: System.Xml.Serialization.XmlElementAttribute("get_store_job_status_listResponse", Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/job/job_management")]
        public get_store_job_status_listResponse get_store_job_status_list([System.Xml.Serialization.XmlElementAttribute(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/job/job_management")] get_store_job_status_listRequest get_store_job_status_listRequest) {
            SoapRequest s = new SoapRequest(prefix, "get_store_job_status_list", @namespace, UserToken.token);
            s.addParam(prefix, @namespace, "enumeration", get_store_job_status_listRequest.enumeration);
            return (get_store_job_status_listResponse)this.Invoke(s, typeof(get_store_job_status_listResponse));
        }
        
        [return: System.Xml.Serialization.XmlElementAttribute("destroy_store_job_status_enumerationResponse", Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/job/job_management")]
        public destroy_store_job_status_enumerationResponse destroy_store_job_status_enumeration([System.Xml.Serialization.XmlElementAttribute(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/job/job_management")] destroy_store_job_status_enumerationRequest destroy_store_job_status_enumerationRequest) {
            SoapRequest s = new SoapRequest(prefix, "destroy_store_job_status_enumeration", @namespace, UserToken.token);
            s.addParam(prefix, @namespace, "enumeration", destroy_store_job_status_enumerationRequest.enumeration);
            return (destroy_store_job_status_enumerationResponse)this.Invoke(s, typeof(destroy_store_job_status_enumerationResponse));
        }
        
        [return: System.Xml.Serialization.XmlElementAttribute("search_store_job_status_information_by_job_idResponse", Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/job/job_management")]
        public search_store_job_status_information_by_job_idResponse search_store_job_status_information_by_job_id([System.Xml.Serialization.XmlElementAttribute(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/job/job_management")] search_store_job_status_information_by_job_idRequest search_store_job_status_information_by_job_idRequest) {
            SoapRequest s = new SoapRequest(prefix, "search_store_job_status_information_by_job_id", @namespace, UserToken.token);
            s.addParam(prefix, @namespace, "job_id", search_store_job_status_information_by_job_idRequest.job_id);
            return (search_store_job_status_information_by_job_idResponse)this.Invoke(s, typeof(search_store_job_status_information_by_job_idResponse));
        }
        
        [return: System.Xml.Serialization.XmlElementAttribute("get_reservation_job_status_countResponse", Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/job/job_management")]
        public get_reservation_job_status_countResponse get_reservation_job_status_count([System.Xml.Serialization.XmlElementAttribute(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/job/job_management")] get_reservation_job_status_countRequest get_reservation_job_status_countRequest) {
            SoapRequest s = new SoapRequest(prefix, "get_reservation_job_status_count", @namespace, UserToken.token);
            return (get_reservation_job_status_countResponse)this.Invoke(s, typeof(get_reservation_job_status_countResponse));
        }
        
        [return: System.Xml.Serialization.XmlElementAttribute("create_reservation_job_status_enumerationResponse", Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/job/job_management")]
        public create_reservation_job_status_enumerationResponse create_reservation_job_status_enumeration([System.Xml.Serialization.XmlElementAttribute(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/job/job_management")] create_reservation_job_status_enumerationRequest create_reservation_job_status_enumerationRequest) {
            SoapRequest s = new SoapRequest(prefix, "create_reservation_job_status_enumeration", @namespace, UserToken.token);
            return (create_reservation_job_status_enumerationResponse)this.Invoke(s, typeof(create_reservation_job_status_enumerationResponse));
        }
        
        [return: System.Xml.Serialization.XmlElementAttribute("get_reservation_job_status_listResponse", Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/job/job_management")]
        public get_reservation_job_status_listResponse get_reservation_job_status_list([System.Xml.Serialization.XmlElementAttribute(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/job/job_management")] get_reservation_job_status_listRequest get_reservation_job_status_listRequest) {
            SoapRequest s = new SoapRequest(prefix, "get_reservation_job_status_list", @namespace, UserToken.token);
            s.addParam(prefix, @namespace, "enumeration", get_reservation_job_status_listRequest.enumeration);
            return (get_reservation_job_status_listResponse)this.Invoke(s, typeof(get_reservation_job_status_listResponse));
        }
        
        [return: System.Xml.Serialization.XmlElementAttribute("destroy_reservation_job_status_enumerationResponse", Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/job/job_management")]
        public destroy_reservation_job_status_enumerationResponse destroy_reservation_job_status_enumeration([System.Xml.Serialization.XmlElementAttribute(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/job/job_management")] destroy_reservation_job_status_enumerationRequest destroy_reservation_job_status_enumerationRequest) {
            SoapRequest s = new SoapRequest(prefix, "destroy_reservation_job_status_enumeration", @namespace, UserToken.token);
            s.addParam(prefix, @namespace, "enumeration", destroy_reservation_job_status_enumerationRequest.enumeration);
            return (destroy_reservation_job_status_enumerationResponse)this.Invoke(s, typeof(destroy_reservation_job_status_enumerationResponse));
        }

        [return: System.Xml.Serialization.XmlElementAttribute("search_reservation_job_status_information_by_job_idResponse", Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/job/job_management")]
        public search_reservation_job_status_information_by_job_idResponse search_reservation_job_status_information_by_job_id([System.Xml.Serialization.XmlElementAttribute(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/job/job_management")] search_reservation_job_status_information_by_job_idRequest search_reservation_job_status_information_by_job_idRequest) {
            SoapRequest s = new SoapRequest(prefix, "search_reservation_job_status_information_by_job_id", @namespace, UserToken.token);
            s.addParam(prefix, @namespace, "job_id", search_reservation_job_status_information_by_job_idRequest.job_id);
            return (search_reservation_job_status_information_by_job_idResponse)this.Invoke(s, typeof(search_reservation_job_status_information_by_job_idResponse));
        }
        
        [return: System.Xml.Serialization.XmlElementAttribute("cancel_jobResponse", Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/job/job_management")]
        public cancel_jobResponse cancel_job([System.Xml.Serialization.XmlElementAttribute(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/job/job_management")] cancel_jobRequest cancel_jobRequest) {
            SoapRequest s = new SoapRequest(prefix, "cancel_job", @namespace, UserToken.token);
            s.addParam(prefix, @namespace, "job_id", cancel_jobRequest.job_id);
            return (cancel_jobResponse)this.Invoke(s, typeof(cancel_jobResponse));
        }

        [return: System.Xml.Serialization.XmlElementAttribute("execute_reservation_jobResponse", Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/job/job_management")]
        public execute_reservation_jobResponse execute_reservation_job([System.Xml.Serialization.XmlElementAttribute(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/job/job_management")] execute_reservation_jobRequest execute_reservation_jobRequest) {
            SoapRequest s = new SoapRequest(prefix, "execute_reservation_job", @namespace, UserToken.token);
            s.addParam(prefix, @namespace, "job_id", execute_reservation_jobRequest.job_id);
            return (execute_reservation_jobResponse)this.Invoke(s, typeof(execute_reservation_jobResponse));
        }
        
        [return: System.Xml.Serialization.XmlElementAttribute("get_sending_addressResponse", Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/job/job_management")]
        public get_sending_addressResponse get_sending_address([System.Xml.Serialization.XmlElementAttribute(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/job/job_management")] get_sending_addressRequest get_sending_addressRequest) {
            SoapRequest s = new SoapRequest(prefix, "get_sending_address", @namespace, UserToken.token);
            s.addParam(prefix, @namespace, "job_id", get_sending_addressRequest.job_id);
            return (get_sending_addressResponse)this.Invoke(s, typeof(get_sending_addressResponse));
        }
        
        [return: System.Xml.Serialization.XmlElementAttribute("change_sending_addressResponse", Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/job/job_management")]
        public change_sending_addressResponse change_sending_address([System.Xml.Serialization.XmlElementAttribute(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/job/job_management")] change_sending_addressRequest change_sending_addressRequest) {
            SoapRequest s = new SoapRequest(prefix, "change_sending_address", @namespace, UserToken.token);
            s.addParam(prefix, @namespace, "job_id", change_sending_addressRequest.job_id);
            foreach (SENDING_ADDRESS_ENTRY i in change_sending_addressRequest.address_information) {
                s.addParam(prefix, @namespace, "address_information", i);
            }
            return (change_sending_addressResponse)this.Invoke(s, typeof(change_sending_addressResponse));
        }
        
        [return: System.Xml.Serialization.XmlElementAttribute("change_number_of_copiesResponse", Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/job/job_management")]
        public change_number_of_copiesResponse change_number_of_copies([System.Xml.Serialization.XmlElementAttribute(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/job/job_management")] change_number_of_copiesRequest change_number_of_copiesRequest) {
            SoapRequest s = new SoapRequest(prefix, "change_number_of_copies", @namespace, UserToken.token);
            s.addParam(prefix, @namespace, "job_id", change_number_of_copiesRequest.job_id);
            s.addParam(prefix, @namespace, "copies", change_number_of_copiesRequest.copies);
            return (change_number_of_copiesResponse)this.Invoke(s, typeof(change_number_of_copiesResponse));
        }
        
        [return: System.Xml.Serialization.XmlElementAttribute("increase_job_priorityResponse", Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/job/job_management")]
        public increase_job_priorityResponse increase_job_priority([System.Xml.Serialization.XmlElementAttribute(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/job/job_management")] increase_job_priorityRequest increase_job_priorityRequest) {
            SoapRequest s = new SoapRequest(prefix, "increase_job_priority", @namespace, UserToken.token);
            s.addParam(prefix, @namespace, "job_id", increase_job_priorityRequest.job_id);
            return (increase_job_priorityResponse)this.Invoke(s, typeof(increase_job_priorityResponse));
        }
        
        [return: System.Xml.Serialization.XmlElementAttribute("interrupt_print_jobResponse", Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/job/job_management")]
        public interrupt_print_jobResponse interrupt_print_job([System.Xml.Serialization.XmlElementAttribute(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/job/job_management")] interrupt_print_jobRequest interrupt_print_jobRequest) {
            SoapRequest s = new SoapRequest(prefix, "interrupt_print_job", @namespace, UserToken.token);
            s.addParam(prefix, @namespace, "job_id", interrupt_print_jobRequest.job_id);
            return (interrupt_print_jobResponse)this.Invoke(s, typeof(interrupt_print_jobResponse));
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.jalrovikmita.com/ws/km-wsdl/job/job_management")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/job/job_management", IsNullable=false)]
    public class get_service_informationRequest {
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/job/job_management")]
    public class OPTIONAL_INFORMATION_STATUS_ENTRY {
        
        private int printed_pagesField;
        
        private bool printed_pagesFieldSpecified;
        
        private int scanned_pagesField;

        private bool scanned_pagesFieldSpecified;
        
        private SCAN_STATUS_TYPE scan_completeField;

        private bool scan_completeFieldSpecified;
        
        private CREATE_IMAGE_STATUS_TYPE created_imagesField;

        private bool created_imagesFieldSpecified;
        
        public int printed_pages {
            get {
                return this.printed_pagesField;
            }
            set {
                this.printed_pagesField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool printed_pagesSpecified {
            get {
                return this.printed_pagesFieldSpecified;
            }
            set {
                this.printed_pagesFieldSpecified = value;
            }
        }
        
        public int scanned_pages {
            get {
                return this.scanned_pagesField;
            }
            set {
                this.scanned_pagesField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool scanned_pagesSpecified {
            get {
                return this.scanned_pagesFieldSpecified;
            }
            set {
                this.scanned_pagesFieldSpecified = value;
            }
        }
        
        public SCAN_STATUS_TYPE scan_complete {
            get {
                return this.scan_completeField;
            }
            set {
                this.scan_completeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool scan_completeSpecified {
            get {
                return this.scan_completeFieldSpecified;
            }
            set {
                this.scan_completeFieldSpecified = value;
            }
        }
        
        public CREATE_IMAGE_STATUS_TYPE created_images {
            get {
                return this.created_imagesField;
            }
            set {
                this.created_imagesField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool created_imagesSpecified {
            get {
                return this.created_imagesFieldSpecified;
            }
            set {
                this.created_imagesFieldSpecified = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/job/job_management")]
    public class JOB_STATUS_ENTRY {
        
        private JOB_CONDITION_TYPE statusField;
        
        private JOB_RESULT_TYPE complete_informationField;

        private bool complete_informationFieldSpecified;
        
        public JOB_CONDITION_TYPE status {
            get {
                return this.statusField;
            }
            set {
                this.statusField = value;
            }
        }
        
        public JOB_RESULT_TYPE complete_information {
            get {
                return this.complete_informationField;
            }
            set {
                this.complete_informationField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool complete_informationSpecified {
            get {
                return this.complete_informationFieldSpecified;
            }
            set {
                this.complete_informationFieldSpecified = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/job/job_management")]
    public class JOB_TYPE_ENTRY {
        
        private JOB_CATEGORY_TYPE categoryField;
        
        private JOB_KIND_TYPE[] typeField;
        
        public JOB_CATEGORY_TYPE category {
            get {
                return this.categoryField;
            }
            set {
                this.categoryField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("type")]
        public JOB_KIND_TYPE[] type {
            get {
                return this.typeField;
            }
            set {
                this.typeField = value;
            }
        }
    }
}
