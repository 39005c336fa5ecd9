using OBROVIK.AccessDevice.DeviceController.Core.Adaptors.Soap;
using OBROVIK.AccessDevice.DeviceController.Core.Services.Soap.AuthenticationAuthorization;
using System;
using System.CodeDom.Compiler;
using System.Diagnostics;
using System.ServiceModel;
using System.Xml.Serialization;
using SENDING_MODE_TYPE = OBROVIK.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.PanelSettings.SENDING_MODE_TYPE;

// このソース コードは wsdl によって自動生成されました。Version=4.0.30319.1。

namespace OBROVIK.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.FaxSettings
{
    [GeneratedCodeAttribute("wsdl", "4.0.30319.1")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public class FaxSettingService : SoapClientService, IFaxSettingService
    {
        public const String @namespace = "http://www.jalrovikmita.com/ws/km-wsdl/setting/fax_setting";

        private const String prefix = "ns1";

        public USERTOKEN_ENTRY UserToken { get; set; }

        public FaxSettingService() : base("http://127.0.0.1:9090/ws/km-wsdl/setting/fax_setting")
        { }
        [return: System.Xml.Serialization.XmlElementAttribute("get_service_informationResponse", Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/setting/fax_setting")]
        public get_service_informationResponse get_service_information([System.Xml.Serialization.XmlElementAttribute(Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/setting/fax_setting")] get_service_informationRequest get_service_informationRequest)
        {
            SoapRequest request = new SoapRequest(prefix, "get_service_information", @namespace, UserToken.token);
            return (get_service_informationResponse)Invoke(request, typeof(get_service_informationResponse));
        }

        [return: System.Xml.Serialization.XmlElementAttribute("set_fax_configurationResponse", Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/setting/fax_setting")]
        public set_fax_configurationResponse set_fax_configuration([System.Xml.Serialization.XmlElementAttribute(Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/setting/fax_setting")] set_fax_configurationRequest set_fax_configurationRequest)
        {
            SoapRequest request = new SoapRequest(prefix, "set_fax_configuration", @namespace, UserToken.token);
            request.addParam(prefix, @namespace, "fax_configuration", set_fax_configurationRequest.fax_configuration);
            request.addParam(prefix, @namespace, "type", set_fax_configurationRequest.type);

            return (set_fax_configurationResponse)Invoke(request, typeof(set_fax_configurationResponse));
        }

        [return: System.Xml.Serialization.XmlElementAttribute("get_fax_configurationResponse", Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/setting/fax_setting")]
        public get_fax_configurationResponse get_fax_configuration([System.Xml.Serialization.XmlElementAttribute(Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/setting/fax_setting")] get_fax_configurationRequest get_fax_configurationRequest)
        {
            SoapRequest request = new SoapRequest(prefix, "get_fax_configuration", @namespace, UserToken.token);
            request.addParam(prefix, @namespace, "type", get_fax_configurationRequest.type);

            return (get_fax_configurationResponse)Invoke(request, typeof(get_fax_configurationResponse));
        }

        [return: System.Xml.Serialization.XmlElementAttribute("get_fax_configuration_capabilityResponse", Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/setting/fax_setting")]
        public get_fax_configuration_capabilityResponse get_fax_configuration_capability([System.Xml.Serialization.XmlElementAttribute(Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/setting/fax_setting")] get_fax_configuration_capabilityRequest get_fax_configuration_capabilityRequest)
        {
            SoapRequest request = new SoapRequest(prefix, "get_fax_configuration_capability", @namespace, UserToken.token);
            request.addParam(prefix, @namespace, "type", get_fax_configuration_capabilityRequest.type);

            return (get_fax_configuration_capabilityResponse)Invoke(request, typeof(get_fax_configuration_capabilityResponse));
        }

        [return: System.Xml.Serialization.XmlElementAttribute("set_ifax_configurationResponse", Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/setting/fax_setting")]
        public set_ifax_configurationResponse set_ifax_configuration([System.Xml.Serialization.XmlElementAttribute(Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/setting/fax_setting")] set_ifax_configurationRequest set_ifax_configurationRequest)
        {
            SoapRequest request = new SoapRequest(prefix, "set_ifax_configuration", @namespace, UserToken.token);
            request.addParam(prefix, @namespace, "ifax_configuration", set_ifax_configurationRequest.ifax_configuration);
            request.addParam(prefix, @namespace, "type", set_ifax_configurationRequest.type);

            return (set_ifax_configurationResponse)Invoke(request, typeof(set_ifax_configurationResponse));
        }

        [return: System.Xml.Serialization.XmlElementAttribute("get_ifax_configurationResponse", Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/setting/fax_setting")]
        public get_ifax_configurationResponse get_ifax_configuration([System.Xml.Serialization.XmlElementAttribute(Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/setting/fax_setting")] get_ifax_configurationRequest get_ifax_configurationRequest)
        {
            SoapRequest request = new SoapRequest(prefix, "get_ifax_configuration", @namespace, UserToken.token);
            request.addParam(prefix, @namespace, "type", get_ifax_configurationRequest.type);

            return (get_ifax_configurationResponse)Invoke(request, typeof(get_ifax_configurationResponse));
        }

        [return: System.Xml.Serialization.XmlElementAttribute("get_ifax_configuration_capabilityResponse", Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/setting/fax_setting")]
        public get_ifax_configuration_capabilityResponse get_ifax_configuration_capability([System.Xml.Serialization.XmlElementAttribute(Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/setting/fax_setting")] get_ifax_configuration_capabilityRequest get_ifax_configuration_capabilityRequest)
        {
            SoapRequest request = new SoapRequest(prefix, "get_ifax_configuration_capability", @namespace, UserToken.token);
            request.addParam(prefix, @namespace, "type", get_ifax_configuration_capabilityRequest.type);

            return (get_ifax_configuration_capabilityResponse)Invoke(request, typeof(get_ifax_configuration_capabilityResponse));
        }

        [return: System.Xml.Serialization.XmlElementAttribute("update_forward_information_for_all_receiveResponse", Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/setting/fax_setting")]
        public update_forward_information_for_all_receiveResponse update_forward_information_for_all_receive([System.Xml.Serialization.XmlElementAttribute(Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/setting/fax_setting")] update_forward_information_for_all_receiveRequest update_forward_information_for_all_receiveRequest)
        {
            SoapRequest request = new SoapRequest(prefix, "update_forward_information_for_all_receive", @namespace, UserToken.token);
            request.addParam(prefix, @namespace, "forward_information", update_forward_information_for_all_receiveRequest.forward_information);

            return (update_forward_information_for_all_receiveResponse)Invoke(request, typeof(update_forward_information_for_all_receiveResponse));
        }

        [return: System.Xml.Serialization.XmlElementAttribute("get_forward_information_for_all_receiveResponse", Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/setting/fax_setting")]
        public get_forward_information_for_all_receiveResponse get_forward_information_for_all_receive([System.Xml.Serialization.XmlElementAttribute(Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/setting/fax_setting")] get_forward_information_for_all_receiveRequest get_forward_information_for_all_receiveRequest)
        {
            SoapRequest request = new SoapRequest(prefix, "get_forward_information_for_all_receive", @namespace, UserToken.token);

            return (get_forward_information_for_all_receiveResponse)Invoke(request, typeof(get_forward_information_for_all_receiveResponse));
        }

        [return: System.Xml.Serialization.XmlElementAttribute("update_forward_information_for_not_complyingResponse", Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/setting/fax_setting")]
        public update_forward_information_for_not_complyingResponse update_forward_information_for_not_complying([System.Xml.Serialization.XmlElementAttribute(Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/setting/fax_setting")] update_forward_information_for_not_complyingRequest update_forward_information_for_not_complyingRequest)
        {
            SoapRequest request = new SoapRequest(prefix, "update_forward_information_for_not_complying", @namespace, UserToken.token);
            request.addParam(prefix, @namespace, "forward_information", update_forward_information_for_not_complyingRequest.forward_information);

            return (update_forward_information_for_not_complyingResponse)Invoke(request, typeof(update_forward_information_for_not_complyingResponse));
        }

        [return: System.Xml.Serialization.XmlElementAttribute("get_forward_information_for_not_complyingResponse", Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/setting/fax_setting")]
        public get_forward_information_for_not_complyingResponse get_forward_information_for_not_complying([System.Xml.Serialization.XmlElementAttribute(Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/setting/fax_setting")] get_forward_information_for_not_complyingRequest get_forward_information_for_not_complyingRequest)
        {
            SoapRequest request = new SoapRequest(prefix, "get_forward_information_for_not_complying", @namespace, UserToken.token);

            return (get_forward_information_for_not_complyingResponse)Invoke(request, typeof(get_forward_information_for_not_complyingResponse));
        }

        [return: System.Xml.Serialization.XmlElementAttribute("add_forward_informationResponse", Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/setting/fax_setting")]
        public add_forward_informationResponse add_forward_information([System.Xml.Serialization.XmlArrayAttribute(Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/setting/fax_setting")]
        [System.Xml.Serialization.XmlArrayItemAttribute("forward_information", IsNullable = false)] FORWARD_INFORMATION_ENTRY[] add_forward_informationRequest)
        {
            SoapRequest request = new SoapRequest(prefix, "add_forward_information", @namespace, UserToken.token);
            request.addParam(prefix, @namespace, "forward_information", add_forward_informationRequest);

            return (add_forward_informationResponse)Invoke(request, typeof(add_forward_informationResponse));
        }

        [return: System.Xml.Serialization.XmlElementAttribute("update_forward_informationResponse", Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/setting/fax_setting")]
        public update_forward_informationResponse update_forward_information([System.Xml.Serialization.XmlElementAttribute(Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/setting/fax_setting")] update_forward_informationRequest update_forward_informationRequest)
        {
            SoapRequest request = new SoapRequest(prefix, "update_forward_information", @namespace, UserToken.token);
            request.addParam(prefix, @namespace, "forward_information", update_forward_informationRequest.forward_information);
            request.addParam(prefix, @namespace, "requirement_number", update_forward_informationRequest.requirement_number);

            return (update_forward_informationResponse)Invoke(request, typeof(update_forward_informationResponse));
        }

        [return: System.Xml.Serialization.XmlElementAttribute("delete_forward_informationResponse", Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/setting/fax_setting")]
        public delete_forward_informationResponse delete_forward_information([System.Xml.Serialization.XmlArrayAttribute(Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/setting/fax_setting")]
        [System.Xml.Serialization.XmlArrayItemAttribute("requirement_number", IsNullable = false)] int[] delete_forward_informationRequest)
        {
            SoapRequest request = new SoapRequest(prefix, "delete_forward_information", @namespace, UserToken.token);
            request.addParam(prefix, @namespace, "requirement_number", delete_forward_informationRequest);

            return (delete_forward_informationResponse)Invoke(request, typeof(delete_forward_informationResponse));
        }

        [return: System.Xml.Serialization.XmlElementAttribute("search_forward_information_by_requirement_numberResponse", Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/setting/fax_setting")]
        public search_forward_information_by_requirement_numberResponse search_forward_information_by_requirement_number([System.Xml.Serialization.XmlElementAttribute(Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/setting/fax_setting")] search_forward_information_by_requirement_numberRequest search_forward_information_by_requirement_numberRequest)
        {
            SoapRequest request = new SoapRequest(prefix, "search_forward_information_by_requirement_number", @namespace, UserToken.token);
            request.addParam(prefix, @namespace, "requirement_number", search_forward_information_by_requirement_numberRequest.requirement_number);

            return (search_forward_information_by_requirement_numberResponse)Invoke(request, typeof(search_forward_information_by_requirement_numberResponse));
        }

        [return: System.Xml.Serialization.XmlElementAttribute("search_forward_information_by_forward_conditionResponse", Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/setting/fax_setting")]
        public search_forward_information_by_forward_conditionResponse search_forward_information_by_forward_condition([System.Xml.Serialization.XmlElementAttribute(Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/setting/fax_setting")] search_forward_information_by_forward_conditionRequest search_forward_information_by_forward_conditionRequest)
        {
            SoapRequest request = new SoapRequest(prefix, "search_forward_information_by_forward_condition", @namespace, UserToken.token);
            request.addParam(prefix, @namespace, "forward_condition", search_forward_information_by_forward_conditionRequest.forward_condition);
            request.addParam(prefix, @namespace, "requirement_type", search_forward_information_by_forward_conditionRequest.requirement_type);

            return (search_forward_information_by_forward_conditionResponse)Invoke(request, typeof(search_forward_information_by_forward_conditionResponse));
        }

        [return: System.Xml.Serialization.XmlElementAttribute("create_forward_information_enumerationResponse", Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/setting/fax_setting")]
        public create_forward_information_enumerationResponse create_forward_information_enumeration([System.Xml.Serialization.XmlElementAttribute(Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/setting/fax_setting")] create_forward_information_enumerationRequest create_forward_information_enumerationRequest)
        {
            SoapRequest request = new SoapRequest(prefix, "create_forward_information_enumeration", @namespace, UserToken.token);
            request.addParam(prefix, @namespace, "number", create_forward_information_enumerationRequest.number);

            return (create_forward_information_enumerationResponse)Invoke(request, typeof(create_forward_information_enumerationResponse));
        }

        [return: System.Xml.Serialization.XmlElementAttribute("get_forward_information_listResponse", Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/setting/fax_setting")]
        public get_forward_information_listResponse get_forward_information_list([System.Xml.Serialization.XmlElementAttribute(Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/setting/fax_setting")] get_forward_information_listRequest get_forward_information_listRequest)
        {
            SoapRequest request = new SoapRequest(prefix, "get_forward_information_list", @namespace, UserToken.token);
            request.addParam(prefix, @namespace, "enumeration", get_forward_information_listRequest.enumeration);

            return (get_forward_information_listResponse)Invoke(request, typeof(get_forward_information_listResponse));
        }

        [return: System.Xml.Serialization.XmlElementAttribute("destroy_forward_information_enumerationResponse", Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/setting/fax_setting")]
        public destroy_forward_information_enumerationResponse destroy_forward_information_enumeration([System.Xml.Serialization.XmlElementAttribute(Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/setting/fax_setting")] destroy_forward_information_enumerationRequest destroy_forward_information_enumerationRequest)
        {
            SoapRequest request = new SoapRequest(prefix, "destroy_forward_information_enumeration", @namespace, UserToken.token);
            request.addParam(prefix, @namespace, "enumeration", destroy_forward_information_enumerationRequest.enumeration);

            return (destroy_forward_information_enumerationResponse)Invoke(request, typeof(destroy_forward_information_enumerationResponse));
        }

        [return: System.Xml.Serialization.XmlElementAttribute("get_forward_information_countResponse", Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/setting/fax_setting")]
        public get_forward_information_countResponse get_forward_information_count([System.Xml.Serialization.XmlElementAttribute(Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/setting/fax_setting")] get_forward_information_countRequest get_forward_information_countRequest)
        {
            SoapRequest request = new SoapRequest(prefix, "get_forward_information_count", @namespace, UserToken.token);

            return (get_forward_information_countResponse)Invoke(request, typeof(get_forward_information_countResponse));
        }

        [return: System.Xml.Serialization.XmlElementAttribute("add_forward_addressResponse", Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/setting/fax_setting")]
        public add_forward_addressResponse add_forward_address([System.Xml.Serialization.XmlElementAttribute(Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/setting/fax_setting")] add_forward_addressRequest add_forward_addressRequest)
        {
            SoapRequest request = new SoapRequest(prefix, "add_forward_address", @namespace, UserToken.token);
            request.addParam(prefix, @namespace, "forward_address", add_forward_addressRequest.forward_address);
            request.addParam(prefix, @namespace, "requirement_number", add_forward_addressRequest.requirement_number);

            return (add_forward_addressResponse)Invoke(request, typeof(add_forward_addressResponse));
        }

        [return: System.Xml.Serialization.XmlElementAttribute("update_forward_addressResponse", Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/setting/fax_setting")]
        public update_forward_addressResponse update_forward_address([System.Xml.Serialization.XmlElementAttribute(Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/setting/fax_setting")] update_forward_addressRequest update_forward_addressRequest)
        {
            SoapRequest request = new SoapRequest(prefix, "update_forward_address", @namespace, UserToken.token);
            request.addParam(prefix, @namespace, "forward_address", update_forward_addressRequest.forward_address);
            request.addParam(prefix, @namespace, "requirement_number", update_forward_addressRequest.requirement_number);

            return (update_forward_addressResponse)Invoke(request, typeof(update_forward_addressResponse));
        }

        [return: System.Xml.Serialization.XmlElementAttribute("delete_forward_addressResponse", Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/setting/fax_setting")]
        public delete_forward_addressResponse delete_forward_address([System.Xml.Serialization.XmlElementAttribute(Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/setting/fax_setting")] delete_forward_addressRequest delete_forward_addressRequest)
        {
            SoapRequest request = new SoapRequest(prefix, "delete_forward_address", @namespace, UserToken.token);
            request.addParam(prefix, @namespace, "address_index", delete_forward_addressRequest.address_index);
            request.addParam(prefix, @namespace, "requirement_number", delete_forward_addressRequest.requirement_number);

            return (delete_forward_addressResponse)Invoke(request, typeof(delete_forward_addressResponse));
        }

        [return: System.Xml.Serialization.XmlElementAttribute("create_forward_address_enumerationResponse", Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/setting/fax_setting")]
        public create_forward_address_enumerationResponse create_forward_address_enumeration([System.Xml.Serialization.XmlElementAttribute(Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/setting/fax_setting")] create_forward_address_enumerationRequest create_forward_address_enumerationRequest)
        {
            SoapRequest request = new SoapRequest(prefix, "create_forward_address_enumeration", @namespace, UserToken.token);
            request.addParam(prefix, @namespace, "number", create_forward_address_enumerationRequest.number);
            request.addParam(prefix, @namespace, "requirement_number", create_forward_address_enumerationRequest.requirement_number);

            return (create_forward_address_enumerationResponse)Invoke(request, typeof(create_forward_address_enumerationResponse));
        }

        [return: System.Xml.Serialization.XmlElementAttribute("get_forward_address_listResponse", Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/setting/fax_setting")]
        public get_forward_address_listResponse get_forward_address_list([System.Xml.Serialization.XmlElementAttribute(Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/setting/fax_setting")] get_forward_address_listRequest get_forward_address_listRequest)
        {
            SoapRequest request = new SoapRequest(prefix, "get_forward_address_list", @namespace, UserToken.token);
            request.addParam(prefix, @namespace, "enumeration", get_forward_address_listRequest.enumeration);

            return (get_forward_address_listResponse)Invoke(request, typeof(get_forward_address_listResponse));
        }

        [return: System.Xml.Serialization.XmlElementAttribute("destroy_forward_address_enumerationResponse", Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/setting/fax_setting")]
        public destroy_forward_address_enumerationResponse destroy_forward_address_enumeration([System.Xml.Serialization.XmlElementAttribute(Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/setting/fax_setting")] destroy_forward_address_enumerationRequest destroy_forward_address_enumerationRequest)
        {
            SoapRequest request = new SoapRequest(prefix, "destroy_forward_address_enumeration", @namespace, UserToken.token);
            request.addParam(prefix, @namespace, "enumeration", destroy_forward_address_enumerationRequest.enumeration);

            return (destroy_forward_address_enumerationResponse)Invoke(request, typeof(destroy_forward_address_enumerationResponse));
        }

        [return: System.Xml.Serialization.XmlElementAttribute("get_forward_address_countResponse", Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/setting/fax_setting")]
        public get_forward_address_countResponse get_forward_address_count([System.Xml.Serialization.XmlArrayAttribute(Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/setting/fax_setting")]
        [System.Xml.Serialization.XmlArrayItemAttribute("requirement_number", IsNullable = false)] int[] get_forward_address_countRequest)
        {
            SoapRequest request = new SoapRequest(prefix, "get_forward_address_count", @namespace, UserToken.token);
            request.addParam(prefix, @namespace, "requirement_number", get_forward_address_countRequest);

            return (get_forward_address_countResponse)Invoke(request, typeof(get_forward_address_countResponse));
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true, Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/setting/fax_setting")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/setting/fax_setting", IsNullable = false)]
    public class get_service_informationRequest
    {
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/setting/fax_setting")]
    public class FORWARD_ADDRESS_ERROR_INFORMATION_ENTRY
    {
        private int address_indexField;

        private RESULT_CODE_TYPE resultField;

        public int address_index
        {
            get
            {
                return this.address_indexField;
            }
            set
            {
                this.address_indexField = value;
            }
        }

        public RESULT_CODE_TYPE result
        {
            get
            {
                return this.resultField;
            }
            set
            {
                this.resultField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/setting/fax_setting")]
    public class IFAX_ADDRESS_INFORMATION_ENTRY
    {
        private string ifax_addressField;

        private IFAX_FUNCTION_TYPE function_modeField;

        private bool function_modeFieldSpecified;

        private IFAX_RESOLUTION_TYPE[] resolutionField;

        private IFAX_PAPER_SIZE_TYPE[] paper_sizeField;

        private IFAX_COMPRESSION_FORMAT_TYPE compression_formatField;

        private bool compression_formatFieldSpecified;

        private SENDING_MODE_TYPE sending_modeField;

        private bool sending_modeFieldSpecified;

        public string ifax_address
        {
            get
            {
                return this.ifax_addressField;
            }
            set
            {
                this.ifax_addressField = value;
            }
        }

        public IFAX_FUNCTION_TYPE function_mode
        {
            get
            {
                return this.function_modeField;
            }
            set
            {
                this.function_modeField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool function_modeSpecified
        {
            get
            {
                return this.function_modeFieldSpecified;
            }
            set
            {
                this.function_modeFieldSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute("resolution")]
        public IFAX_RESOLUTION_TYPE[] resolution
        {
            get
            {
                return this.resolutionField;
            }
            set
            {
                this.resolutionField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute("paper_size")]
        public IFAX_PAPER_SIZE_TYPE[] paper_size
        {
            get
            {
                return this.paper_sizeField;
            }
            set
            {
                this.paper_sizeField = value;
            }
        }

        public IFAX_COMPRESSION_FORMAT_TYPE compression_format
        {
            get
            {
                return this.compression_formatField;
            }
            set
            {
                this.compression_formatField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool compression_formatSpecified
        {
            get
            {
                return this.compression_formatFieldSpecified;
            }
            set
            {
                this.compression_formatFieldSpecified = value;
            }
        }

        public SENDING_MODE_TYPE sending_mode
        {
            get
            {
                return this.sending_modeField;
            }
            set
            {
                this.sending_modeField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool sending_modeSpecified
        {
            get
            {
                return this.sending_modeFieldSpecified;
            }
            set
            {
                this.sending_modeFieldSpecified = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/setting/fax_setting")]
    public class SMB_ADDRESS_INFORMATION_ENTRY
    {
        private string host_nameField;

        private string pathField;

        private string user_nameField;

        private string passwordField;

        private int port_numberField;

        private bool port_numberFieldSpecified;

        public string host_name
        {
            get
            {
                return this.host_nameField;
            }
            set
            {
                this.host_nameField = value;
            }
        }

        public string path
        {
            get
            {
                return this.pathField;
            }
            set
            {
                this.pathField = value;
            }
        }

        public string user_name
        {
            get
            {
                return this.user_nameField;
            }
            set
            {
                this.user_nameField = value;
            }
        }

        public string password
        {
            get
            {
                return this.passwordField;
            }
            set
            {
                this.passwordField = value;
            }
        }

        public int port_number
        {
            get
            {
                return this.port_numberField;
            }
            set
            {
                this.port_numberField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool port_numberSpecified
        {
            get
            {
                return this.port_numberFieldSpecified;
            }
            set
            {
                this.port_numberFieldSpecified = value;
            }
        }
    }
}
