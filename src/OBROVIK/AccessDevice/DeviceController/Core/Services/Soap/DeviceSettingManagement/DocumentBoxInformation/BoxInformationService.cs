#pragma warning disable 1591

namespace OBROVIK.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.DocumentBoxInformation {
    using System.Diagnostics;
    using System.Xml.Serialization;
    using System.Xml.Schema;
    using OBROVIK.AccessDevice.DeviceController.Core.Adaptors.Soap;
    using OBROVIK.AccessDevice.DeviceController.Core.Services.Soap.AuthenticationAuthorization;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.0.30319.17929")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public sealed class BoxInformationService : SoapClientService, IBoxInformationService {

        public const string @namespace = "http://www.jalrovikmita.com/ws/km-wsdl/setting/box_information";
        private const string prefix = "ns1";

        private USERTOKEN_ENTRY userToken = new USERTOKEN_ENTRY();

        public BoxInformationService(): base("http://127.0.0.1:9090/ws/km-wsdl/setting/box_information") {
        }

        public USERTOKEN_ENTRY UserToken {
            get {
                return this.userToken;
            }
            set {
                this.userToken = value;
            }
        }

        [return: System.Xml.Serialization.XmlElementAttribute("get_service_informationResponse", Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/box_information")]
        public get_service_informationResponse get_service_information([System.Xml.Serialization.XmlElementAttribute(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/box_information")] get_service_informationRequest get_service_informationRequest) {
            var request = new SoapRequest(prefix, "get_service_information", @namespace, UserToken.token);
            return (get_service_informationResponse)base.Invoke(request, typeof(get_service_informationResponse));
        }
        
        [return: System.Xml.Serialization.XmlElementAttribute("get_available_box_typeResponse", Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/box_information")]
        public get_available_box_typeResponse get_available_box_type([System.Xml.Serialization.XmlElementAttribute(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/box_information")] get_available_box_typeRequest get_available_box_typeRequest) {
            var request = new SoapRequest(prefix, "get_available_box_type", @namespace, UserToken.token);
            return (get_available_box_typeResponse)base.Invoke(request, typeof(get_available_box_typeResponse));
        }
        
        [return: System.Xml.Serialization.XmlElementAttribute("get_box_configurationResponse", Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/box_information")]
        public get_box_configurationResponse get_box_configuration([System.Xml.Serialization.XmlElementAttribute(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/box_information")] get_box_configurationRequest get_box_configurationRequest) {
            var request = new SoapRequest(prefix, "get_box_configuration", @namespace, UserToken.token);
            return (get_box_configurationResponse)base.Invoke(request, typeof(get_box_configurationResponse));
        }
        
        [return: System.Xml.Serialization.XmlElementAttribute("set_box_configurationResponse", Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/box_information")]
        public set_box_configurationResponse set_box_configuration([System.Xml.Serialization.XmlElementAttribute(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/box_information")] set_box_configurationRequest set_box_configurationRequest) {
            var request = new SoapRequest(prefix, "set_box_configuration", @namespace, UserToken.token);
            request.addParam(prefix, @namespace, "setting", set_box_configurationRequest.setting);
            return (set_box_configurationResponse)base.Invoke(request, typeof(set_box_configurationResponse));
        }
        
        [return: System.Xml.Serialization.XmlElementAttribute("add_boxResponse", Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/box_information")]
        public add_boxResponse add_box([System.Xml.Serialization.XmlElementAttribute(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/box_information")] add_boxRequest add_boxRequest) {
            var request = new SoapRequest(prefix, "add_box", @namespace, UserToken.token);
            request.addParam(prefix, @namespace, "information", add_boxRequest.information[0]);
            request.addParam(prefix, @namespace, "type", add_boxRequest.type);
            return (add_boxResponse)base.Invoke(request, typeof(add_boxResponse));
        }
        
        [return: System.Xml.Serialization.XmlElementAttribute("delete_boxResponse", Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/box_information")]
        public delete_boxResponse delete_box([System.Xml.Serialization.XmlArrayAttribute(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/box_information"), System.Xml.Serialization.XmlArrayItemAttribute("identification_information", IsNullable=false)] BOX_IDENTIFICATION_INFORMATION_ENTRY[] delete_boxRequest) {
            var request = new SoapRequest(prefix, "delete_box", @namespace, UserToken.token);
            foreach (BOX_IDENTIFICATION_INFORMATION_ENTRY item in delete_boxRequest)
            {
                request.addParam(prefix, @namespace, "identification_information", item);
            }
            return (delete_boxResponse)base.Invoke(request, typeof(delete_boxResponse));
        }
        
        [return: System.Xml.Serialization.XmlElementAttribute("delete_all_boxResponse", Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/box_information")]
        public delete_all_boxResponse delete_all_box([System.Xml.Serialization.XmlElementAttribute(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/box_information")] delete_all_boxRequest delete_all_boxRequest) {
            var request = new SoapRequest(prefix, "delete_all_box", @namespace, UserToken.token);
            request.addParam(prefix, @namespace, "type", delete_all_boxRequest.type);
            return (delete_all_boxResponse)base.Invoke(request, typeof(delete_all_boxResponse));
        }
        
        [return: System.Xml.Serialization.XmlElementAttribute("update_box_informationResponse", Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/box_information")]
        public update_box_informationResponse update_box_information([System.Xml.Serialization.XmlArrayAttribute(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/box_information"), System.Xml.Serialization.XmlArrayItemAttribute("information", IsNullable=false)] BOX_UPDATE_INFORMATION_ENTRY[] update_box_informationRequest) {
            var request = new SoapRequest(prefix, "update_box_information", @namespace, UserToken.token);
            request.addParam(prefix, @namespace, "information", update_box_informationRequest[0]);
            return (update_box_informationResponse)base.Invoke(request, typeof(update_box_informationResponse));
        }
        
        [return: System.Xml.Serialization.XmlElementAttribute("search_box_by_nameResponse", Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/box_information")]
        public search_box_by_nameResponse search_box_by_name([System.Xml.Serialization.XmlElementAttribute(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/box_information")] search_box_by_nameRequest search_box_by_nameRequest) {
            var request = new SoapRequest(prefix, "search_box_by_name", @namespace, UserToken.token);
            request.addParam(prefix, @namespace, "information", search_box_by_nameRequest.information);
            return (search_box_by_nameResponse)base.Invoke(request, typeof(search_box_by_nameResponse));
        }
        
        [return: System.Xml.Serialization.XmlElementAttribute("get_detail_box_informationResponse", Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/box_information")]
        public get_detail_box_informationResponse get_detail_box_information([System.Xml.Serialization.XmlArrayAttribute(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/box_information"), System.Xml.Serialization.XmlArrayItemAttribute("identification_information", IsNullable=false)] BOX_IDENTIFICATION_INFORMATION_ENTRY[] get_detail_box_informationRequest) {
            var request = new SoapRequest(prefix, "get_detail_box_information", @namespace, UserToken.token);
            foreach (BOX_IDENTIFICATION_INFORMATION_ENTRY item in get_detail_box_informationRequest)
            {
                request.addParam(prefix, @namespace, "identification_information", item);
            }
            return (get_detail_box_informationResponse)base.Invoke(request, typeof(get_detail_box_informationResponse));
        }
        
        [return: System.Xml.Serialization.XmlElementAttribute("get_box_countResponse", Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/box_information")]
        public get_box_countResponse get_box_count([System.Xml.Serialization.XmlElementAttribute(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/box_information")] get_box_countRequest get_box_countRequest) {
            var request = new SoapRequest(prefix, "get_box_count", @namespace, UserToken.token);
            request.addParam(prefix, @namespace, "type", get_box_countRequest.type);
            return (get_box_countResponse)base.Invoke(request, typeof(get_box_countResponse));
        }
        
        [return: System.Xml.Serialization.XmlElementAttribute("create_box_enumerationResponse", Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/box_information")]
        public create_box_enumerationResponse create_box_enumeration([System.Xml.Serialization.XmlElementAttribute(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/box_information")] create_box_enumerationRequest create_box_enumerationRequest) {
            var request = new SoapRequest(prefix, "create_box_enumeration", @namespace, UserToken.token);
            request.addParam(prefix, @namespace, "range", create_box_enumerationRequest.range);
            request.addParam(prefix, @namespace, "type", create_box_enumerationRequest.type);
            return (create_box_enumerationResponse)base.Invoke(request, typeof(create_box_enumerationResponse));
        }
        
        [return: System.Xml.Serialization.XmlElementAttribute("get_box_informationResponse", Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/box_information")]
        public get_box_informationResponse get_box_information([System.Xml.Serialization.XmlElementAttribute(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/box_information")] get_box_informationRequest get_box_informationRequest) {
            var request = new SoapRequest(prefix, "get_box_information", @namespace, UserToken.token);
            request.addParam(prefix, @namespace, "enumeration", get_box_informationRequest.enumeration);
            return (get_box_informationResponse)base.Invoke(request, typeof(get_box_informationResponse));
        }
        
        [return: System.Xml.Serialization.XmlElementAttribute("destroy_box_enumerationResponse", Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/box_information")]
        public destroy_box_enumerationResponse destroy_box_enumeration([System.Xml.Serialization.XmlElementAttribute(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/box_information")] destroy_box_enumerationRequest destroy_box_enumerationRequest) {
            var request = new SoapRequest(prefix, "destroy_box_enumeration", @namespace, UserToken.token);
            request.addParam(prefix, @namespace, "enumeration", destroy_box_enumerationRequest.enumeration);
            return (destroy_box_enumerationResponse)base.Invoke(request, typeof(destroy_box_enumerationResponse));
        }
        
        [return: System.Xml.Serialization.XmlElementAttribute("get_user_box_maximum_quota_sizeResponse", Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/box_information")]
        public get_user_box_maximum_quota_sizeResponse get_user_box_maximum_quota_size([System.Xml.Serialization.XmlElementAttribute(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/box_information")] get_user_box_maximum_quota_sizeRequest get_user_box_maximum_quota_sizeRequest) {
            var request = new SoapRequest(prefix, "get_user_box_maximum_quota_size", @namespace, UserToken.token);
            if (get_user_box_maximum_quota_sizeRequest.numberSpecified) {
                request.addParam(prefix, @namespace, "number", get_user_box_maximum_quota_sizeRequest.number);
            }
            return (get_user_box_maximum_quota_sizeResponse)base.Invoke(request, typeof(get_user_box_maximum_quota_sizeResponse));
        }
        
        [return: System.Xml.Serialization.XmlElementAttribute("delete_documentResponse", Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/box_information")]
        public delete_documentResponse delete_document([System.Xml.Serialization.XmlElementAttribute(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/box_information")] delete_documentRequest delete_documentRequest) {
            var request = new SoapRequest(prefix, "delete_document", @namespace, UserToken.token);
            request.addParam(prefix, @namespace, "identification_information", delete_documentRequest.identification_information);
            foreach (string item in delete_documentRequest.name)
            {
                request.addParam(prefix, @namespace, "name", item);
            }
            return (delete_documentResponse)base.Invoke(request, typeof(delete_documentResponse));
        }
        
        [return: System.Xml.Serialization.XmlElementAttribute("delete_all_documentResponse", Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/box_information")]
        public delete_all_documentResponse delete_all_document([System.Xml.Serialization.XmlElementAttribute(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/box_information")] delete_all_documentRequest delete_all_documentRequest) {
            var request = new SoapRequest(prefix, "delete_all_document", @namespace, UserToken.token);
            request.addParam(prefix, @namespace, "identification_information", delete_all_documentRequest.identification_information);
            return (delete_all_documentResponse)base.Invoke(request, typeof(delete_all_documentResponse));
        }
        
        [return: System.Xml.Serialization.XmlElementAttribute("update_document_informationResponse", Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/box_information")]
        public update_document_informationResponse update_document_information([System.Xml.Serialization.XmlElementAttribute(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/box_information")] update_document_informationRequest update_document_informationRequest) {
            var request = new SoapRequest(prefix, "update_document_information", @namespace, UserToken.token);
            request.addParam(prefix, @namespace, "document_update_information",  update_document_informationRequest.document_update_information[0]);
            request.addParam(prefix, @namespace, "identification_information", update_document_informationRequest.identification_information);
            return (update_document_informationResponse)base.Invoke(request, typeof(update_document_informationResponse));
        }
        
        [return: System.Xml.Serialization.XmlElementAttribute("search_document_by_nameResponse", Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/box_information")]
        public search_document_by_nameResponse search_document_by_name([System.Xml.Serialization.XmlElementAttribute(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/box_information")] search_document_by_nameRequest search_document_by_nameRequest) {
            var request = new SoapRequest(prefix, "search_document_by_name", @namespace, UserToken.token);
            request.addParam(prefix, @namespace, "identification_information", search_document_by_nameRequest.identification_information);
            request.addParam(prefix, @namespace, "name", search_document_by_nameRequest.name);
            return (search_document_by_nameResponse)base.Invoke(request, typeof(search_document_by_nameResponse));
        }
        
        [return: System.Xml.Serialization.XmlElementAttribute("get_document_countResponse", Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/box_information")]
        public get_document_countResponse get_document_count([System.Xml.Serialization.XmlElementAttribute(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/box_information")] get_document_countRequest get_document_countRequest) {
            var request = new SoapRequest(prefix, "get_document_count", @namespace, UserToken.token);
            request.addParam(prefix, @namespace, "identification_information", get_document_countRequest.identification_information);
            return (get_document_countResponse)base.Invoke(request, typeof(get_document_countResponse));
        }
        
        [return: System.Xml.Serialization.XmlElementAttribute("create_document_enumerationResponse", Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/box_information")]
        public create_document_enumerationResponse create_document_enumeration([System.Xml.Serialization.XmlElementAttribute(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/box_information")] create_document_enumerationRequest create_document_enumerationRequest) {
            var request = new SoapRequest(prefix, "create_document_enumeration", @namespace, UserToken.token);
            request.addParam(prefix, @namespace, "identification_information", create_document_enumerationRequest.identification_information);
            request.addParam(prefix, @namespace, "range", create_document_enumerationRequest.range);
            return (create_document_enumerationResponse)base.Invoke(request, typeof(create_document_enumerationResponse));
        }
        
        [return: System.Xml.Serialization.XmlElementAttribute("get_document_informationResponse", Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/box_information")]
        public get_document_informationResponse get_document_information([System.Xml.Serialization.XmlElementAttribute(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/box_information")] get_document_informationRequest get_document_informationRequest) {
            var request = new SoapRequest(prefix, "get_document_information", @namespace, UserToken.token);
            request.addParam(prefix, @namespace, "enumeration", get_document_informationRequest.enumeration);
            return (get_document_informationResponse)base.Invoke(request, typeof(get_document_informationResponse));
        }
        
        [return: System.Xml.Serialization.XmlElementAttribute("destroy_document_enumerationResponse", Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/box_information")]
        public destroy_document_enumerationResponse destroy_document_enumeration([System.Xml.Serialization.XmlElementAttribute(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/box_information")] destroy_document_enumerationRequest destroy_document_enumerationRequest) {
            var request = new SoapRequest(prefix, "destroy_document_enumeration", @namespace, UserToken.token);
            request.addParam(prefix, @namespace, "enumeration", destroy_document_enumerationRequest.enumeration);
            return (destroy_document_enumerationResponse)base.Invoke(request, typeof(destroy_document_enumerationResponse));
        }
        
        [return: System.Xml.Serialization.XmlElementAttribute("get_document_thumbnailResponse", Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/box_information")]
        public get_document_thumbnailResponse get_document_thumbnail([System.Xml.Serialization.XmlElementAttribute(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/box_information")] get_document_thumbnailRequest get_document_thumbnailRequest) {
            var request = new SoapRequest(prefix, "get_document_thumbnail", @namespace, UserToken.token);
            request.addParam(prefix, @namespace, "identification_information", get_document_thumbnailRequest.identification_information);
            return (get_document_thumbnailResponse)base.Invoke(request, typeof(get_document_thumbnailResponse));
        }
        
        [return: System.Xml.Serialization.XmlElementAttribute("get_document_previewResponse", Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/box_information")]
        public get_document_previewResponse get_document_preview([System.Xml.Serialization.XmlElementAttribute(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/box_information")] get_document_previewRequest get_document_previewRequest) {
            var request = new SoapRequest(prefix, "get_document_preview", @namespace, UserToken.token);
            request.addParam(prefix, @namespace, "document_name", get_document_previewRequest.document_name);
            request.addParam(prefix, @namespace, "identification_information", get_document_previewRequest.identification_information);
            request.addParam(prefix, @namespace, "page_number", get_document_previewRequest.page_number);
            return (get_document_previewResponse)base.Invoke(request, typeof(get_document_previewResponse));
        }
        
        [return: System.Xml.Serialization.XmlElementAttribute("update_pollingbox_informationResponse", Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/box_information")]
        public update_pollingbox_informationResponse update_pollingbox_information([System.Xml.Serialization.XmlElementAttribute(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/box_information")] update_pollingbox_informationRequest update_pollingbox_informationRequest) {
            var request = new SoapRequest(prefix, "update_pollingbox_information", @namespace, UserToken.token);
            request.addParam(prefix, @namespace, "information", update_pollingbox_informationRequest.information);
            return (update_pollingbox_informationResponse)base.Invoke(request, typeof(update_pollingbox_informationResponse));
        }
        
        [return: System.Xml.Serialization.XmlElementAttribute("get_pollingbox_informationResponse", Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/box_information")]
        public get_pollingbox_informationResponse get_pollingbox_information([System.Xml.Serialization.XmlElementAttribute(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/box_information")] get_pollingbox_informationRequest get_pollingbox_informationRequest) {
            var request = new SoapRequest(prefix, "get_pollingbox_information", @namespace, UserToken.token);
            return (get_pollingbox_informationResponse)base.Invoke(request, typeof(get_pollingbox_informationResponse));
        }
        
        [return: System.Xml.Serialization.XmlElementAttribute("delete_pollingbox_documentResponse", Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/box_information")]
        public delete_pollingbox_documentResponse delete_pollingbox_document([System.Xml.Serialization.XmlArrayAttribute(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/box_information"), System.Xml.Serialization.XmlArrayItemAttribute("name", IsNullable=false)] string[] delete_pollingbox_documentRequest) {
            var request = new SoapRequest(prefix, "delete_pollingbox_document", @namespace, UserToken.token);
            foreach (string item in delete_pollingbox_documentRequest)
            {
                request.addParam(prefix, @namespace, "name", item);
            }
            return (delete_pollingbox_documentResponse)base.Invoke(request, typeof(delete_pollingbox_documentResponse));
        }
        
        [return: System.Xml.Serialization.XmlElementAttribute("delete_all_pollingbox_documentResponse", Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/box_information")]
        public delete_all_pollingbox_documentResponse delete_all_pollingbox_document([System.Xml.Serialization.XmlElementAttribute(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/box_information")] delete_all_pollingbox_documentRequest delete_all_pollingbox_documentRequest) {
            var request = new SoapRequest(prefix, "delete_all_pollingbox_document", @namespace, UserToken.token);
            return (delete_all_pollingbox_documentResponse)base.Invoke(request, typeof(delete_all_pollingbox_documentResponse));
        }
        
        [return: System.Xml.Serialization.XmlElementAttribute("update_pollingbox_document_informationResponse", Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/box_information")]
        public update_pollingbox_document_informationResponse update_pollingbox_document_information([System.Xml.Serialization.XmlArrayAttribute(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/box_information"), System.Xml.Serialization.XmlArrayItemAttribute("document_update_information", IsNullable=false)] BOX_DOCUMENT_UPDATE_INFORMATION_ENTRY[] update_pollingbox_document_informationRequest) {
            var request = new SoapRequest(prefix, "update_pollingbox_document_information", @namespace, UserToken.token);
            foreach (BOX_DOCUMENT_UPDATE_INFORMATION_ENTRY item in update_pollingbox_document_informationRequest)
            {
                request.addParam(prefix, @namespace, "new", item.@new);
                request.addParam(prefix, @namespace, "now", item.now);
            }
            return (update_pollingbox_document_informationResponse)base.Invoke(request, typeof(update_pollingbox_document_informationResponse));
        }
        
        [return: System.Xml.Serialization.XmlElementAttribute("search_pollingbox_document_by_nameResponse", Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/box_information")]
        public search_pollingbox_document_by_nameResponse search_pollingbox_document_by_name([System.Xml.Serialization.XmlElementAttribute(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/box_information")] search_pollingbox_document_by_nameRequest search_pollingbox_document_by_nameRequest) {
            var request = new SoapRequest(prefix, "search_pollingbox_document_by_name", @namespace, UserToken.token);
            request.addParam(prefix, @namespace, "name", search_pollingbox_document_by_nameRequest.name);
            return (search_pollingbox_document_by_nameResponse)base.Invoke(request, typeof(search_pollingbox_document_by_nameResponse));
        }
        
        [return: System.Xml.Serialization.XmlElementAttribute("get_pollingbox_document_countResponse", Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/box_information")]
        public get_pollingbox_document_countResponse get_pollingbox_document_count([System.Xml.Serialization.XmlElementAttribute(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/box_information")] get_pollingbox_document_countRequest get_pollingbox_document_countRequest) {
            var request = new SoapRequest(prefix, "get_pollingbox_document_count", @namespace, UserToken.token);
            return (get_pollingbox_document_countResponse)base.Invoke(request, typeof(get_pollingbox_document_countResponse));
        }
        
        [return: System.Xml.Serialization.XmlElementAttribute("create_pollingbox_document_enumerationResponse", Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/box_information")]
        public create_pollingbox_document_enumerationResponse create_pollingbox_document_enumeration([System.Xml.Serialization.XmlElementAttribute(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/box_information")] create_pollingbox_document_enumerationRequest create_pollingbox_document_enumerationRequest) {
            var request = new SoapRequest(prefix, "create_pollingbox_document_enumeration", @namespace, UserToken.token);
            request.addParam(prefix, @namespace, "range", create_pollingbox_document_enumerationRequest.range);
            return (create_pollingbox_document_enumerationResponse)base.Invoke(request, typeof(create_pollingbox_document_enumerationResponse));
        }
        
        [return: System.Xml.Serialization.XmlElementAttribute("get_pollingbox_document_informationResponse", Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/box_information")]
        public get_pollingbox_document_informationResponse get_pollingbox_document_information([System.Xml.Serialization.XmlElementAttribute(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/box_information")] get_pollingbox_document_informationRequest get_pollingbox_document_informationRequest) {
            var request = new SoapRequest(prefix, "get_pollingbox_document_information", @namespace, UserToken.token);
            request.addParam(prefix, @namespace, "enumeration", get_pollingbox_document_informationRequest.enumeration);
            return (get_pollingbox_document_informationResponse)base.Invoke(request, typeof(get_pollingbox_document_informationResponse));
        }
        
        [return: System.Xml.Serialization.XmlElementAttribute("destroy_pollingbox_document_enumerationResponse", Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/box_information")]
        public destroy_pollingbox_document_enumerationResponse destroy_pollingbox_document_enumeration([System.Xml.Serialization.XmlElementAttribute(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/box_information")] destroy_pollingbox_document_enumerationRequest destroy_pollingbox_document_enumerationRequest) {
            var request = new SoapRequest(prefix, "destroy_pollingbox_document_enumeration", @namespace, UserToken.token);
            request.addParam(prefix, @namespace, "enumeration", destroy_pollingbox_document_enumerationRequest.enumeration);
            return (destroy_pollingbox_document_enumerationResponse)base.Invoke(request, typeof(destroy_pollingbox_document_enumerationResponse));
        }
        
        [return: System.Xml.Serialization.XmlElementAttribute("get_pollingbox_document_thumbnailResponse", Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/box_information")]
        public get_pollingbox_document_thumbnailResponse get_pollingbox_document_thumbnail([System.Xml.Serialization.XmlElementAttribute(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/box_information")] get_pollingbox_document_thumbnailRequest get_pollingbox_document_thumbnailRequest) {
            var request = new SoapRequest(prefix, "get_pollingbox_document_thumbnail", @namespace, UserToken.token);
            return (get_pollingbox_document_thumbnailResponse)base.Invoke(request, typeof(get_pollingbox_document_thumbnailResponse));
        }
        
        [return: System.Xml.Serialization.XmlElementAttribute("get_pollingbox_document_previewResponse", Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/box_information")]
        public get_pollingbox_document_previewResponse get_pollingbox_document_preview([System.Xml.Serialization.XmlElementAttribute(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/box_information")] get_pollingbox_document_previewRequest get_pollingbox_document_previewRequest) {
            var request = new SoapRequest(prefix, "get_pollingbox_document_preview", @namespace, UserToken.token);
            request.addParam(prefix, @namespace, "document_name", get_pollingbox_document_previewRequest.document_name);
            request.addParam(prefix, @namespace, "page_number", get_pollingbox_document_previewRequest.page_number);
            return (get_pollingbox_document_previewResponse)base.Invoke(request, typeof(get_pollingbox_document_previewResponse));
        }
        
        [return: System.Xml.Serialization.XmlElementAttribute("search_easybox_document_by_nameResponse", Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/box_information")]
        public search_easybox_document_by_nameResponse search_easybox_document_by_name([System.Xml.Serialization.XmlElementAttribute(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/box_information")] search_easybox_document_by_nameRequest search_easybox_document_by_nameRequest) {
            var request = new SoapRequest(prefix, "search_easybox_document_by_name", @namespace, UserToken.token);
            request.addParam(prefix, @namespace, "name", search_easybox_document_by_nameRequest.name);
            request.addParam(prefix, @namespace, "path", search_easybox_document_by_nameRequest.path);
            return (search_easybox_document_by_nameResponse)base.Invoke(request, typeof(search_easybox_document_by_nameResponse));
        }
        
        [return: System.Xml.Serialization.XmlElementAttribute("get_easybox_document_countResponse", Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/box_information")]
        public get_easybox_document_countResponse get_easybox_document_count([System.Xml.Serialization.XmlElementAttribute(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/box_information")] get_easybox_document_countRequest get_easybox_document_countRequest) {
            var request = new SoapRequest(prefix, "get_easybox_document_count", @namespace, UserToken.token);
            request.addParam(prefix, @namespace, "path", get_easybox_document_countRequest.path);
            return (get_easybox_document_countResponse)base.Invoke(request, typeof(get_easybox_document_countResponse));
        }
        
        [return: System.Xml.Serialization.XmlElementAttribute("create_easybox_document_enumerationResponse", Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/box_information")]
        public create_easybox_document_enumerationResponse create_easybox_document_enumeration([System.Xml.Serialization.XmlElementAttribute(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/box_information")] create_easybox_document_enumerationRequest create_easybox_document_enumerationRequest) {
            var request = new SoapRequest(prefix, "create_easybox_document_enumeration", @namespace, UserToken.token);
            request.addParam(prefix, @namespace, "path", create_easybox_document_enumerationRequest.path);
            request.addParam(prefix, @namespace, "range", create_easybox_document_enumerationRequest.range);
            return (create_easybox_document_enumerationResponse)base.Invoke(request, typeof(create_easybox_document_enumerationResponse));
        }
        
        [return: System.Xml.Serialization.XmlElementAttribute("get_easybox_document_informationResponse", Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/box_information")]
        public get_easybox_document_informationResponse get_easybox_document_information([System.Xml.Serialization.XmlElementAttribute(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/box_information")] get_easybox_document_informationRequest get_easybox_document_informationRequest) {
            var request = new SoapRequest(prefix, "get_easybox_document_information", @namespace, UserToken.token);
            request.addParam(prefix, @namespace, "enumeration", get_easybox_document_informationRequest.enumeration);
            return (get_easybox_document_informationResponse)base.Invoke(request, typeof(get_easybox_document_informationResponse));
        }
        
        [return: System.Xml.Serialization.XmlElementAttribute("destroy_easybox_document_enumerationResponse", Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/box_information")]
        public destroy_easybox_document_enumerationResponse destroy_easybox_document_enumeration([System.Xml.Serialization.XmlElementAttribute(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/box_information")] destroy_easybox_document_enumerationRequest destroy_easybox_document_enumerationRequest) {
            var request = new SoapRequest(prefix, "destroy_easybox_document_enumeration", @namespace, UserToken.token);
            request.addParam(prefix, @namespace, "enumeration", destroy_easybox_document_enumerationRequest.enumeration);
            return (destroy_easybox_document_enumerationResponse)base.Invoke(request, typeof(destroy_easybox_document_enumerationResponse));
        }
        
        [return: System.Xml.Serialization.XmlElementAttribute("move_documentResponse", Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/box_information")]
        public move_documentResponse move_document([System.Xml.Serialization.XmlElementAttribute(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/box_information")] move_documentRequest move_documentRequest) {
            var request = new SoapRequest(prefix, "move_document", @namespace, UserToken.token);
            request.addParam(prefix, @namespace, "over_write", move_documentRequest.over_write);
            request.addParam(prefix, @namespace, "source", move_documentRequest.source);
            request.addParam(prefix, @namespace, "target", move_documentRequest.target);
            return (move_documentResponse)base.Invoke(request, typeof(move_documentResponse));
        }
        
        [return: System.Xml.Serialization.XmlElementAttribute("duplicate_documentResponse", Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/box_information")]
        public duplicate_documentResponse duplicate_document([System.Xml.Serialization.XmlElementAttribute(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/box_information")] duplicate_documentRequest duplicate_documentRequest) {
            var request = new SoapRequest(prefix, "duplicate_document", @namespace, UserToken.token);
            request.addParam(prefix, @namespace, "over_write", duplicate_documentRequest.over_write);
            request.addParam(prefix, @namespace, "source", duplicate_documentRequest.source);
            request.addParam(prefix, @namespace, "target", duplicate_documentRequest.target);
            return (duplicate_documentResponse)base.Invoke(request, typeof(duplicate_documentResponse));
        }
        
        [return: System.Xml.Serialization.XmlElementAttribute("combine_documentResponse", Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/box_information")]
        public combine_documentResponse combine_document([System.Xml.Serialization.XmlElementAttribute(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/box_information")] combine_documentRequest combine_documentRequest) {
            var request = new SoapRequest(prefix, "combine_document", @namespace, UserToken.token);
            request.addParam(prefix, @namespace, "identification_information", combine_documentRequest.identification_information);
            request.addParam(prefix, @namespace, "over_write", combine_documentRequest.over_write);
            request.addParam(prefix, @namespace, "source_document_name", combine_documentRequest.source_document_name);
            request.addParam(prefix, @namespace, "target_document_name", combine_documentRequest.target_document_name);
            return (combine_documentResponse)base.Invoke(request, typeof(combine_documentResponse));
        }
        
        [return: System.Xml.Serialization.XmlElementAttribute("get_thumbnail_countResponse", Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/box_information")]
        public get_thumbnail_countResponse get_thumbnail_count([System.Xml.Serialization.XmlElementAttribute(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/box_information")] get_thumbnail_countRequest get_thumbnail_countRequest) {
            var request = new SoapRequest(prefix, "get_thumbnail_count", @namespace, UserToken.token);
            request.addParam(prefix, @namespace, "identification_information", get_thumbnail_countRequest.identification_information);
            return (get_thumbnail_countResponse)base.Invoke(request, typeof(get_thumbnail_countResponse));
        }
        
        [return: System.Xml.Serialization.XmlElementAttribute("create_thumbnail_enumerationResponse", Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/box_information")]
        public create_thumbnail_enumerationResponse create_thumbnail_enumeration([System.Xml.Serialization.XmlElementAttribute(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/box_information")] create_thumbnail_enumerationRequest create_thumbnail_enumerationRequest) {
            var request = new SoapRequest(prefix, "create_thumbnail_enumeration", @namespace, UserToken.token);
            request.addParam(prefix, @namespace, "identification_information", create_thumbnail_enumerationRequest.identification_information);
            request.addParam(prefix, @namespace, "range", create_thumbnail_enumerationRequest.range);
            return (create_thumbnail_enumerationResponse)base.Invoke(request, typeof(create_thumbnail_enumerationResponse));
        }
        
        [return: System.Xml.Serialization.XmlElementAttribute("get_thumbnail_imageResponse", Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/box_information")]
        public get_thumbnail_imageResponse get_thumbnail_image([System.Xml.Serialization.XmlElementAttribute(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/box_information")] get_thumbnail_imageRequest get_thumbnail_imageRequest) {
            var request = new SoapRequest(prefix, "get_thumbnail_image", @namespace, UserToken.token);
            request.addParam(prefix, @namespace, "enumeration", get_thumbnail_imageRequest.enumeration);
            return (get_thumbnail_imageResponse)base.Invoke(request, typeof(get_thumbnail_imageResponse));
        }
        
        [return: System.Xml.Serialization.XmlElementAttribute("destroy_thumbnail_enumerationResponse", Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/box_information")]
        public destroy_thumbnail_enumerationResponse destroy_thumbnail_enumeration([System.Xml.Serialization.XmlElementAttribute(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/box_information")] destroy_thumbnail_enumerationRequest destroy_thumbnail_enumerationRequest) {
            var request = new SoapRequest(prefix, "destroy_thumbnail_enumeration", @namespace, UserToken.token);
            request.addParam(prefix, @namespace, "enumeration", destroy_thumbnail_enumerationRequest.enumeration);
            return (destroy_thumbnail_enumerationResponse)base.Invoke(request, typeof(destroy_thumbnail_enumerationResponse));
        }
        
        [return: System.Xml.Serialization.XmlElementAttribute("get_pollingbox_thumbnail_countResponse", Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/box_information")]
        public get_pollingbox_thumbnail_countResponse get_pollingbox_thumbnail_count([System.Xml.Serialization.XmlElementAttribute(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/box_information")] get_pollingbox_thumbnail_countRequest get_pollingbox_thumbnail_countRequest) {
            var request = new SoapRequest(prefix, "get_pollingbox_thumbnail_count", @namespace, UserToken.token);
            return (get_pollingbox_thumbnail_countResponse)base.Invoke(request, typeof(get_pollingbox_thumbnail_countResponse));
        }
        
        [return: System.Xml.Serialization.XmlElementAttribute("create_pollingbox_thumbnail_enumerationResponse", Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/box_information")]
        public create_pollingbox_thumbnail_enumerationResponse create_pollingbox_thumbnail_enumeration([System.Xml.Serialization.XmlElementAttribute(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/box_information")] create_pollingbox_thumbnail_enumerationRequest create_pollingbox_thumbnail_enumerationRequest) {
            var request = new SoapRequest(prefix, "create_pollingbox_thumbnail_enumeration", @namespace, UserToken.token);
            request.addParam(prefix, @namespace, "range", create_pollingbox_thumbnail_enumerationRequest.range);
            return (create_pollingbox_thumbnail_enumerationResponse)base.Invoke(request, typeof(create_pollingbox_thumbnail_enumerationResponse));
        }
        
        [return: System.Xml.Serialization.XmlElementAttribute("get_pollingbox_thumbnail_imageResponse", Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/box_information")]
        public get_pollingbox_thumbnail_imageResponse get_pollingbox_thumbnail_image([System.Xml.Serialization.XmlElementAttribute(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/box_information")] get_pollingbox_thumbnail_imageRequest get_pollingbox_thumbnail_imageRequest) {
            var request = new SoapRequest(prefix, "get_pollingbox_thumbnail_image", @namespace, UserToken.token);
            request.addParam(prefix, @namespace, "enumeration", get_pollingbox_thumbnail_imageRequest.enumeration);
            return (get_pollingbox_thumbnail_imageResponse)base.Invoke(request, typeof(get_pollingbox_thumbnail_imageResponse));
        }
        
        [return: System.Xml.Serialization.XmlElementAttribute("destroy_pollingbox_thumbnail_enumerationResponse", Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/box_information")]
        public destroy_pollingbox_thumbnail_enumerationResponse destroy_pollingbox_thumbnail_enumeration([System.Xml.Serialization.XmlElementAttribute(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/box_information")] destroy_pollingbox_thumbnail_enumerationRequest destroy_pollingbox_thumbnail_enumerationRequest) {
            var request = new SoapRequest(prefix, "destroy_pollingbox_thumbnail_enumeration", @namespace, UserToken.token);
            request.addParam(prefix, @namespace, "enumeration", destroy_pollingbox_thumbnail_enumerationRequest.enumeration);
            return (destroy_pollingbox_thumbnail_enumerationResponse)base.Invoke(request, typeof(destroy_pollingbox_thumbnail_enumerationResponse));
        }
    }
}

#pragma warning restore 1591
