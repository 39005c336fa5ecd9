namespace OBROVIK.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.DeviceSettings
{
    using OBROVIK.AccessDevice.DeviceController.Core.Adaptors.Soap;
    using OBROVIK.AccessDevice.DeviceController.Core.Services.Soap.AuthenticationAuthorization;
    using System.Xml.Serialization;

    public interface IDeviceSettingService
    {
        string Url { get; set; }
        int Timeout { get; set; }
        USERTOKEN_ENTRY UserToken { get; set; }
        get_system_settingResponse get_system_setting(get_system_settingRequest get_system_settingRequest);
        set_system_settingResponse set_system_setting(set_system_settingRequest set_system_settingRequest);
        get_network_settingResponse get_network_setting(get_network_settingRequest get_network_settingRequest);
        set_network_settingResponse set_network_setting(set_network_settingRequest set_network_settingRequest);
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.0.30319.17929")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public class DeviceSettingService : SoapClientService, IDeviceSettingService
    {
        public const string @namespace = "http://www.jalrovikmita.com/ws/km-wsdl/setting/device_setting";

        const string prefix = "ns1";

        public USERTOKEN_ENTRY UserToken { get; set; } = new USERTOKEN_ENTRY();

        public DeviceSettingService() : base(string.Format("http://{0}{1}", "127.0.0.1:9090", "/ws/km-wsdl/setting/device_setting"))
        {
        }

        [return: XmlElementAttribute("get_system_settingResponse", Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/setting/device_setting")]
        public get_system_settingResponse get_system_setting([XmlElementAttribute(Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/setting/device_setting")] get_system_settingRequest get_system_settingRequest)
        {
            SoapRequest request = new SoapRequest(prefix, "get_system_setting", @namespace, UserToken.token);
            request.addParam(prefix, @namespace, "type", get_system_settingRequest.type);
            return (get_system_settingResponse)Invoke(request, typeof(get_system_settingResponse));
        }

        [return: XmlElementAttribute("set_system_settingResponse", Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/setting/device_setting")]
        public set_system_settingResponse set_system_setting([XmlElementAttribute(Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/setting/device_setting")] set_system_settingRequest set_system_settingRequest)
        {
            SoapRequest request = new SoapRequest(prefix, "set_system_setting", @namespace, UserToken.token);
            request.addParam(prefix, @namespace, "type", set_system_settingRequest.type);
            request.addParam(prefix, @namespace, "information", set_system_settingRequest.information);
            return (set_system_settingResponse)Invoke(request, typeof(set_system_settingResponse));
        }

        [return: XmlElementAttribute("get_network_settingResponse", Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/setting/device_setting")]
        public get_network_settingResponse get_network_setting([XmlElementAttribute(Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/setting/device_setting")] get_network_settingRequest get_network_settingRequest)
        {
            SoapRequest request = new SoapRequest(prefix, "get_network_setting", @namespace, UserToken.token);
            request.addParam(prefix, @namespace, "type", get_network_settingRequest.type);
            return (get_network_settingResponse)Invoke(request, typeof(get_network_settingResponse));
        }

        [return: XmlElementAttribute("set_network_settingResponse", Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/setting/device_setting")]
        public set_network_settingResponse set_network_setting([XmlElementAttribute(Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/setting/device_setting")] set_network_settingRequest set_network_settingRequest)
        {
            SoapRequest request = new SoapRequest(prefix, "set_network_setting", @namespace, UserToken.token);
            request.addParam(prefix, @namespace, "type", set_network_settingRequest.type);
            request.addParam(prefix, @namespace, "information", set_network_settingRequest.information);
            return (set_network_settingResponse)Invoke(request, typeof(set_network_settingResponse));
        }

        [return: XmlElementAttribute("get_network_setting_capabilityResponse", Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/setting/device_setting")]
        public get_network_setting_capabilityResponse get_network_setting_capability([XmlElementAttribute(Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/setting/device_setting")] get_network_setting_capabilityRequest get_network_setting_capabilityRequest)
        {
            SoapRequest request = new SoapRequest(prefix, "get_network_setting_capability", @namespace, UserToken.token);
            request.addParam(prefix, @namespace, "type", get_network_setting_capabilityRequest.type);
            return (get_network_setting_capabilityResponse)Invoke(request, typeof(get_network_setting_capabilityResponse));
        }
    }
}
