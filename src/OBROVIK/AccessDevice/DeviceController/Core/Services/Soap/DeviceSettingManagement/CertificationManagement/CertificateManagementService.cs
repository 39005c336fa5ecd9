namespace OBROVIK.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.CertificationManagement
{
    using System.CodeDom.Compiler;
    using System.Diagnostics;
    using System.Xml.Serialization;
    using OBROVIK.AccessDevice.DeviceController.Core.Adaptors.Soap;
    using OBROVIK.AccessDevice.DeviceController.Core.Services.Soap.AuthenticationAuthorization;

    [GeneratedCodeAttribute("wsdl", "4.0.30319.17929")]
    [DebuggerStepThroughAttribute()]
    public sealed class CertificateManagementService :
        SoapClientService, ICertificateManagementService
    {
        #region Public Properties
        
        public USERTOKEN_ENTRY UserToken
        {
            get
            {
                return this.userToken;
            }
            set
            {
                this.userToken = value;
            }
        }

        #endregion Public Properties

        #region Public Constructors

        public CertificateManagementService() : base("http://localhost/ws/km-wsdl/setting/certificate_management") { }

        #endregion Public Constructors

        #region Private Fields

        public const string @namespace = "http://www.jalrovikmita.com/ws/km-wsdl/setting/certificate_management";

        private const string prefix = "ns1";

        private USERTOKEN_ENTRY userToken = new USERTOKEN_ENTRY();

        #endregion Private Fields

        #region Public Methods

        [return: System.Xml.Serialization.XmlElementAttribute("get_service_informationResponse", Namespace = @namespace)]
        public get_service_informationResponse get_service_information([System.Xml.Serialization.XmlElementAttribute(Namespace = @namespace)] get_service_informationRequest get_service_informationRequest)
        {
            SoapRequest soapRequest = new SoapRequest(prefix, "get_service_information", @namespace, this.UserToken.token);
            return (get_service_informationResponse)this.Invoke(soapRequest, typeof(get_service_informationResponse));
        }

        [return: System.Xml.Serialization.XmlElementAttribute("get_device_certificate_statusResponse", Namespace = @namespace)]
        public get_device_certificate_statusResponse get_device_certificate_status([System.Xml.Serialization.XmlElementAttribute(Namespace = @namespace)] get_device_certificate_statusRequest get_device_certificate_statusRequest)
        {
            SoapRequest soapRequest = new SoapRequest(prefix, "get_device_certificate_status", @namespace, this.UserToken.token);
            return (get_device_certificate_statusResponse)this.Invoke(soapRequest, typeof(get_device_certificate_statusResponse));
        }

        [return: System.Xml.Serialization.XmlElementAttribute("assign_device_certificate_to_protocolResponse", Namespace = @namespace)]
        public assign_device_certificate_to_protocolResponse assign_device_certificate_to_protocol([System.Xml.Serialization.XmlArrayAttribute(Namespace = @namespace), System.Xml.Serialization.XmlArrayItemAttribute("information", IsNullable = false)] CERTIFICATE_AND_PROTOCOL_COMBINATION_ENTRY[] assign_device_certificate_to_protocolRequest)
        {
            SoapRequest soapRequest = new SoapRequest(prefix, "assign_device_certificate_to_protocol", @namespace, this.UserToken.token);
            for (int i = 0; (i < assign_device_certificate_to_protocolRequest.Length); i = (i + 1))
            {

                soapRequest.addParam(prefix, @namespace, "information", assign_device_certificate_to_protocolRequest.GetValue(i));
            }
            return (assign_device_certificate_to_protocolResponse)this.Invoke(soapRequest, typeof(assign_device_certificate_to_protocolResponse));
        }

        [return: System.Xml.Serialization.XmlElementAttribute("create_self_certificateResponse", Namespace = @namespace)]
        public create_self_certificateResponse create_self_certificate([System.Xml.Serialization.XmlElementAttribute(Namespace = @namespace)] create_self_certificateRequest create_self_certificateRequest)
        {
            SoapRequest soapRequest = new SoapRequest(prefix, "create_self_certificate", @namespace, this.UserToken.token);
            soapRequest.addParam(prefix, @namespace, "information", (object)create_self_certificateRequest.information);
            soapRequest.addParam(prefix, @namespace, "installation_area", (object)create_self_certificateRequest.installation_area);
            return (create_self_certificateResponse)this.Invoke(soapRequest, typeof(create_self_certificateResponse));
        }

        [return: System.Xml.Serialization.XmlElementAttribute("update_self_certificateResponse", Namespace = @namespace)]
        public update_self_certificateResponse update_self_certificate([System.Xml.Serialization.XmlElementAttribute(Namespace = @namespace)] update_self_certificateRequest update_self_certificateRequest)
        {
            SoapRequest soapRequest = new SoapRequest(prefix, "update_self_certificate", @namespace, this.UserToken.token);
            soapRequest.addParam(prefix, @namespace, "expiration", (object)update_self_certificateRequest.expiration);
            soapRequest.addParam(prefix, @namespace, "installation_area", (object)update_self_certificateRequest.installation_area);
            return (update_self_certificateResponse)this.Invoke(soapRequest, typeof(update_self_certificateResponse));
        }

        [return: System.Xml.Serialization.XmlElementAttribute("export_self_certificateResponse", Namespace = @namespace)]
        public export_self_certificateResponse export_self_certificate([System.Xml.Serialization.XmlElementAttribute(Namespace = @namespace)] export_self_certificateRequest export_self_certificateRequest)
        {
            SoapRequest soapRequest = new SoapRequest(prefix, "export_self_certificate", @namespace, this.UserToken.token);
            soapRequest.addParam(prefix, @namespace, "installation_area", (object)export_self_certificateRequest.installation_area);
            return (export_self_certificateResponse)this.Invoke(soapRequest, typeof(export_self_certificateResponse));
        }

        [return: System.Xml.Serialization.XmlElementAttribute("delete_self_certificateResponse", Namespace = @namespace)]
        public delete_self_certificateResponse delete_self_certificate([System.Xml.Serialization.XmlElementAttribute(Namespace = @namespace)] delete_self_certificateRequest delete_self_certificateRequest)
        {
            SoapRequest soapRequest = new SoapRequest(prefix, "delete_self_certificate", @namespace, this.UserToken.token);
            soapRequest.addParam(prefix, @namespace, "installation_area", (object)delete_self_certificateRequest.installation_area);
            return (delete_self_certificateResponse)this.Invoke(soapRequest, typeof(delete_self_certificateResponse));
        }

        [return: System.Xml.Serialization.XmlElementAttribute("import_ca_issued_certificateResponse", Namespace = @namespace)]
        public import_ca_issued_certificateResponse import_ca_issued_certificate([System.Xml.Serialization.XmlElementAttribute(Namespace = @namespace)] import_ca_issued_certificateRequest import_ca_issued_certificateRequest)
        {
            SoapRequest soapRequest = new SoapRequest(prefix, "import_ca_issued_certificate", @namespace, this.UserToken.token);
            soapRequest.addParam(prefix, @namespace, "data", (object)import_ca_issued_certificateRequest.data);
            soapRequest.addParam(prefix, @namespace, "installation_area", (object)import_ca_issued_certificateRequest.installation_area);
            soapRequest.addParam(prefix, @namespace, "password", (object)import_ca_issued_certificateRequest.password);
            return (import_ca_issued_certificateResponse)this.Invoke(soapRequest, typeof(import_ca_issued_certificateResponse));
        }

        [return: System.Xml.Serialization.XmlElementAttribute("delete_ca_issued_certificateResponse", Namespace = @namespace)]
        public delete_ca_issued_certificateResponse delete_ca_issued_certificate([System.Xml.Serialization.XmlElementAttribute(Namespace = @namespace)] delete_ca_issued_certificateRequest delete_ca_issued_certificateRequest)
        {
            SoapRequest soapRequest = new SoapRequest(prefix, "delete_ca_issued_certificate", @namespace, this.UserToken.token);
            soapRequest.addParam(prefix, @namespace, "installation_area", (object)delete_ca_issued_certificateRequest.installation_area);
            return (delete_ca_issued_certificateResponse)this.Invoke(soapRequest, typeof(delete_ca_issued_certificateResponse));
        }

        [return: System.Xml.Serialization.XmlElementAttribute("get_ca_issued_certificate_view_dataResponse", Namespace = @namespace)]
        public get_ca_issued_certificate_view_dataResponse get_ca_issued_certificate_view_data([System.Xml.Serialization.XmlElementAttribute(Namespace = @namespace)] get_ca_issued_certificate_view_dataRequest get_ca_issued_certificate_view_dataRequest)
        {
            SoapRequest soapRequest = new SoapRequest(prefix, "get_ca_issued_certificate_view_data", @namespace, this.UserToken.token);
            soapRequest.addParam(prefix, @namespace, "installation_area", (object)get_ca_issued_certificate_view_dataRequest.installation_area);
            return (get_ca_issued_certificate_view_dataResponse)this.Invoke(soapRequest, typeof(get_ca_issued_certificate_view_dataResponse));
        }

        [return: System.Xml.Serialization.XmlElementAttribute("get_root_certificate_statusResponse", Namespace = @namespace)]
        public get_root_certificate_statusResponse get_root_certificate_status([System.Xml.Serialization.XmlElementAttribute(Namespace = @namespace)] get_root_certificate_statusRequest get_root_certificate_statusRequest)
        {
            SoapRequest soapRequest = new SoapRequest(prefix, "get_root_certificate_status", @namespace, this.UserToken.token);
            return (get_root_certificate_statusResponse)this.Invoke(soapRequest, typeof(get_root_certificate_statusResponse));
        }

        [return: System.Xml.Serialization.XmlElementAttribute("import_root_certificateResponse", Namespace = @namespace)]
        public import_root_certificateResponse import_root_certificate([System.Xml.Serialization.XmlElementAttribute(Namespace = @namespace)] import_root_certificateRequest import_root_certificateRequest)
        {
            SoapRequest soapRequest = new SoapRequest(prefix, "import_root_certificate", @namespace, this.UserToken.token);
            soapRequest.addParam(prefix, @namespace, "data", (object)import_root_certificateRequest.data);
            soapRequest.addParam(prefix, @namespace, "installation_area", (object)import_root_certificateRequest.installation_area);
            return (import_root_certificateResponse)this.Invoke(soapRequest, typeof(import_root_certificateResponse));
        }

        [return: System.Xml.Serialization.XmlElementAttribute("delete_root_certificateResponse", Namespace = @namespace)]
        public delete_root_certificateResponse delete_root_certificate([System.Xml.Serialization.XmlElementAttribute(Namespace = @namespace)] delete_root_certificateRequest delete_root_certificateRequest)
        {
            SoapRequest soapRequest = new SoapRequest(prefix, "delete_root_certificate", @namespace, this.UserToken.token);
            soapRequest.addParam(prefix, @namespace, "installation_area", (object)delete_root_certificateRequest.installation_area);
            return (delete_root_certificateResponse)this.Invoke(soapRequest, typeof(delete_root_certificateResponse));
        }

        [return: System.Xml.Serialization.XmlElementAttribute("get_root_certificate_view_dataResponse", Namespace = @namespace)]
        public get_root_certificate_view_dataResponse get_root_certificate_view_data([System.Xml.Serialization.XmlElementAttribute(Namespace = @namespace)] get_root_certificate_view_dataRequest get_root_certificate_view_dataRequest)
        {
            SoapRequest soapRequest = new SoapRequest(prefix, "get_root_certificate_view_data", @namespace, this.UserToken.token);
            soapRequest.addParam(prefix, @namespace, "installation_area", (object)get_root_certificate_view_dataRequest.installation_area);
            return (get_root_certificate_view_dataResponse)this.Invoke(soapRequest, typeof(get_root_certificate_view_dataResponse));
        }

        #endregion Public Methods
    }

    [GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [DebuggerStepThroughAttribute()]
    [XmlTypeAttribute(AnonymousType = true, Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/setting/certificate_management")]
    [XmlRootAttribute(Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/setting/certificate_management", IsNullable = false)]
    public class get_service_informationRequest
    {
    }
}
