using OBROVIK.AccessDevice.DeviceController.Core.Services.Soap.AuthenticationAuthorization;
using System;
using System.Xml.Serialization;
using OBROVIK.AccessDevice.DeviceController.Core.Adaptors.Soap;

namespace OBROVIK.AccessDevice.DeviceController.Core.Services.Soap.DeviceInformationManagement.DeviceInformation
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.0.30319.17929")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public class DeviceInformationService : SoapClientService, IDeviceInformationService
    {
        private const String prefix = "ns1";
        public const String @namespace = "http://www.jalrovikmita.com/ws/km-wsdl/information/device_information";

        public USERTOKEN_ENTRY UserToken
        {
            get
            {
                return userToken;
            }
            set
            {
                this.userToken = value;
            }
        }

        USERTOKEN_ENTRY userToken = new USERTOKEN_ENTRY();

        public DeviceInformationService()
            : base("http://127.0.0.1:9090/ws/km-wsdl/information/device_information")
        {
        }

        [return: XmlElementAttribute("get_service_informationResponse", Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/information/device_information")]
        public get_service_informationResponse get_service_information([XmlElementAttribute(Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/information/device_information")] get_service_informationRequest get_service_informationRequest)
        {
            SoapRequest request = new SoapRequest(prefix, "get_service_information", @namespace, UserToken.token);
            return (get_service_informationResponse)Invoke(request, typeof(get_service_informationResponse));
        }

        [return: XmlElementAttribute("get_device_identification_informationResponse", Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/information/device_information")]
        public get_device_identification_informationResponse get_device_identification_information([XmlElementAttribute(Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/information/device_information")] get_device_identification_informationRequest get_device_identification_informationRequest)
        {
            SoapRequest request = new SoapRequest(prefix, "get_device_identification_information", @namespace, UserToken.token);
            return (get_device_identification_informationResponse)Invoke(request, typeof(get_device_identification_informationResponse));
        }

        [return: XmlElementAttribute("get_device_constitution_informationResponse", Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/information/device_information")]
        public get_device_constitution_informationResponse get_device_constitution_information([XmlElementAttribute(Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/information/device_information")] get_device_constitution_informationRequest get_device_constitution_informationRequest)
        {
            SoapRequest request = new SoapRequest(prefix, "get_device_constitution_information", @namespace, UserToken.token);
            return (get_device_constitution_informationResponse)Invoke(request, typeof(get_device_constitution_informationResponse));
        }

        [return: XmlElementAttribute("get_device_functionality_informationResponse", Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/information/device_information")]
        public get_device_functionality_informationResponse get_device_functionality_information([XmlElementAttribute(Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/information/device_information")] get_device_functionality_informationRequest get_device_functionality_informationRequest)
        {
            SoapRequest request = new SoapRequest(prefix, "get_device_functionality_information", @namespace, UserToken.token);
            return (get_device_functionality_informationResponse)Invoke(request, typeof(get_device_functionality_informationResponse));
        }
    }
}
