#pragma warning disable 1591

namespace OBROVIK.AccessDevice.DeviceController.Core.Services.Soap.LogManagement.LogInformation
{
    using System.Xml.Serialization;


    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.0.30319.1")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public class LogInformationService : Core.Adaptors.Soap.SoapClientService, ILogInformationService
    {
        public const string @namespace = "http://www.jalrovikmita.com/ws/km-wsdl/log/log_information";
        const string prefix = "ns1";

        public Services.Soap.AuthenticationAuthorization.USERTOKEN_ENTRY UserToken { get; set; }

        public LogInformationService() : base("http://127.0.0.1:9090/ws/km-wsdl/log/log_information")
        {
        }

        [return: XmlElement("get_service_informationResponse", Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/log/log_information")]
        public get_service_informationResponse get_service_information([XmlElement(Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/log/log_information")] get_service_informationRequest get_service_informationRequest)
        {
            Core.Adaptors.Soap.SoapRequest soapRequest = new Core.Adaptors.Soap.SoapRequest(prefix, "get_service_information", @namespace, (string)null);
            return (get_service_informationResponse)Invoke(soapRequest, typeof(get_service_informationResponse));
        }

        [return: XmlElement("get_log_maximum_numberResponse", Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/log/log_information")]
        public get_log_maximum_numberResponse get_log_maximum_number([XmlElement(Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/log/log_information")] get_log_maximum_numberRequest get_log_maximum_numberRequest)
        {
            Core.Adaptors.Soap.SoapRequest soapRequest = new Core.Adaptors.Soap.SoapRequest(prefix, "get_log_maximum_number", @namespace, UserToken.token);
            return (get_log_maximum_numberResponse)Invoke(soapRequest, typeof(get_log_maximum_numberResponse));
        }

        [return: XmlElement("get_print_job_log_countResponse", Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/log/log_information")]
        public get_print_job_log_countResponse get_print_job_log_count([XmlElement(Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/log/log_information")] get_print_job_log_countRequest get_print_job_log_countRequest)
        {
            Core.Adaptors.Soap.SoapRequest soapRequest = new Core.Adaptors.Soap.SoapRequest(prefix, "get_print_job_log_count", @namespace, UserToken.token);
            return (get_print_job_log_countResponse)Invoke(soapRequest, typeof(get_print_job_log_countResponse));
        }

        [return: XmlElement("search_print_job_log_by_job_numberResponse", Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/log/log_information")]
        public search_print_job_log_by_job_numberResponse search_print_job_log_by_job_number([XmlElement(Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/log/log_information")] search_print_job_log_by_job_numberRequest search_print_job_log_by_job_numberRequest)
        {
            Core.Adaptors.Soap.SoapRequest soapRequest = new Core.Adaptors.Soap.SoapRequest(prefix, "search_print_job_log_by_job_number", @namespace, UserToken.token);
            soapRequest.addParam(prefix, @namespace, "job_number", search_print_job_log_by_job_numberRequest.job_number);
            return (search_print_job_log_by_job_numberResponse)Invoke(soapRequest, typeof(search_print_job_log_by_job_numberResponse));
        }

        [return: XmlElement("create_print_job_log_enumerationResponse", Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/log/log_information")]
        public create_print_job_log_enumerationResponse create_print_job_log_enumeration([XmlElement(Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/log/log_information")] create_print_job_log_enumerationRequest create_print_job_log_enumerationRequest)
        {
            Core.Adaptors.Soap.SoapRequest soapRequest = new Core.Adaptors.Soap.SoapRequest(prefix, "create_print_job_log_enumeration", @namespace, UserToken.token);
            soapRequest.addParam(prefix, @namespace, "number", create_print_job_log_enumerationRequest.number);
            return (create_print_job_log_enumerationResponse)Invoke(soapRequest, typeof(create_print_job_log_enumerationResponse));
        }

        [return: XmlElement("get_print_job_log_listResponse", Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/log/log_information")]
        public get_print_job_log_listResponse get_print_job_log_list([XmlElement(Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/log/log_information")] get_print_job_log_listRequest get_print_job_log_listRequest)
        {
            Core.Adaptors.Soap.SoapRequest soapRequest = new Core.Adaptors.Soap.SoapRequest(prefix, "get_print_job_log_list", @namespace, UserToken.token);
            soapRequest.addParam(prefix, @namespace, "enumeration", get_print_job_log_listRequest.enumeration);
            return (get_print_job_log_listResponse)Invoke(soapRequest, typeof(get_print_job_log_listResponse));
        }

        [return: XmlElement("destroy_print_job_log_enumerationResponse", Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/log/log_information")]
        public destroy_print_job_log_enumerationResponse destroy_print_job_log_enumeration([XmlElement(Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/log/log_information")] destroy_print_job_log_enumerationRequest destroy_print_job_log_enumerationRequest)
        {
            Core.Adaptors.Soap.SoapRequest soapRequest = new Core.Adaptors.Soap.SoapRequest(prefix, "destroy_print_job_log_enumeration", @namespace, UserToken.token);
            soapRequest.addParam(prefix, @namespace, "enumeration", destroy_print_job_log_enumerationRequest.enumeration);
            return (destroy_print_job_log_enumerationResponse)Invoke(soapRequest, typeof(destroy_print_job_log_enumerationResponse));
        }

        [return: XmlElement("get_send_job_log_countResponse", Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/log/log_information")]
        public get_send_job_log_countResponse get_send_job_log_count([XmlElement(Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/log/log_information")] get_send_job_log_countRequest get_send_job_log_countRequest)
        {
            Core.Adaptors.Soap.SoapRequest soapRequest = new Core.Adaptors.Soap.SoapRequest(prefix, "get_send_job_log_count", @namespace, UserToken.token);
            return (get_send_job_log_countResponse)Invoke(soapRequest, typeof(get_send_job_log_countResponse));
        }

        [return: XmlElement("search_send_job_log_by_job_numberResponse", Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/log/log_information")]
        public search_send_job_log_by_job_numberResponse search_send_job_log_by_job_number([XmlElement(Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/log/log_information")] search_send_job_log_by_job_numberRequest search_send_job_log_by_job_numberRequest)
        {
            Core.Adaptors.Soap.SoapRequest soapRequest = new Core.Adaptors.Soap.SoapRequest(prefix, "search_send_job_log_by_job_number", @namespace, UserToken.token);
            soapRequest.addParam(prefix, @namespace, "job_number", search_send_job_log_by_job_numberRequest.job_number);
            return (search_send_job_log_by_job_numberResponse)Invoke(soapRequest, typeof(search_send_job_log_by_job_numberResponse));
        }

        [return: XmlElement("create_send_job_log_enumerationResponse", Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/log/log_information")]
        public create_send_job_log_enumerationResponse create_send_job_log_enumeration([XmlElement(Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/log/log_information")] create_send_job_log_enumerationRequest create_send_job_log_enumerationRequest)
        {
            Core.Adaptors.Soap.SoapRequest soapRequest = new Core.Adaptors.Soap.SoapRequest(prefix, "create_send_job_log_enumeration", @namespace, UserToken.token);
            soapRequest.addParam(prefix, @namespace, "number", create_send_job_log_enumerationRequest.number);
            return (create_send_job_log_enumerationResponse)Invoke(soapRequest, typeof(create_send_job_log_enumerationResponse));
        }

        [return: XmlElement("get_send_job_log_listResponse", Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/log/log_information")]
        public get_send_job_log_listResponse get_send_job_log_list([XmlElement(Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/log/log_information")] get_send_job_log_listRequest get_send_job_log_listRequest)
        {
            Core.Adaptors.Soap.SoapRequest soapRequest = new Core.Adaptors.Soap.SoapRequest(prefix, "get_send_job_log_list", @namespace, UserToken.token);
            soapRequest.addParam(prefix, @namespace, "enumeration", get_send_job_log_listRequest.enumeration);
            return (get_send_job_log_listResponse)Invoke(soapRequest, typeof(get_send_job_log_listResponse));
        }

        [return: XmlElement("destroy_send_job_log_enumerationResponse", Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/log/log_information")]
        public destroy_send_job_log_enumerationResponse destroy_send_job_log_enumeration([XmlElement(Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/log/log_information")] destroy_send_job_log_enumerationRequest destroy_send_job_log_enumerationRequest)
        {
            Core.Adaptors.Soap.SoapRequest soapRequest = new Core.Adaptors.Soap.SoapRequest(prefix, "destroy_send_job_log_enumeration", @namespace, UserToken.token);
            soapRequest.addParam(prefix, @namespace, "enumeration", destroy_send_job_log_enumerationRequest.enumeration);
            return (destroy_send_job_log_enumerationResponse)Invoke(soapRequest, typeof(destroy_send_job_log_enumerationResponse));
        }

        [return: XmlElement("get_store_job_log_countResponse", Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/log/log_information")]
        public get_store_job_log_countResponse get_store_job_log_count([XmlElement(Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/log/log_information")] get_store_job_log_countRequest get_store_job_log_countRequest)
        {
            Core.Adaptors.Soap.SoapRequest soapRequest = new Core.Adaptors.Soap.SoapRequest(prefix, "get_store_job_log_count", @namespace, UserToken.token);
            return (get_store_job_log_countResponse)Invoke(soapRequest, typeof(get_store_job_log_countResponse));
        }

        [return: XmlElement("search_store_job_log_by_job_numberResponse", Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/log/log_information")]
        public search_store_job_log_by_job_numberResponse search_store_job_log_by_job_number([XmlElement(Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/log/log_information")] search_store_job_log_by_job_numberRequest search_store_job_log_by_job_numberRequest)
        {
            Core.Adaptors.Soap.SoapRequest soapRequest = new Core.Adaptors.Soap.SoapRequest(prefix, "search_store_job_log_by_job_number", @namespace, UserToken.token);
            soapRequest.addParam(prefix, @namespace, "job_number", search_store_job_log_by_job_numberRequest.job_number);
            return (search_store_job_log_by_job_numberResponse)Invoke(soapRequest, typeof(search_store_job_log_by_job_numberResponse));
        }

        [return: XmlElement("create_store_job_log_enumerationResponse", Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/log/log_information")]
        public create_store_job_log_enumerationResponse create_store_job_log_enumeration([XmlElement(Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/log/log_information")] create_store_job_log_enumerationRequest create_store_job_log_enumerationRequest)
        {
            Core.Adaptors.Soap.SoapRequest soapRequest = new Core.Adaptors.Soap.SoapRequest(prefix, "create_store_job_log_enumeration", @namespace, UserToken.token);
            soapRequest.addParam(prefix, @namespace, "number", create_store_job_log_enumerationRequest.number);
            return (create_store_job_log_enumerationResponse)Invoke(soapRequest, typeof(create_store_job_log_enumerationResponse));
        }

        [return: XmlElement("get_store_job_log_listResponse", Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/log/log_information")]
        public get_store_job_log_listResponse get_store_job_log_list([XmlElement(Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/log/log_information")] get_store_job_log_listRequest get_store_job_log_listRequest)
        {
            Core.Adaptors.Soap.SoapRequest soapRequest = new Core.Adaptors.Soap.SoapRequest(prefix, "get_store_job_log_list", @namespace, UserToken.token);
            soapRequest.addParam(prefix, @namespace, "enumeration", get_store_job_log_listRequest.enumeration);
            return (get_store_job_log_listResponse)Invoke(soapRequest, typeof(get_store_job_log_listResponse));
        }

        [return: XmlElement("destroy_store_job_log_enumerationResponse", Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/log/log_information")]
        public destroy_store_job_log_enumerationResponse destroy_store_job_log_enumeration([XmlElement(Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/log/log_information")] destroy_store_job_log_enumerationRequest destroy_store_job_log_enumerationRequest)
        {
            Core.Adaptors.Soap.SoapRequest soapRequest = new Core.Adaptors.Soap.SoapRequest(prefix, "destroy_store_job_log_enumeration", @namespace, UserToken.token);
            soapRequest.addParam(prefix, @namespace, "enumeration", destroy_store_job_log_enumerationRequest.enumeration);
            return (destroy_store_job_log_enumerationResponse)Invoke(soapRequest, typeof(destroy_store_job_log_enumerationResponse));
        }

        [return: XmlElement("search_job_log_by_reference_idResponse", Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/log/log_information")]
        public search_job_log_by_reference_idResponse search_job_log_by_reference_id([XmlElement(Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/log/log_information")] search_job_log_by_reference_idRequest search_job_log_by_reference_idRequest)
        {
            Core.Adaptors.Soap.SoapRequest soapRequest = new Core.Adaptors.Soap.SoapRequest(prefix, "search_job_log_by_reference_id", @namespace, UserToken.token);
            soapRequest.addParam(prefix, @namespace, "reference_id", search_job_log_by_reference_idRequest.reference_id);
            return (search_job_log_by_reference_idResponse)Invoke(soapRequest, typeof(search_job_log_by_reference_idResponse));
        }

        [return: XmlElement("get_ssfc_log_countResponse", Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/log/log_information")]
        public get_ssfc_log_countResponse get_ssfc_log_count([XmlElement(Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/log/log_information")] get_ssfc_log_countRequest get_ssfc_log_countRequest)
        {
            Core.Adaptors.Soap.SoapRequest soapRequest = new Core.Adaptors.Soap.SoapRequest(prefix, "get_ssfc_log_count", @namespace, UserToken.token);
            soapRequest.addParam(prefix, @namespace, "category", get_ssfc_log_countRequest.category);
            return (get_ssfc_log_countResponse)Invoke(soapRequest, typeof(get_ssfc_log_countResponse));
        }

        [return: XmlElement("create_ssfc_log_enumerationResponse", Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/log/log_information")]
        public create_ssfc_log_enumerationResponse create_ssfc_log_enumeration([XmlElement(Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/log/log_information")] create_ssfc_log_enumerationRequest create_ssfc_log_enumerationRequest)
        {
            Core.Adaptors.Soap.SoapRequest soapRequest = new Core.Adaptors.Soap.SoapRequest(prefix, "create_ssfc_log_enumeration", @namespace, UserToken.token);
            soapRequest.addParam(prefix, @namespace, "category", create_ssfc_log_enumerationRequest.category);
            soapRequest.addParam(prefix, @namespace, "number", create_ssfc_log_enumerationRequest.number);
            return (create_ssfc_log_enumerationResponse)Invoke(soapRequest, typeof(create_ssfc_log_enumerationResponse));
        }

        [return: XmlElement("get_ssfc_log_listResponse", Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/log/log_information")]
        public get_ssfc_log_listResponse get_ssfc_log_list([XmlElement(Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/log/log_information")] get_ssfc_log_listRequest get_ssfc_log_listRequest)
        {
            Core.Adaptors.Soap.SoapRequest soapRequest = new Core.Adaptors.Soap.SoapRequest(prefix, "get_ssfc_log_list", @namespace, UserToken.token);
            soapRequest.addParam(prefix, @namespace, "enumeration", get_ssfc_log_listRequest.enumeration);
            return (get_ssfc_log_listResponse)Invoke(soapRequest, typeof(get_ssfc_log_listResponse));
        }

        [return: XmlElement("destroy_ssfc_log_enumerationResponse", Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/log/log_information")]
        public destroy_ssfc_log_enumerationResponse destroy_ssfc_log_enumeration([XmlElement(Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/log/log_information")] destroy_ssfc_log_enumerationRequest destroy_ssfc_log_enumerationRequest)
        {
            Core.Adaptors.Soap.SoapRequest soapRequest = new Core.Adaptors.Soap.SoapRequest(prefix, "destroy_ssfc_log_enumeration", @namespace, UserToken.token);
            soapRequest.addParam(prefix, @namespace, "enumeration", destroy_ssfc_log_enumerationRequest.enumeration);
            return (destroy_ssfc_log_enumerationResponse)Invoke(soapRequest, typeof(destroy_ssfc_log_enumerationResponse));
        }

        [return: XmlElement("get_access_inspection_log_countResponse", Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/log/log_information")]
        public get_access_inspection_log_countResponse get_access_inspection_log_count([XmlElement(Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/log/log_information")] get_access_inspection_log_countRequest get_access_inspection_log_countRequest)
        {
            Core.Adaptors.Soap.SoapRequest soapRequest = new Core.Adaptors.Soap.SoapRequest(prefix, "get_access_inspection_log_count", @namespace, UserToken.token);
            return (get_access_inspection_log_countResponse)Invoke(soapRequest, typeof(get_access_inspection_log_countResponse));
        }

        [return: XmlElement("create_access_inspection_log_enumerationResponse", Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/log/log_information")]
        public create_access_inspection_log_enumerationResponse create_access_inspection_log_enumeration([XmlElement(Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/log/log_information")] create_access_inspection_log_enumerationRequest create_access_inspection_log_enumerationRequest)
        {
            Core.Adaptors.Soap.SoapRequest soapRequest = new Core.Adaptors.Soap.SoapRequest(prefix, "create_access_inspection_log_enumeration", @namespace, UserToken.token);
            soapRequest.addParam(prefix, @namespace, "number", create_access_inspection_log_enumerationRequest.number);
            return (create_access_inspection_log_enumerationResponse)Invoke(soapRequest, typeof(create_access_inspection_log_enumerationResponse));
        }

        [return: XmlElement("get_access_inspection_log_listResponse", Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/log/log_information")]
        public get_access_inspection_log_listResponse get_access_inspection_log_list([XmlElement(Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/log/log_information")] get_access_inspection_log_listRequest get_access_inspection_log_listRequest)
        {
            Core.Adaptors.Soap.SoapRequest soapRequest = new Core.Adaptors.Soap.SoapRequest(prefix, "get_access_inspection_log_list", @namespace, UserToken.token);
            soapRequest.addParam(prefix, @namespace, "enumeration", get_access_inspection_log_listRequest.enumeration);
            return (get_access_inspection_log_listResponse)Invoke(soapRequest, typeof(get_access_inspection_log_listResponse));
        }

        [return: XmlElement("destroy_access_inspection_log_enumerationResponse", Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/log/log_information")]
        public destroy_access_inspection_log_enumerationResponse destroy_access_inspection_log_enumeration([XmlElement(Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/log/log_information")] destroy_access_inspection_log_enumerationRequest destroy_access_inspection_log_enumerationRequest)
        {
            Core.Adaptors.Soap.SoapRequest soapRequest = new Core.Adaptors.Soap.SoapRequest(prefix, "destroy_access_inspection_log_enumeration", @namespace, UserToken.token);
            soapRequest.addParam(prefix, @namespace, "enumeration", destroy_access_inspection_log_enumerationRequest.enumeration);
            return (destroy_access_inspection_log_enumerationResponse)Invoke(soapRequest, typeof(destroy_access_inspection_log_enumerationResponse));
        }

        [return: XmlElement("get_operation_inspection_log_countResponse", Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/log/log_information")]
        public get_operation_inspection_log_countResponse get_operation_inspection_log_count([XmlElement(Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/log/log_information")] get_operation_inspection_log_countRequest get_operation_inspection_log_countRequest)
        {
            Core.Adaptors.Soap.SoapRequest soapRequest = new Core.Adaptors.Soap.SoapRequest(prefix, "get_operation_inspection_log_count", @namespace, UserToken.token);
            return (get_operation_inspection_log_countResponse)Invoke(soapRequest, typeof(get_operation_inspection_log_countResponse));
        }

        [return: XmlElement("create_operation_inspection_log_enumerationResponse", Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/log/log_information")]
        public create_operation_inspection_log_enumerationResponse create_operation_inspection_log_enumeration([XmlElement(Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/log/log_information")] create_operation_inspection_log_enumerationRequest create_operation_inspection_log_enumerationRequest)
        {
            Core.Adaptors.Soap.SoapRequest soapRequest = new Core.Adaptors.Soap.SoapRequest(prefix, "create_operation_inspection_log_enumeration", @namespace, UserToken.token);
            soapRequest.addParam(prefix, @namespace, "number", create_operation_inspection_log_enumerationRequest.number);
            return (create_operation_inspection_log_enumerationResponse)Invoke(soapRequest, typeof(create_operation_inspection_log_enumerationResponse));
        }

        [return: XmlElement("get_operation_inspection_log_listResponse", Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/log/log_information")]
        public get_operation_inspection_log_listResponse get_operation_inspection_log_list([XmlElement(Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/log/log_information")] get_operation_inspection_log_listRequest get_operation_inspection_log_listRequest)
        {
            Core.Adaptors.Soap.SoapRequest soapRequest = new Core.Adaptors.Soap.SoapRequest(prefix, "get_operation_inspection_log_list", @namespace, UserToken.token);
            soapRequest.addParam(prefix, @namespace, "enumeration", get_operation_inspection_log_listRequest.enumeration);
            return (get_operation_inspection_log_listResponse)Invoke(soapRequest, typeof(get_operation_inspection_log_listResponse));
        }

        [return: XmlElement("destroy_operation_inspection_log_enumerationResponse", Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/log/log_information")]
        public destroy_operation_inspection_log_enumerationResponse destroy_operation_inspection_log_enumeration([XmlElement(Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/log/log_information")] destroy_operation_inspection_log_enumerationRequest destroy_operation_inspection_log_enumerationRequest)
        {
            Core.Adaptors.Soap.SoapRequest soapRequest = new Core.Adaptors.Soap.SoapRequest(prefix, "destroy_operation_inspection_log_enumeration", @namespace, UserToken.token);
            soapRequest.addParam(prefix, @namespace, "enumeration", destroy_operation_inspection_log_enumerationRequest.enumeration);
            return (destroy_operation_inspection_log_enumerationResponse)Invoke(soapRequest, typeof(destroy_operation_inspection_log_enumerationResponse));
        }

        [return: XmlElement("get_security_communication_inspection_log_countResponse", Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/log/log_information")]
        public get_security_communication_inspection_log_countResponse get_security_communication_inspection_log_count([XmlElement(Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/log/log_information")] get_security_communication_inspection_log_countRequest get_security_communication_inspection_log_countRequest)
        {
            Core.Adaptors.Soap.SoapRequest soapRequest = new Core.Adaptors.Soap.SoapRequest(prefix, "get_security_communication_inspection_log_count", @namespace, UserToken.token);
            return (get_security_communication_inspection_log_countResponse)Invoke(soapRequest, typeof(get_security_communication_inspection_log_countResponse));
        }

        [return: XmlElement("create_security_communication_inspection_log_enumerationResponse", Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/log/log_information")]
        public create_security_communication_inspection_log_enumerationResponse create_security_communication_inspection_log_enumeration([XmlElement(Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/log/log_information")] create_security_communication_inspection_log_enumerationRequest create_security_communication_inspection_log_enumerationRequest)
        {
            Core.Adaptors.Soap.SoapRequest soapRequest = new Core.Adaptors.Soap.SoapRequest(prefix, "create_security_communication_inspection_log_enumeration", @namespace, UserToken.token);
            soapRequest.addParam(prefix, @namespace, "number", create_security_communication_inspection_log_enumerationRequest.number);
            return (create_security_communication_inspection_log_enumerationResponse)Invoke(soapRequest, typeof(create_security_communication_inspection_log_enumerationResponse));
        }

        [return: XmlElement("get_security_communication_inspection_log_listResponse", Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/log/log_information")]
        public get_security_communication_inspection_log_listResponse get_security_communication_inspection_log_list([XmlElement(Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/log/log_information")] get_security_communication_inspection_log_listRequest get_security_communication_inspection_log_listRequest)
        {
            Core.Adaptors.Soap.SoapRequest soapRequest = new Core.Adaptors.Soap.SoapRequest(prefix, "get_security_communication_inspection_log_list", @namespace, UserToken.token);
            soapRequest.addParam(prefix, @namespace, "enumeration", get_security_communication_inspection_log_listRequest.enumeration);
            return (get_security_communication_inspection_log_listResponse)Invoke(soapRequest, typeof(get_security_communication_inspection_log_listResponse));
        }

        [return: XmlElement("destroy_security_communication_inspection_log_enumerationResponse", Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/log/log_information")]
        public destroy_security_communication_inspection_log_enumerationResponse destroy_security_communication_inspection_log_enumeration([XmlElement(Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/log/log_information")] destroy_security_communication_inspection_log_enumerationRequest destroy_security_communication_inspection_log_enumerationRequest)
        {
            Core.Adaptors.Soap.SoapRequest soapRequest = new Core.Adaptors.Soap.SoapRequest(prefix, "destroy_security_communication_inspection_log_enumeration", @namespace, UserToken.token);
            soapRequest.addParam(prefix, @namespace, "enumeration", destroy_security_communication_inspection_log_enumerationRequest.enumeration);
            return (destroy_security_communication_inspection_log_enumerationResponse)Invoke(soapRequest, typeof(destroy_security_communication_inspection_log_enumerationResponse));
        }
    }
}

#pragma warning restore 1591
