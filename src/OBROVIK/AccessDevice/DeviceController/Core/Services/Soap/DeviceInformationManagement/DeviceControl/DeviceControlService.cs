using OBROVIK.AccessDevice.DeviceController.Core.Services.Soap.AuthenticationAuthorization;
using System;
using System.Diagnostics;
using System.Xml.Serialization;
using OBROVIK.AccessDevice.DeviceController.Core.Adaptors.Soap;

namespace OBROVIK.AccessDevice.DeviceController.Core.Services.Soap.DeviceInformationManagement.DeviceControl
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.0.30319.17929")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public class DeviceControlService : SoapClientService, IDeviceControlService
    {
        private const String prefix = "ns1";
        public const String @namespace = "http://www.jalrovikmita.com/ws/km-wsdl/information/device_control";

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

        public DeviceControlService()
            : base("http://127.0.0.1:9090/ws/km-wsdl/information/device_control")
        {
        }

        [return: System.Xml.Serialization.XmlElementAttribute("get_service_informationResponse", Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/information/device_control")]
        public get_service_informationResponse get_service_information([System.Xml.Serialization.XmlElementAttribute(Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/information/device_control")] get_service_informationRequest get_service_informationRequest)
        {
            SoapRequest request = new SoapRequest(DeviceControlService.prefix, "get_service_information", DeviceControlService.@namespace, UserToken.token);

            return (get_service_informationResponse)Invoke(request, typeof(get_service_informationResponse));
        }

        [return: System.Xml.Serialization.XmlElementAttribute("restart_deviceResponse", Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/information/device_control")]
        public restart_deviceResponse restart_device([System.Xml.Serialization.XmlElementAttribute(Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/information/device_control")] restart_deviceRequest restart_deviceRequest)
        {
            SoapRequest request = new SoapRequest(DeviceControlService.prefix, "restart_device", DeviceControlService.@namespace, UserToken.token);

            return (restart_deviceResponse)Invoke(request, typeof(restart_deviceResponse));
        }

        [return: System.Xml.Serialization.XmlElementAttribute("restart_networkResponse", Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/information/device_control")]
        public restart_networkResponse restart_network([System.Xml.Serialization.XmlElementAttribute(Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/information/device_control")] restart_networkRequest restart_networkRequest)
        {
            SoapRequest request = new SoapRequest(DeviceControlService.prefix, "restart_network", DeviceControlService.@namespace, UserToken.token);

            return (restart_networkResponse)Invoke(request, typeof(restart_networkResponse));
        }

        [return: System.Xml.Serialization.XmlElementAttribute("reset_factory_defaultResponse", Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/information/device_control")]
        public reset_factory_defaultResponse reset_factory_default([System.Xml.Serialization.XmlElementAttribute(Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/information/device_control")] reset_factory_defaultRequest reset_factory_defaultRequest)
        {
            SoapRequest request = new SoapRequest(DeviceControlService.prefix, "reset_factory_default", DeviceControlService.@namespace, UserToken.token);

            return (reset_factory_defaultResponse)Invoke(request, typeof(reset_factory_defaultResponse));
        }

        [return: System.Xml.Serialization.XmlElementAttribute("get_option_kit_informationResponse", Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/information/device_control")]
        public get_option_kit_informationResponse get_option_kit_information([System.Xml.Serialization.XmlElementAttribute(Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/information/device_control")] get_option_kit_informationRequest get_option_kit_informationRequest)
        {
            var request =
                new SoapRequest(DeviceControlService.prefix, "get_option_kit_information",
                    DeviceControlService.@namespace, UserToken.token);

            request.addParam(prefix, @namespace, "type", get_option_kit_informationRequest.type);

            return (get_option_kit_informationResponse) Invoke(request, typeof (get_option_kit_informationResponse));
        }

        [return: System.Xml.Serialization.XmlElementAttribute("activate_option_kitResponse", Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/information/device_control")]
        public activate_option_kitResponse activate_option_kit([System.Xml.Serialization.XmlElementAttribute(Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/information/device_control")] activate_option_kitRequest activate_option_kitRequest)
        {
            var request = new SoapRequest(DeviceControlService.prefix, "activate_option_kit",DeviceControlService.@namespace, UserToken.token);

            request.addParam(prefix, @namespace, "activate_information", activate_option_kitRequest.activate_information);
            request.addParam(prefix, @namespace, "type", activate_option_kitRequest.type);

            return (activate_option_kitResponse)Invoke(request, typeof(activate_option_kitResponse));
        }

        [return: System.Xml.Serialization.XmlElementAttribute("register_to_google_cloud_printResponse", Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/information/device_control")]
        public register_to_google_cloud_printResponse register_to_google_cloud_print([System.Xml.Serialization.XmlElementAttribute(Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/information/device_control")] register_to_google_cloud_printRequest register_to_google_cloud_printRequest)
        {
            SoapRequest request = new SoapRequest(DeviceControlService.prefix, "register_to_google_cloud_print", DeviceControlService.@namespace, UserToken.token);

            return (register_to_google_cloud_printResponse)Invoke(request, typeof(register_to_google_cloud_printResponse));
        }

        [return: System.Xml.Serialization.XmlElementAttribute("unregister_from_google_cloud_printResponse", Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/information/device_control")]
        public unregister_from_google_cloud_printResponse unregister_from_google_cloud_print([System.Xml.Serialization.XmlElementAttribute(Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/information/device_control")] unregister_from_google_cloud_printRequest unregister_from_google_cloud_printRequest)
        {
            SoapRequest request = new SoapRequest(DeviceControlService.prefix, "unregister_from_google_cloud_print", DeviceControlService.@namespace, UserToken.token);

            return (unregister_from_google_cloud_printResponse)Invoke(request, typeof(unregister_from_google_cloud_printResponse));
        }

        [return: System.Xml.Serialization.XmlElementAttribute("check_google_cloud_print_registration_statusResponse", Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/information/device_control")]
        public check_google_cloud_print_registration_statusResponse check_google_cloud_print_registration_status([System.Xml.Serialization.XmlElementAttribute(Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/information/device_control")] check_google_cloud_print_registration_statusRequest check_google_cloud_print_registration_statusRequest)
        {
            SoapRequest request = new SoapRequest(DeviceControlService.prefix, "check_google_cloud_print_registration_status", DeviceControlService.@namespace, UserToken.token);

            request.addParam(prefix, @namespace, "id", check_google_cloud_print_registration_statusRequest.id);
    
            return (check_google_cloud_print_registration_statusResponse)Invoke(request, typeof(check_google_cloud_print_registration_statusResponse));
        }

        [return: System.Xml.Serialization.XmlElementAttribute("delete_wifi_persistent_informationResponse", Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/information/device_control")]
        public delete_wifi_persistent_informationResponse delete_wifi_persistent_information([System.Xml.Serialization.XmlElementAttribute(Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/information/device_control")] delete_wifi_persistent_informationRequest delete_wifi_persistent_informationRequest)
        {
            SoapRequest request = new SoapRequest(DeviceControlService.prefix, "delete_wifi_persistent_information", DeviceControlService.@namespace, userToken.token);

            return (delete_wifi_persistent_informationResponse)Invoke(request, typeof(delete_wifi_persistent_informationResponse));
        }
    }
}
