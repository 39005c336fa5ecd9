namespace OBROVIK.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.AddressBook
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.0.30319.1")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public class AddressBookService : OBROVIK.AccessDevice.DeviceController.Core.Adaptors.Soap.SoapClientService, IAddressBookService
    {

        public const string @namespace = "http://www.jalrovikmita.com/ws/km-wsdl/setting/address_book";

        private const string prefix = "ns1";

        public OBROVIK.AccessDevice.DeviceController.Core.Services.Soap.AuthenticationAuthorization.USERTOKEN_ENTRY UserToken
        {
            get;
            set;
        }

        public AddressBookService() :
                base("http://127.0.0.1:9090/ws/km-wsdl/setting/address_book")
        {
        }

        [return: System.Xml.Serialization.XmlElementAttribute("get_service_informationResponse", Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/setting/address_book")]
        public get_service_informationResponse get_service_information([System.Xml.Serialization.XmlElementAttribute(Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/setting/address_book")] get_service_informationRequest get_service_informationRequest)
        {
            OBROVIK.AccessDevice.DeviceController.Core.Adaptors.Soap.SoapRequest request = new OBROVIK.AccessDevice.DeviceController.Core.Adaptors.Soap.SoapRequest(prefix, "get_service_information", @namespace, UserToken.token);
            var result = Invoke(request, typeof(get_service_informationResponse));
            return (get_service_informationResponse)result;
        }

        [return: System.Xml.Serialization.XmlElementAttribute("add_personal_addressResponse", Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/setting/address_book")]
        public add_personal_addressResponse add_personal_address([System.Xml.Serialization.XmlArrayAttribute(Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/setting/address_book")][System.Xml.Serialization.XmlArrayItemAttribute("personal_address", IsNullable = false)] PERSONAL_ADDRESS_ENTRY[] add_personal_addressRequest)
        {
            OBROVIK.AccessDevice.DeviceController.Core.Adaptors.Soap.SoapRequest request = new OBROVIK.AccessDevice.DeviceController.Core.Adaptors.Soap.SoapRequest(prefix, "add_personal_address", @namespace, UserToken.token);
            foreach (var i in add_personal_addressRequest)
            {
                request.addParam(prefix, @namespace, "personal_address", i);
            }
            
            var result = Invoke(request, typeof(add_personal_addressResponse));
            return (add_personal_addressResponse)result;
        }

        [return: System.Xml.Serialization.XmlElementAttribute("add_group_addressResponse", Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/setting/address_book")]
        public add_group_addressResponse add_group_address([System.Xml.Serialization.XmlArrayAttribute(Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/setting/address_book")][System.Xml.Serialization.XmlArrayItemAttribute("group_address", IsNullable = false)] GROUP_ADDRESS_ENTRY[] add_group_addressRequest)
        {
            OBROVIK.AccessDevice.DeviceController.Core.Adaptors.Soap.SoapRequest request = new OBROVIK.AccessDevice.DeviceController.Core.Adaptors.Soap.SoapRequest(prefix, "add_group_address", @namespace, UserToken.token);
            foreach (var i in add_group_addressRequest)
            {
                request.addParam(prefix, @namespace, "group_address", i);
            }

            var result = Invoke(request, typeof(add_group_addressResponse));
            return (add_group_addressResponse)result;
        }

        [return: System.Xml.Serialization.XmlElementAttribute("update_personal_addressResponse", Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/setting/address_book")]
        public update_personal_addressResponse update_personal_address([System.Xml.Serialization.XmlArrayAttribute(Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/setting/address_book")][System.Xml.Serialization.XmlArrayItemAttribute("personal_address", IsNullable = false)] PERSONAL_ADDRESS_ENTRY[] update_personal_addressRequest)
        {
            OBROVIK.AccessDevice.DeviceController.Core.Adaptors.Soap.SoapRequest request = new OBROVIK.AccessDevice.DeviceController.Core.Adaptors.Soap.SoapRequest(prefix, "update_personal_address", @namespace, UserToken.token);
            foreach (var i in update_personal_addressRequest)
            {
                request.addParam(prefix, @namespace, "personal_address", i);
            }

            var result = Invoke(request, typeof(update_personal_addressResponse));
            return (update_personal_addressResponse)result;
        }

        [return: System.Xml.Serialization.XmlElementAttribute("update_group_addressResponse", Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/setting/address_book")]
        public update_group_addressResponse update_group_address([System.Xml.Serialization.XmlArrayAttribute(Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/setting/address_book")][System.Xml.Serialization.XmlArrayItemAttribute("group_address", IsNullable = false)] GROUP_ADDRESS_ENTRY[] update_group_addressRequest)
        {
            OBROVIK.AccessDevice.DeviceController.Core.Adaptors.Soap.SoapRequest request = new OBROVIK.AccessDevice.DeviceController.Core.Adaptors.Soap.SoapRequest(prefix, "update_group_address", @namespace, UserToken.token);
            foreach (var i in update_group_addressRequest)
            {
                request.addParam(prefix, @namespace, "group_address", i);
            }

            var result = Invoke(request, typeof(update_group_addressResponse));
            return (update_group_addressResponse)result;
        }

        [return: System.Xml.Serialization.XmlElementAttribute("delete_personal_addressResponse", Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/setting/address_book")]
        public delete_personal_addressResponse delete_personal_address([System.Xml.Serialization.XmlArrayAttribute(Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/setting/address_book")][System.Xml.Serialization.XmlArrayItemAttribute("personal_address", IsNullable = false)] int[] delete_personal_addressRequest)
        {
            OBROVIK.AccessDevice.DeviceController.Core.Adaptors.Soap.SoapRequest request = new OBROVIK.AccessDevice.DeviceController.Core.Adaptors.Soap.SoapRequest(prefix, "delete_personal_address", @namespace, UserToken.token);
            foreach (var i in delete_personal_addressRequest)
            {
                request.addParam(prefix, @namespace, "personal_address", i);
            }

            var result = Invoke(request, typeof(delete_personal_addressResponse));
            return (delete_personal_addressResponse)result;
        }

        [return: System.Xml.Serialization.XmlElementAttribute("delete_group_addressResponse", Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/setting/address_book")]
        public delete_group_addressResponse delete_group_address([System.Xml.Serialization.XmlArrayAttribute(Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/setting/address_book")][System.Xml.Serialization.XmlArrayItemAttribute("group_address", IsNullable = false)] int[] delete_group_addressRequest)
        {
            OBROVIK.AccessDevice.DeviceController.Core.Adaptors.Soap.SoapRequest request = new OBROVIK.AccessDevice.DeviceController.Core.Adaptors.Soap.SoapRequest(prefix, "delete_group_address", @namespace, UserToken.token);
            foreach (var i in delete_group_addressRequest)
            {
                request.addParam(prefix, @namespace, "group_address", i);
            }

            var result = Invoke(request, typeof(delete_group_addressResponse));
            return (delete_group_addressResponse)result;
        }

        [return: System.Xml.Serialization.XmlElementAttribute("search_personal_address_by_idResponse", Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/setting/address_book")]
        public search_personal_address_by_idResponse search_personal_address_by_id([System.Xml.Serialization.XmlElementAttribute(Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/setting/address_book")] search_personal_address_by_idRequest search_personal_address_by_idRequest)
        {
            OBROVIK.AccessDevice.DeviceController.Core.Adaptors.Soap.SoapRequest request = new OBROVIK.AccessDevice.DeviceController.Core.Adaptors.Soap.SoapRequest(prefix, "search_personal_address_by_id", @namespace, UserToken.token);
            request.addParam(prefix, @namespace, "id", search_personal_address_by_idRequest.id);
            var result = Invoke(request, typeof(search_personal_address_by_idResponse));
            return (search_personal_address_by_idResponse)result;
        }

        [return: System.Xml.Serialization.XmlElementAttribute("search_personal_address_by_nameResponse", Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/setting/address_book")]
        public search_personal_address_by_nameResponse search_personal_address_by_name([System.Xml.Serialization.XmlElementAttribute(Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/setting/address_book")] search_personal_address_by_nameRequest search_personal_address_by_nameRequest)
        {
            OBROVIK.AccessDevice.DeviceController.Core.Adaptors.Soap.SoapRequest request = new OBROVIK.AccessDevice.DeviceController.Core.Adaptors.Soap.SoapRequest(prefix, "search_personal_address_by_name", @namespace, UserToken.token);
            request.addParam(prefix, @namespace, "name", search_personal_address_by_nameRequest.name);
            var result = Invoke(request, typeof(search_personal_address_by_nameResponse));
            return (search_personal_address_by_nameResponse)result;
        }

        [return: System.Xml.Serialization.XmlElementAttribute("search_group_address_by_idResponse", Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/setting/address_book")]
        public search_group_address_by_idResponse search_group_address_by_id([System.Xml.Serialization.XmlElementAttribute(Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/setting/address_book")] search_group_address_by_idRequest search_group_address_by_idRequest)
        {
            OBROVIK.AccessDevice.DeviceController.Core.Adaptors.Soap.SoapRequest request = new OBROVIK.AccessDevice.DeviceController.Core.Adaptors.Soap.SoapRequest(prefix, "search_group_address_by_id", @namespace, UserToken.token);
            request.addParam(prefix, @namespace,  "id", search_group_address_by_idRequest.id);
            var result = Invoke(request, typeof(search_group_address_by_idResponse));
            return (search_group_address_by_idResponse)result;
        }

        [return: System.Xml.Serialization.XmlElementAttribute("search_group_address_by_nameResponse", Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/setting/address_book")]
        public search_group_address_by_nameResponse search_group_address_by_name([System.Xml.Serialization.XmlElementAttribute(Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/setting/address_book")] search_group_address_by_nameRequest search_group_address_by_nameRequest)
        {
            OBROVIK.AccessDevice.DeviceController.Core.Adaptors.Soap.SoapRequest request = new OBROVIK.AccessDevice.DeviceController.Core.Adaptors.Soap.SoapRequest(prefix, "search_group_address_by_name", @namespace, UserToken.token);
            request.addParam(prefix, @namespace, "name", search_group_address_by_nameRequest.name);
            var result = Invoke(request, typeof(search_group_address_by_nameResponse));
            return (search_group_address_by_nameResponse)result;
        }

        [return: System.Xml.Serialization.XmlElementAttribute("get_personal_address_countResponse", Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/setting/address_book")]
        public get_personal_address_countResponse get_personal_address_count([System.Xml.Serialization.XmlElementAttribute(Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/setting/address_book")] get_personal_address_countRequest get_personal_address_countRequest)
        {
            OBROVIK.AccessDevice.DeviceController.Core.Adaptors.Soap.SoapRequest request = new OBROVIK.AccessDevice.DeviceController.Core.Adaptors.Soap.SoapRequest(prefix, "get_personal_address_count", @namespace, UserToken.token);
            var result = Invoke(request, typeof(get_personal_address_countResponse));
            return (get_personal_address_countResponse)result;
        }

        [return: System.Xml.Serialization.XmlElementAttribute("get_group_address_countResponse", Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/setting/address_book")]
        public get_group_address_countResponse get_group_address_count([System.Xml.Serialization.XmlElementAttribute(Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/setting/address_book")] get_group_address_countRequest get_group_address_countRequest)
        {
            OBROVIK.AccessDevice.DeviceController.Core.Adaptors.Soap.SoapRequest request = new OBROVIK.AccessDevice.DeviceController.Core.Adaptors.Soap.SoapRequest(prefix, "get_group_address_count", @namespace, UserToken.token);
            var result = Invoke(request, typeof(get_group_address_countResponse));
            return (get_group_address_countResponse)result;
        }

        [return: System.Xml.Serialization.XmlElementAttribute("create_personal_address_enumerationResponse", Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/setting/address_book")]
        public create_personal_address_enumerationResponse create_personal_address_enumeration([System.Xml.Serialization.XmlElementAttribute(Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/setting/address_book")] create_personal_address_enumerationRequest create_personal_address_enumerationRequest)
        {
            OBROVIK.AccessDevice.DeviceController.Core.Adaptors.Soap.SoapRequest request = new OBROVIK.AccessDevice.DeviceController.Core.Adaptors.Soap.SoapRequest(prefix, "create_personal_address_enumeration", @namespace, UserToken.token);
            request.addParam(prefix, @namespace, "number", create_personal_address_enumerationRequest.number);
            var result = Invoke(request, typeof(create_personal_address_enumerationResponse));
            return (create_personal_address_enumerationResponse)result;
        }

        [return: System.Xml.Serialization.XmlElementAttribute("create_group_address_enumerationResponse", Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/setting/address_book")]
        public create_group_address_enumerationResponse create_group_address_enumeration([System.Xml.Serialization.XmlElementAttribute(Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/setting/address_book")] create_group_address_enumerationRequest create_group_address_enumerationRequest)
        {
            OBROVIK.AccessDevice.DeviceController.Core.Adaptors.Soap.SoapRequest request = new OBROVIK.AccessDevice.DeviceController.Core.Adaptors.Soap.SoapRequest(prefix, "create_group_address_enumeration", @namespace, UserToken.token);
            request.addParam(prefix, @namespace, "number", create_group_address_enumerationRequest.number);
            var result = Invoke(request, typeof(create_group_address_enumerationResponse));
            return (create_group_address_enumerationResponse)result;
        }

        [return: System.Xml.Serialization.XmlElementAttribute("get_personal_address_listResponse", Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/setting/address_book")]
        public get_personal_address_listResponse get_personal_address_list([System.Xml.Serialization.XmlElementAttribute(Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/setting/address_book")] get_personal_address_listRequest get_personal_address_listRequest)
        {
            OBROVIK.AccessDevice.DeviceController.Core.Adaptors.Soap.SoapRequest request = new OBROVIK.AccessDevice.DeviceController.Core.Adaptors.Soap.SoapRequest(prefix, "get_personal_address_list", @namespace, UserToken.token);
            request.addParam(prefix, @namespace, "enumeration", get_personal_address_listRequest.enumeration);
            var result = Invoke(request, typeof(get_personal_address_listResponse));
            return (get_personal_address_listResponse)result;
        }

        [return: System.Xml.Serialization.XmlElementAttribute("get_group_address_listResponse", Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/setting/address_book")]
        public get_group_address_listResponse get_group_address_list([System.Xml.Serialization.XmlElementAttribute(Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/setting/address_book")] get_group_address_listRequest get_group_address_listRequest)
        {
            OBROVIK.AccessDevice.DeviceController.Core.Adaptors.Soap.SoapRequest request = new OBROVIK.AccessDevice.DeviceController.Core.Adaptors.Soap.SoapRequest(prefix, "get_group_address_list", @namespace, UserToken.token);
            request.addParam(prefix, @namespace, "enumeration", get_group_address_listRequest.enumeration);
            var result = Invoke(request, typeof(get_group_address_listResponse));
            return (get_group_address_listResponse)result;
        }

        [return: System.Xml.Serialization.XmlElementAttribute("destroy_personal_address_enumerationResponse", Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/setting/address_book")]
        public destroy_personal_address_enumerationResponse destroy_personal_address_enumeration([System.Xml.Serialization.XmlElementAttribute(Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/setting/address_book")] destroy_personal_address_enumerationRequest destroy_personal_address_enumerationRequest)
        {
            OBROVIK.AccessDevice.DeviceController.Core.Adaptors.Soap.SoapRequest request = new OBROVIK.AccessDevice.DeviceController.Core.Adaptors.Soap.SoapRequest(prefix, "destroy_personal_address_enumeration", @namespace, UserToken.token);
            request.addParam(prefix, @namespace, "enumeration", destroy_personal_address_enumerationRequest.enumeration);
            var result = Invoke(request, typeof(destroy_personal_address_enumerationResponse));
            return (destroy_personal_address_enumerationResponse)result;
        }

        [return: System.Xml.Serialization.XmlElementAttribute("destroy_group_address_enumerationResponse", Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/setting/address_book")]
        public destroy_group_address_enumerationResponse destroy_group_address_enumeration([System.Xml.Serialization.XmlElementAttribute(Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/setting/address_book")] destroy_group_address_enumerationRequest destroy_group_address_enumerationRequest)
        {
            OBROVIK.AccessDevice.DeviceController.Core.Adaptors.Soap.SoapRequest request = new OBROVIK.AccessDevice.DeviceController.Core.Adaptors.Soap.SoapRequest(prefix, "destroy_group_address_enumeration", @namespace, UserToken.token);
            request.addParam(prefix, @namespace, "enumeration", destroy_group_address_enumerationRequest.enumeration);
            var result = Invoke(request, typeof(destroy_group_address_enumerationResponse));
            return (destroy_group_address_enumerationResponse)result;
        }

        [return: System.Xml.Serialization.XmlElementAttribute("get_external_address_book_informationResponse", Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/setting/address_book")]
        public get_external_address_book_informationResponse get_external_address_book_information([System.Xml.Serialization.XmlElementAttribute(Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/setting/address_book")] get_external_address_book_informationRequest get_external_address_book_informationRequest)
        {
            OBROVIK.AccessDevice.DeviceController.Core.Adaptors.Soap.SoapRequest request = new OBROVIK.AccessDevice.DeviceController.Core.Adaptors.Soap.SoapRequest(prefix, "get_external_address_book_information", @namespace, UserToken.token);
            var result = Invoke(request, typeof(get_external_address_book_informationResponse));
            return (get_external_address_book_informationResponse)result;
        }

        [return: System.Xml.Serialization.XmlElementAttribute("get_external_address_book_list_countResponse", Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/setting/address_book")]
        public get_external_address_book_list_countResponse get_external_address_book_list_count([System.Xml.Serialization.XmlElementAttribute(Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/setting/address_book")] get_external_address_book_list_countRequest get_external_address_book_list_countRequest)
        {
            OBROVIK.AccessDevice.DeviceController.Core.Adaptors.Soap.SoapRequest request = new OBROVIK.AccessDevice.DeviceController.Core.Adaptors.Soap.SoapRequest(prefix, "get_external_address_book_list_count", @namespace, UserToken.token);
            request.addParam(prefix, @namespace, "filter", get_external_address_book_list_countRequest.filter);
            request.addParam(prefix, @namespace, "kind", get_external_address_book_list_countRequest.kind);
            var result = Invoke(request, typeof(get_external_address_book_list_countResponse));
            return (get_external_address_book_list_countResponse)result;
        }

        [return: System.Xml.Serialization.XmlElementAttribute("create_external_address_book_enumerationResponse", Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/setting/address_book")]
        public create_external_address_book_enumerationResponse create_external_address_book_enumeration([System.Xml.Serialization.XmlElementAttribute(Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/setting/address_book")] create_external_address_book_enumerationRequest create_external_address_book_enumerationRequest)
        {
            OBROVIK.AccessDevice.DeviceController.Core.Adaptors.Soap.SoapRequest request = new OBROVIK.AccessDevice.DeviceController.Core.Adaptors.Soap.SoapRequest(prefix, "create_external_address_book_enumeration", @namespace, UserToken.token);
            request.addParam(prefix, @namespace, "filter", create_external_address_book_enumerationRequest.filter);
            request.addParam(prefix, @namespace, "kind", create_external_address_book_enumerationRequest.kind);
            request.addParam(prefix, @namespace, "number", create_external_address_book_enumerationRequest.number);
            var result = Invoke(request, typeof(create_external_address_book_enumerationResponse));
            return (create_external_address_book_enumerationResponse)result;
        }

        [return: System.Xml.Serialization.XmlElementAttribute("get_external_address_book_listResponse", Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/setting/address_book")]
        public get_external_address_book_listResponse get_external_address_book_list([System.Xml.Serialization.XmlElementAttribute(Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/setting/address_book")] get_external_address_book_listRequest get_external_address_book_listRequest)
        {
            OBROVIK.AccessDevice.DeviceController.Core.Adaptors.Soap.SoapRequest request = new OBROVIK.AccessDevice.DeviceController.Core.Adaptors.Soap.SoapRequest(prefix, "get_external_address_book_list", @namespace, UserToken.token);
            request.addParam(prefix, @namespace, "enumeration", get_external_address_book_listRequest.enumeration);
            var result = Invoke(request, typeof(get_external_address_book_listResponse));
            return (get_external_address_book_listResponse)result;
        }

        [return: System.Xml.Serialization.XmlElementAttribute("destroy_external_address_book_enumerationResponse", Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/setting/address_book")]
        public destroy_external_address_book_enumerationResponse destroy_external_address_book_enumeration([System.Xml.Serialization.XmlElementAttribute(Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/setting/address_book")] destroy_external_address_book_enumerationRequest destroy_external_address_book_enumerationRequest)
        {
            OBROVIK.AccessDevice.DeviceController.Core.Adaptors.Soap.SoapRequest request = new OBROVIK.AccessDevice.DeviceController.Core.Adaptors.Soap.SoapRequest(prefix, "destroy_external_address_book_enumeration", @namespace, UserToken.token);
            request.addParam(prefix, @namespace, "enumeration", destroy_external_address_book_enumerationRequest.enumeration);
            var result = Invoke(request, typeof(destroy_external_address_book_enumerationResponse));
            return (destroy_external_address_book_enumerationResponse)result;
        }
    }
}
