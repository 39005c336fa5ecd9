using System;
using System.CodeDom.Compiler;
using System.Diagnostics;
using System.ServiceModel;
using System.ServiceModel.Channels;
using System.ServiceModel.Description;
using System.Xml;
using System.Xml.Serialization;
using OBROVIK.AccessDevice.DeviceController.Core.Adaptors.Soap;
using OBROVIK.AccessDevice.DeviceController.Core.Services.Soap.AuthenticationAuthorization;

namespace OBROVIK.AccessDevice.DeviceController.Core.Services.Soap.JobOperation.StoredDataOperation
{
    [DebuggerStepThrough]
    [GeneratedCode("wsdl", "4.0.30319.1")]
    public class StoredDataOperationService : SoapClientService, IStoredDataOperationService
    {
        public const string @namespace = "http://www.jalrovikmita.com/ws/km-wsdl/job/stored_data_operation";

        private const string prefix = "ns1";

        public USERTOKEN_ENTRY UserToken { get; set; }

        public StoredDataOperationService()
            : base("http://127.0.0.1:9090/ws/km-wsdl/job/stored_data_operation")
        {
        }

        [return: XmlElement("get_service_informationResponse", Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/job/stored_data_operation")]
        public get_service_informationResponse get_service_information([XmlElement(Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/job/stored_data_operation")] get_service_informationRequest get_service_informationRequest)
        {
            SoapRequest soapRequest = new SoapRequest(prefix, "get_service_information", "http://www.jalrovikmita.com/ws/km-wsdl/job/stored_data_operation", UserToken.token);
            return (get_service_informationResponse)base.Invoke(soapRequest, typeof(get_service_informationResponse));
        }

        [return: XmlElement("prepare_downloading_dataResponse", Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/job/stored_data_operation")]
        public prepare_downloading_dataResponse prepare_downloading_data([XmlElement(Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/job/stored_data_operation")] prepare_downloading_dataRequest prepare_downloading_dataRequest)
        {
            SoapRequest soapRequest = new SoapRequest(prefix, "prepare_downloading_data", "http://www.jalrovikmita.com/ws/km-wsdl/job/stored_data_operation", UserToken.token);
            if (prepare_downloading_dataRequest.bates_stamp != null)
            {
                soapRequest.addParam(prefix, "http://www.jalrovikmita.com/ws/km-wsdl/job/stored_data_operation", "bates_stamp", prepare_downloading_dataRequest.bates_stamp);
            }
            soapRequest.addParam(prefix, "http://www.jalrovikmita.com/ws/km-wsdl/job/stored_data_operation", "color_selection", prepare_downloading_dataRequest.color_selection);
            if (prepare_downloading_dataRequest.encrypt_pdf != null)
            {
                soapRequest.addParam(prefix, "http://www.jalrovikmita.com/ws/km-wsdl/job/stored_data_operation", "encrypt_pdf", prepare_downloading_dataRequest.encrypt_pdf);
            }
            soapRequest.addParam(prefix, "http://www.jalrovikmita.com/ws/km-wsdl/job/stored_data_operation", "file_name", prepare_downloading_dataRequest.file_name);
            soapRequest.addParam(prefix, "http://www.jalrovikmita.com/ws/km-wsdl/job/stored_data_operation", "file_separation", prepare_downloading_dataRequest.file_separation);
            if (prepare_downloading_dataRequest.high_compression_pdf_qualitySpecified)
            {
                soapRequest.addParam(prefix, "http://www.jalrovikmita.com/ws/km-wsdl/job/stored_data_operation", "high_compression_pdf_quality", prepare_downloading_dataRequest.high_compression_pdf_quality);
            }
            soapRequest.addParam(prefix, "http://www.jalrovikmita.com/ws/km-wsdl/job/stored_data_operation", "identification_information", prepare_downloading_dataRequest.identification_information);
            if (prepare_downloading_dataRequest.image_compress_levelSpecified)
            {
                soapRequest.addParam(prefix, "http://www.jalrovikmita.com/ws/km-wsdl/job/stored_data_operation", "image_compress_level", prepare_downloading_dataRequest.image_compress_level);
            }
            if (prepare_downloading_dataRequest.pdf_typeSpecified)
            {
                soapRequest.addParam(prefix, "http://www.jalrovikmita.com/ws/km-wsdl/job/stored_data_operation", "pdf_type", prepare_downloading_dataRequest.pdf_type);
            }
            soapRequest.addParam(prefix, "http://www.jalrovikmita.com/ws/km-wsdl/job/stored_data_operation", "type", prepare_downloading_dataRequest.type);
            return (prepare_downloading_dataResponse)base.Invoke(soapRequest, typeof(prepare_downloading_dataResponse));
        }

        [return: XmlElement("start_downloading_dataResponse", Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/job/stored_data_operation")]
        public start_downloading_dataResponse start_downloading_data([XmlElement(Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/job/stored_data_operation")] start_downloading_dataRequest start_downloading_dataRequest)
        {
            SoapRequest soapRequest = new SoapRequest(prefix, "start_downloading_data", "http://www.jalrovikmita.com/ws/km-wsdl/job/stored_data_operation", UserToken.token);
            soapRequest.addParam(prefix, "http://www.jalrovikmita.com/ws/km-wsdl/job/stored_data_operation", "operation_id", start_downloading_dataRequest.operation_id);
            start_downloading_dataResponse start_downloading_dataResponse = (start_downloading_dataResponse)base.Invoke(soapRequest, typeof(start_downloading_dataResponse));
            if (start_downloading_dataResponse.data != null && start_downloading_dataResponse.data.binary_data != null)
            {
                foreach (var item in (base.MessageParts))
                {
                    if (!item.Key.Equals("soap-xml"))
                        start_downloading_dataResponse.data.binary_data.Value = item.Value;
                }
            }
            return start_downloading_dataResponse;
        }

        [return: XmlElement("cancel_downloading_dataResponse", Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/job/stored_data_operation")]
        public cancel_downloading_dataResponse cancel_downloading_data([XmlElement(Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/job/stored_data_operation")] cancel_downloading_dataRequest cancel_downloading_dataRequest)
        {
            SoapRequest soapRequest = new SoapRequest(prefix, "cancel_downloading_data", "http://www.jalrovikmita.com/ws/km-wsdl/job/stored_data_operation", UserToken.token);
            soapRequest.addParam(prefix, "http://www.jalrovikmita.com/ws/km-wsdl/job/stored_data_operation", "operation_id", cancel_downloading_dataRequest.operation_id);
            return (cancel_downloading_dataResponse)base.Invoke(soapRequest, typeof(cancel_downloading_dataResponse));
        }

        [return: XmlElement("get_downloading_data_capabilityResponse", Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/job/stored_data_operation")]
        public get_downloading_data_capabilityResponse get_downloading_data_capability([XmlElement(Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/job/stored_data_operation")] get_downloading_data_capabilityRequest get_downloading_data_capabilityRequest)
        {
            SoapRequest soapRequest = new SoapRequest(prefix, "get_downloading_data_capability", "http://www.jalrovikmita.com/ws/km-wsdl/job/stored_data_operation", UserToken.token);
            return (get_downloading_data_capabilityResponse)base.Invoke(soapRequest, typeof(get_downloading_data_capabilityResponse));
        }

        [return: XmlElement("prepare_printing_dataResponse", Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/job/stored_data_operation")]
        public prepare_printing_dataResponse prepare_printing_data([XmlElement(Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/job/stored_data_operation")] prepare_printing_dataRequest prepare_printing_dataRequest)
        {
            SoapRequest soapRequest = new SoapRequest(prefix, "prepare_printing_data", "http://www.jalrovikmita.com/ws/km-wsdl/job/stored_data_operation", UserToken.token);
            soapRequest.addParam(prefix, "http://www.jalrovikmita.com/ws/km-wsdl/job/stored_data_operation", "box_print_setting", prepare_printing_dataRequest.box_print_setting);
            soapRequest.addParam(prefix, "http://www.jalrovikmita.com/ws/km-wsdl/job/stored_data_operation", "file_name", prepare_printing_dataRequest.file_name);
            soapRequest.addParam(prefix, "http://www.jalrovikmita.com/ws/km-wsdl/job/stored_data_operation", "identification_information", prepare_printing_dataRequest.identification_information);
            return (prepare_printing_dataResponse)base.Invoke(soapRequest, typeof(prepare_printing_dataResponse));
        }

        [return: XmlElement("start_printing_dataResponse", Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/job/stored_data_operation")]
        public start_printing_dataResponse start_printing_data([XmlElement(Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/job/stored_data_operation")] start_printing_dataRequest start_printing_dataRequest)
        {
            SoapRequest soapRequest = new SoapRequest(prefix, "start_printing_data", "http://www.jalrovikmita.com/ws/km-wsdl/job/stored_data_operation", UserToken.token);
            soapRequest.addParam(prefix, "http://www.jalrovikmita.com/ws/km-wsdl/job/stored_data_operation", "operation_id", start_printing_dataRequest.operation_id);
            return (start_printing_dataResponse)base.Invoke(soapRequest, typeof(start_printing_dataResponse));
        }

        [return: XmlElement("cancel_printing_dataResponse", Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/job/stored_data_operation")]
        public cancel_printing_dataResponse cancel_printing_data([XmlElement(Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/job/stored_data_operation")] cancel_printing_dataRequest cancel_printing_dataRequest)
        {
            SoapRequest soapRequest = new SoapRequest(prefix, "cancel_printing_data", "http://www.jalrovikmita.com/ws/km-wsdl/job/stored_data_operation", UserToken.token);
            soapRequest.addParam(prefix, "http://www.jalrovikmita.com/ws/km-wsdl/job/stored_data_operation", "operation_id", cancel_printing_dataRequest.operation_id);
            return (cancel_printing_dataResponse)base.Invoke(soapRequest, typeof(cancel_printing_dataResponse));
        }

        [return: XmlElement("get_printing_data_capabilityResponse", Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/job/stored_data_operation")]
        public get_printing_data_capabilityResponse get_printing_data_capability([XmlElement(Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/job/stored_data_operation")] get_printing_data_capabilityRequest get_printing_data_capabilityRequest)
        {
            SoapRequest soapRequest = new SoapRequest(prefix, "get_printing_data_capability", "http://www.jalrovikmita.com/ws/km-wsdl/job/stored_data_operation", UserToken.token);
            return (get_printing_data_capabilityResponse)base.Invoke(soapRequest, typeof(get_printing_data_capabilityResponse));
        }

        [return: XmlElement("prepare_sending_dataResponse", Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/job/stored_data_operation")]
        public prepare_sending_dataResponse prepare_sending_data([XmlElement(Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/job/stored_data_operation")] prepare_sending_dataRequest prepare_sending_dataRequest)
        {
            SoapRequest soapRequest = new SoapRequest(prefix, "prepare_sending_data", "http://www.jalrovikmita.com/ws/km-wsdl/job/stored_data_operation", UserToken.token);
            soapRequest.addParam(prefix, "http://www.jalrovikmita.com/ws/km-wsdl/job/stored_data_operation", "box_send_setting", prepare_sending_dataRequest.box_send_setting);
            soapRequest.addParam(prefix, "http://www.jalrovikmita.com/ws/km-wsdl/job/stored_data_operation", "file_name", prepare_sending_dataRequest.file_name);
            soapRequest.addParam(prefix, "http://www.jalrovikmita.com/ws/km-wsdl/job/stored_data_operation", "identification_information", prepare_sending_dataRequest.identification_information);
            return (prepare_sending_dataResponse)base.Invoke(soapRequest, typeof(prepare_sending_dataResponse));
        }

        [return: XmlElement("start_sending_dataResponse", Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/job/stored_data_operation")]
        public start_sending_dataResponse start_sending_data([XmlElement(Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/job/stored_data_operation")] start_sending_dataRequest start_sending_dataRequest)
        {
            SoapRequest soapRequest = new SoapRequest(prefix, "start_sending_data", "http://www.jalrovikmita.com/ws/km-wsdl/job/stored_data_operation", UserToken.token);
            soapRequest.addParam(prefix, "http://www.jalrovikmita.com/ws/km-wsdl/job/stored_data_operation", "operation_id", start_sending_dataRequest.operation_id);
            return (start_sending_dataResponse)base.Invoke(soapRequest, typeof(start_sending_dataResponse));
        }

        [return: XmlElement("cancel_sending_dataResponse", Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/job/stored_data_operation")]
        public cancel_sending_dataResponse cancel_sending_data([XmlElement(Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/job/stored_data_operation")] cancel_sending_dataRequest cancel_sending_dataRequest)
        {
            SoapRequest soapRequest = new SoapRequest(prefix, "cancel_sending_data", "http://www.jalrovikmita.com/ws/km-wsdl/job/stored_data_operation", UserToken.token);
            soapRequest.addParam(prefix, "http://www.jalrovikmita.com/ws/km-wsdl/job/stored_data_operation", "operation_id", cancel_sending_dataRequest.operation_id);
            return (cancel_sending_dataResponse)base.Invoke(soapRequest, typeof(cancel_sending_dataResponse));
        }

        [return: XmlElement("get_sending_data_capabilityResponse", Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/job/stored_data_operation")]
        public get_sending_data_capabilityResponse get_sending_data_capability([XmlElement(Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/job/stored_data_operation")] get_sending_data_capabilityRequest get_sending_data_capabilityRequest)
        {
            SoapRequest soapRequest = new SoapRequest(prefix, "get_sending_data_capability", "http://www.jalrovikmita.com/ws/km-wsdl/job/stored_data_operation", UserToken.token);
            return (get_sending_data_capabilityResponse)base.Invoke(soapRequest, typeof(get_sending_data_capabilityResponse));
        }
    }
}
