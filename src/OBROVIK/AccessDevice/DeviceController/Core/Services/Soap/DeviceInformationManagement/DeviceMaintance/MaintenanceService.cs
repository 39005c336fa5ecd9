namespace OBROVIK.AccessDevice.DeviceController.Core.Services.Soap.DeviceInformationManagement.DeviceMaintance
{
    using OBROVIK.AccessDevice.DeviceController.Core.Adaptors.Soap;
    using OBROVIK.AccessDevice.DeviceController.Core.Services.Soap.AuthenticationAuthorization;
    using System.Xml.Serialization;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.0.30319.18020")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public class MaintenanceService : SoapClientService
    {
        public const string @namespace = "http://www.jalrovikmita.com/ws/km-wsdl/information/maintenance";

        const string prefix = "ns1";

        public USERTOKEN_ENTRY UserToken { get; set; }

        public MaintenanceService() : base(string.Format("http://{0}{1}", "127.0.0.1:9090", "/ws/km-wsdl/information/maintenance"))
        {
        }

        [return: XmlElementAttribute("get_service_informationResponse", Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/information/maintenance")]
        public get_service_informationResponse get_service_information([XmlElementAttribute(Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/information/maintenance")] get_service_informationRequest get_service_informationRequest)
        {
            SoapRequest request = new SoapRequest(prefix, "get_service_information", @namespace, UserToken.token);
            return (get_service_informationResponse)Invoke(request, typeof(get_service_informationResponse));
        }

        [return: XmlElementAttribute("register_to_maintenance_managerResponse", Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/information/maintenance")]
        public register_to_maintenance_managerResponse register_to_maintenance_manager([XmlElementAttribute(Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/information/maintenance")] register_to_maintenance_managerRequest register_to_maintenance_managerRequest)
        {
            SoapRequest request = new SoapRequest(prefix, "register_to_maintenance_manager", @namespace, UserToken.token);
            request.addParam(prefix, @namespace, "url", register_to_maintenance_managerRequest.url);
            request.addParam(prefix, @namespace, "device_description", register_to_maintenance_managerRequest.device_description);
            request.addParam(prefix, @namespace, "remote_maintenance_credential", register_to_maintenance_managerRequest.remote_maintenance_credential);
            return (register_to_maintenance_managerResponse)Invoke(request, typeof(register_to_maintenance_managerResponse));
        }

        [return: XmlElementAttribute("unregister_from_maintenance_managerResponse", Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/information/maintenance")]
        public unregister_from_maintenance_managerResponse unregister_from_maintenance_manager([XmlElementAttribute(Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/information/maintenance")] unregister_from_maintenance_managerRequest unregister_from_maintenance_managerRequest)
        {
            SoapRequest request = new SoapRequest(prefix, "unregister_from_maintenance_manager", @namespace, UserToken.token);
            return (unregister_from_maintenance_managerResponse)Invoke(request, typeof(unregister_from_maintenance_managerResponse));
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.0.30319.18020")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [XmlTypeAttribute(Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/information/maintenance")]
    public class REMOTE_MAINTENANCE_CREDENTIAL_ENTRY
    {
        public string user_name { get; set; }

        public string password { get; set; }

        public string access_code { get; set; }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.0.30319.18020")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [XmlTypeAttribute(AnonymousType = true, Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/information/maintenance")]
    [XmlRootAttribute(Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/information/maintenance", IsNullable = false)]
    public class get_service_informationRequest
    {
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.0.30319.18020")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [XmlTypeAttribute(AnonymousType = true, Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/information/maintenance")]
    [XmlRootAttribute(Namespace = "", IsNullable = false)]
    public class get_service_informationResponse
    {
        public RESULT_CODE_TYPE result { get; set; }

        public DEVICE_REGISTRATION_STATUS_TYPE device_registration_status { get; set; }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.0.30319.18020")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [XmlTypeAttribute(AnonymousType = true, Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/information/maintenance")]
    [XmlRootAttribute(Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/information/maintenance", IsNullable = false)]
    public class register_to_maintenance_managerRequest
    {
        public string url { get; set; }

        public string device_description { get; set; }

        public REMOTE_MAINTENANCE_CREDENTIAL_ENTRY remote_maintenance_credential { get; set; }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.0.30319.18020")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [XmlTypeAttribute(AnonymousType = true, Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/information/maintenance")]
    [XmlRootAttribute(Namespace = "", IsNullable = false)]
    public class register_to_maintenance_managerResponse
    {
        public RESULT_CODE_TYPE result { get; set; }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.0.30319.18020")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [XmlTypeAttribute(AnonymousType = true, Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/information/maintenance")]
    [XmlRootAttribute(Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/information/maintenance", IsNullable = false)]
    public class unregister_from_maintenance_managerRequest
    {
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.0.30319.18020")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [XmlTypeAttribute(AnonymousType = true, Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/information/maintenance")]
    [XmlRootAttribute(Namespace = "", IsNullable = false)]
    public class unregister_from_maintenance_managerResponse
    {
        public RESULT_CODE_TYPE result { get; set; }
    }
}
