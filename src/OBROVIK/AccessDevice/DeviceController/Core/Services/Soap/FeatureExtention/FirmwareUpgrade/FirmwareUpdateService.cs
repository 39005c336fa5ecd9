using OBROVIK.AccessDevice.DeviceController.Core.Services.Soap.AuthenticationAuthorization;
using System;
using System.Xml.Serialization;
using OBROVIK.AccessDevice.DeviceController.Core.Adaptors.Soap;

namespace OBROVIK.AccessDevice.DeviceController.Core.Services.Soap.FeatureExtention.FirmwareUpgrade
{
    public interface IFirmwareUpdateService
    {
        USERTOKEN_ENTRY UserToken { get; set; }
        int Timeout { get; set; }
        string Url { get; set; }
        start_firmware_updateResponse start_firmware_update(start_firmware_updateRequest start_firmware_updateRequest);
        get_download_statusResponse get_download_status(get_download_statusRequest get_download_statusRequest);
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.0.30319.17929")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public class FirmwareUpdateService : SoapClientService, IFirmwareUpdateService
    {
        private const String prefix = "ns1";
        public const String @namespace = "http://www.jalrovikmita.com/ws/km-wsdl/extension/firmware_update";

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

        public FirmwareUpdateService()
            : base("http://127.0.0.1:9090/ws/km-wsdl/extension/firmware_update")
        {
        }

        [return: XmlElementAttribute("start_firmware_updateResponse", Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/extension/firmware_update")]
        public start_firmware_updateResponse start_firmware_update([XmlElementAttribute(Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/extension/firmware_update")] start_firmware_updateRequest start_firmware_updateRequest)
        {
            SoapRequest request = new SoapRequest(prefix, "start_firmware_update", @namespace, UserToken.token);
            request.addParam(prefix, @namespace, "host_information", start_firmware_updateRequest.host_information);
            request.addParam(prefix, @namespace, "port_number", start_firmware_updateRequest.port_number);
            request.addParam(prefix, @namespace, "path", start_firmware_updateRequest.path);
            request.addParam(prefix, @namespace, "master_file_name", start_firmware_updateRequest.master_file_name);
            return (start_firmware_updateResponse)Invoke(request, typeof(start_firmware_updateResponse));
        }

        [return: XmlElementAttribute("get_download_statusResponse", Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/extension/firmware_update")]
        public get_download_statusResponse get_download_status([XmlElementAttribute(Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/extension/firmware_update")] get_download_statusRequest get_download_statusRequest)
        {
            SoapRequest request = new SoapRequest(prefix, "get_download_status", @namespace, UserToken.token);
            request.addParam(prefix, @namespace, "id", get_download_statusRequest.id);
            return (get_download_statusResponse)Invoke(request, typeof(get_download_statusResponse));
        }
    }
}
