using OBROVIK.AccessDevice.DeviceController.Core.Adaptors.Soap;
using OBROVIK.AccessDevice.DeviceController.Core.Services.Soap.AuthenticationAuthorization;
using System.CodeDom.Compiler;
using System.Diagnostics;
using System.Xml.Serialization;

namespace OBROVIK.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.AuthenticationAuthorizationManagement
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.0.30319.1")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public class AuthenticationAuthorizationSettingService : SoapClientService, IAuthenticationAuthorizationSettingService
    {
        public const string @namespace = "http://www.jalrovikmita.com/ws/km-wsdl/setting/authentication_authorization_setting";

        private const string prefix = "ns1";

        public USERTOKEN_ENTRY UserToken { get; set; }

        public AuthenticationAuthorizationSettingService() : base("http://127.0.0.1:9090/ws/km-wsdl/setting/authentication_authorization_setting")
        {
        }

        [return: System.Xml.Serialization.XmlElementAttribute("get_service_informationResponse", Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/setting/authentication_authorization_setting")]
        public get_service_informationResponse get_service_information([System.Xml.Serialization.XmlElementAttribute(Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/setting/authentication_authorization_setting")] get_service_informationRequest get_service_informationRequest)
        {
            SoapRequest request = new SoapRequest(prefix, "get_service_information", @namespace, UserToken.token);
            return (get_service_informationResponse)Invoke(request, typeof(get_service_informationResponse));
        }

        [return: System.Xml.Serialization.XmlElementAttribute("get_authentication_authorization_configurationResponse", Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/setting/authentication_authorization_setting")]
        public get_authentication_authorization_configurationResponse get_authentication_authorization_configuration([System.Xml.Serialization.XmlElementAttribute(Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/setting/authentication_authorization_setting")] get_authentication_authorization_configurationRequest get_authentication_authorization_configurationRequest)
        {
            SoapRequest request = new SoapRequest(prefix, "get_authentication_authorization_configuration", @namespace, UserToken.token);
            request.addParam(prefix, @namespace, "type", get_authentication_authorization_configurationRequest.type);
            return (get_authentication_authorization_configurationResponse)Invoke(request, typeof(get_authentication_authorization_configurationResponse));
        }

        [return: System.Xml.Serialization.XmlElementAttribute("set_authentication_authorization_configurationResponse", Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/setting/authentication_authorization_setting")]
        public set_authentication_authorization_configurationResponse set_authentication_authorization_configuration([System.Xml.Serialization.XmlElementAttribute(Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/setting/authentication_authorization_setting")] set_authentication_authorization_configurationRequest set_authentication_authorization_configurationRequest)
        {
            SoapRequest request = new SoapRequest(prefix, "set_authentication_authorization_configuration", @namespace, UserToken.token);
            request.addParam(prefix, @namespace, "information", set_authentication_authorization_configurationRequest.information);
            request.addParam(prefix, @namespace, "type", set_authentication_authorization_configurationRequest.type);
            return (set_authentication_authorization_configurationResponse)Invoke(request, typeof(set_authentication_authorization_configurationResponse));
        }

        [return: System.Xml.Serialization.XmlElementAttribute("add_group_authorization_informationResponse", Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/setting/authentication_authorization_setting")]
        public add_group_authorization_informationResponse add_group_authorization_information([System.Xml.Serialization.XmlArrayAttribute(Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/setting/authentication_authorization_setting"), System.Xml.Serialization.XmlArrayItemAttribute("information", IsNullable = false)] GROUP_AUTHORIZATION_PROPERTY_ENTRY[] add_group_authorization_informationRequest)
        {
            SoapRequest request = new SoapRequest(prefix, "add_group_authorization_information", @namespace, UserToken.token);
            foreach (var i in add_group_authorization_informationRequest)
            {
                request.addParam(prefix, @namespace, "information", i);
            }
            return (add_group_authorization_informationResponse)Invoke(request, typeof(add_group_authorization_informationResponse));
        }

        [return: System.Xml.Serialization.XmlElementAttribute("update_group_authorization_informationResponse", Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/setting/authentication_authorization_setting")]
        public update_group_authorization_informationResponse update_group_authorization_information([System.Xml.Serialization.XmlArrayAttribute(Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/setting/authentication_authorization_setting"), System.Xml.Serialization.XmlArrayItemAttribute("information", IsNullable = false)] GROUP_AUTHORIZATION_INFORMATION_UPDATE_ENTRY[] update_group_authorization_informationRequest)
        {
            SoapRequest request = new SoapRequest(prefix, "update_group_authorization_information", @namespace, UserToken.token);
            foreach (var i in update_group_authorization_informationRequest)
            {
                request.addParam(prefix, @namespace, "information", i);
            }
            return (update_group_authorization_informationResponse)Invoke(request, typeof(update_group_authorization_informationResponse));
        }

        [return: System.Xml.Serialization.XmlElementAttribute("delete_group_authorization_informationResponse", Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/setting/authentication_authorization_setting")]
        public delete_group_authorization_informationResponse delete_group_authorization_information([System.Xml.Serialization.XmlArrayAttribute(Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/setting/authentication_authorization_setting"), System.Xml.Serialization.XmlArrayItemAttribute("group_id", IsNullable = false)] uint[] delete_group_authorization_informationRequest)
        {
            SoapRequest request = new SoapRequest(prefix, "delete_group_authorization_information", @namespace, UserToken.token);
            foreach (var i in delete_group_authorization_informationRequest)
            {
                request.addParam(prefix, @namespace, "group_id", i);
            }
            return (delete_group_authorization_informationResponse)Invoke(request, typeof(delete_group_authorization_informationResponse));
        }

        [return: System.Xml.Serialization.XmlElementAttribute("search_group_authorization_information_by_group_idResponse", Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/setting/authentication_authorization_setting")]
        public search_group_authorization_information_by_group_idResponse search_group_authorization_information_by_group_id([System.Xml.Serialization.XmlElementAttribute(Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/setting/authentication_authorization_setting")] search_group_authorization_information_by_group_idRequest search_group_authorization_information_by_group_idRequest)
        {
            SoapRequest request = new SoapRequest(prefix, "search_group_authorization_information_by_group_id", @namespace, UserToken.token);
            request.addParam(prefix, @namespace, "group_id", search_group_authorization_information_by_group_idRequest.group_id);
            return (search_group_authorization_information_by_group_idResponse)Invoke(request, typeof(search_group_authorization_information_by_group_idResponse));
        }

        [return: System.Xml.Serialization.XmlElementAttribute("get_group_authorization_information_countResponse", Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/setting/authentication_authorization_setting")]
        public get_group_authorization_information_countResponse get_group_authorization_information_count([System.Xml.Serialization.XmlElementAttribute(Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/setting/authentication_authorization_setting")] get_group_authorization_information_countRequest get_group_authorization_information_countRequest)
        {
            SoapRequest request = new SoapRequest(prefix, "get_group_authorization_information_count", @namespace, UserToken.token);
            return (get_group_authorization_information_countResponse)Invoke(request, typeof(get_group_authorization_information_countResponse));
        }

        [return: System.Xml.Serialization.XmlElementAttribute("create_group_authorization_information_enumerationResponse", Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/setting/authentication_authorization_setting")]
        public create_group_authorization_information_enumerationResponse create_group_authorization_information_enumeration([System.Xml.Serialization.XmlElementAttribute(Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/setting/authentication_authorization_setting")] create_group_authorization_information_enumerationRequest create_group_authorization_information_enumerationRequest)
        {
            SoapRequest request = new SoapRequest(prefix, "create_group_authorization_information_enumeration", @namespace, UserToken.token);
            request.addParam(prefix, @namespace, "number", create_group_authorization_information_enumerationRequest.number);
            return (create_group_authorization_information_enumerationResponse)Invoke(request, typeof(create_group_authorization_information_enumerationResponse));
        }

        [return: System.Xml.Serialization.XmlElementAttribute("get_group_authorization_information_listResponse", Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/setting/authentication_authorization_setting")]
        public get_group_authorization_information_listResponse get_group_authorization_information_list([System.Xml.Serialization.XmlElementAttribute(Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/setting/authentication_authorization_setting")] get_group_authorization_information_listRequest get_group_authorization_information_listRequest)
        {
            SoapRequest request = new SoapRequest(prefix, "get_group_authorization_information_list", @namespace, UserToken.token);
            request.addParam(prefix, @namespace, "enumeration", get_group_authorization_information_listRequest.enumeration);
            return (get_group_authorization_information_listResponse)Invoke(request, typeof(get_group_authorization_information_listResponse));
        }

        [return: System.Xml.Serialization.XmlElementAttribute("destroy_group_authorization_information_enumerationResponse", Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/setting/authentication_authorization_setting")]
        public destroy_group_authorization_information_enumerationResponse destroy_group_authorization_information_enumeration([System.Xml.Serialization.XmlElementAttribute(Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/setting/authentication_authorization_setting")] destroy_group_authorization_information_enumerationRequest destroy_group_authorization_information_enumerationRequest)
        {
            SoapRequest request = new SoapRequest(prefix, "destroy_group_authorization_information_enumeration", @namespace, UserToken.token);
            request.addParam(prefix, @namespace, "enumeration", destroy_group_authorization_information_enumerationRequest.enumeration);
            return (destroy_group_authorization_information_enumerationResponse)Invoke(request, typeof(destroy_group_authorization_information_enumerationResponse));
        }

        [return: System.Xml.Serialization.XmlElementAttribute("add_simple_login_informationResponse", Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/setting/authentication_authorization_setting")]
        public add_simple_login_informationResponse add_simple_login_information([System.Xml.Serialization.XmlArrayAttribute(Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/setting/authentication_authorization_setting"), System.Xml.Serialization.XmlArrayItemAttribute("information", IsNullable = false)] SIMPLE_LOGIN_INFORMATION_ENTRY[] add_simple_login_informationRequest)
        {
            SoapRequest request = new SoapRequest(prefix, "add_simple_login_information", @namespace, UserToken.token);
            foreach (var i in add_simple_login_informationRequest)
            {
                request.addParam(prefix, @namespace, "information", i);
            }
            return (add_simple_login_informationResponse)Invoke(request, typeof(add_simple_login_informationResponse));
        }

        [return: System.Xml.Serialization.XmlElementAttribute("update_simple_login_informationResponse", Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/setting/authentication_authorization_setting")]
        public update_simple_login_informationResponse update_simple_login_information([System.Xml.Serialization.XmlArrayAttribute(Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/setting/authentication_authorization_setting"), System.Xml.Serialization.XmlArrayItemAttribute("information", IsNullable = false)] SIMPLE_LOGIN_INFORMATION_ENTRY[] update_simple_login_informationRequest)
        {
            SoapRequest request = new SoapRequest(prefix, "update_simple_login_information", @namespace, UserToken.token);
            foreach (var i in update_simple_login_informationRequest)
            {
                request.addParam(prefix, @namespace, "information", i);
            }
            return (update_simple_login_informationResponse)Invoke(request, typeof(update_simple_login_informationResponse));
        }

        [return: System.Xml.Serialization.XmlElementAttribute("delete_simple_login_informationResponse", Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/setting/authentication_authorization_setting")]
        public delete_simple_login_informationResponse delete_simple_login_information([System.Xml.Serialization.XmlArrayAttribute(Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/setting/authentication_authorization_setting"), System.Xml.Serialization.XmlArrayItemAttribute("id", IsNullable = false)] int[] delete_simple_login_informationRequest)
        {
            SoapRequest request = new SoapRequest(prefix, "delete_simple_login_information", @namespace, UserToken.token);
            foreach (var i in delete_simple_login_informationRequest)
            {
                request.addParam(prefix, @namespace, "id", i);
            }
            return (delete_simple_login_informationResponse)Invoke(request, typeof(delete_simple_login_informationResponse));
        }

        [return: System.Xml.Serialization.XmlElementAttribute("search_simple_login_information_by_idResponse", Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/setting/authentication_authorization_setting")]
        public search_simple_login_information_by_idResponse search_simple_login_information_by_id([System.Xml.Serialization.XmlElementAttribute(Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/setting/authentication_authorization_setting")] search_simple_login_information_by_idRequest search_simple_login_information_by_idRequest)
        {
            SoapRequest request = new SoapRequest(prefix, "search_simple_login_information_by_id", @namespace, UserToken.token);
            request.addParam(prefix, @namespace, "id", search_simple_login_information_by_idRequest.id);
            return (search_simple_login_information_by_idResponse)Invoke(request, typeof(search_simple_login_information_by_idResponse));
        }

        [return: System.Xml.Serialization.XmlElementAttribute("get_simple_login_information_countResponse", Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/setting/authentication_authorization_setting")]
        public get_simple_login_information_countResponse get_simple_login_information_count([System.Xml.Serialization.XmlElementAttribute(Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/setting/authentication_authorization_setting")] get_simple_login_information_countRequest get_simple_login_information_countRequest)
        {
            SoapRequest request = new SoapRequest(prefix, "get_simple_login_information_count", @namespace, UserToken.token);
            return (get_simple_login_information_countResponse)Invoke(request, typeof(get_simple_login_information_countResponse));
        }

        [return: System.Xml.Serialization.XmlElementAttribute("create_simple_login_information_enumerationResponse", Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/setting/authentication_authorization_setting")]
        public create_simple_login_information_enumerationResponse create_simple_login_information_enumeration([System.Xml.Serialization.XmlElementAttribute(Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/setting/authentication_authorization_setting")] create_simple_login_information_enumerationRequest create_simple_login_information_enumerationRequest)
        {
            SoapRequest request = new SoapRequest(prefix, "create_simple_login_information_enumeration", @namespace, UserToken.token);
            request.addParam(prefix, @namespace, "number", create_simple_login_information_enumerationRequest.number);
            return (create_simple_login_information_enumerationResponse)Invoke(request, typeof(create_simple_login_information_enumerationResponse));
        }

        [return: System.Xml.Serialization.XmlElementAttribute("get_simple_login_information_listResponse", Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/setting/authentication_authorization_setting")]
        public get_simple_login_information_listResponse get_simple_login_information_list([System.Xml.Serialization.XmlElementAttribute(Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/setting/authentication_authorization_setting")] get_simple_login_information_listRequest get_simple_login_information_listRequest)
        {
            SoapRequest request = new SoapRequest(prefix, "get_simple_login_information_list", @namespace, UserToken.token);
            request.addParam(prefix, @namespace, "enumeration", get_simple_login_information_listRequest.enumeration);
            return (get_simple_login_information_listResponse)Invoke(request, typeof(get_simple_login_information_listResponse));
        }

        [return: System.Xml.Serialization.XmlElementAttribute("destroy_simple_login_information_enumerationResponse", Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/setting/authentication_authorization_setting")]
        public destroy_simple_login_information_enumerationResponse destroy_simple_login_information_enumeration([System.Xml.Serialization.XmlElementAttribute(Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/setting/authentication_authorization_setting")] destroy_simple_login_information_enumerationRequest destroy_simple_login_information_enumerationRequest)
        {
            SoapRequest request = new SoapRequest(prefix, "destroy_simple_login_information_enumeration", @namespace, UserToken.token);
            request.addParam(prefix, @namespace, "enumeration", destroy_simple_login_information_enumerationRequest.enumeration);
            return (destroy_simple_login_information_enumerationResponse)Invoke(request, typeof(destroy_simple_login_information_enumerationResponse));
        }
    }

    [GeneratedCode("xsd", "4.0.30319.1")]
    [DebuggerStepThrough()]
    [XmlType(AnonymousType = true, Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/setting/authentication_authorization_setting")]
    [XmlRoot(Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/setting/authentication_authorization_setting", IsNullable = false)]
    public class get_service_informationRequest
    {
    }

    [GeneratedCode("xsd", "4.0.30319.1")]
    [DebuggerStepThrough()]
    [XmlType(Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/setting/authentication_authorization_setting")]
    public class SIMPLE_LOGIN_ERROR_INFORMATION_ENTRY
    {

        private SIMPLE_LOGIN_INFORMATION_ENTRY informationField;

        private RESULT_CODE_TYPE resultField;

        public SIMPLE_LOGIN_INFORMATION_ENTRY information
        {
            get
            {
                return this.informationField;
            }
            set
            {
                this.informationField = value;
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

    [GeneratedCode("xsd", "4.0.30319.1")]
    [DebuggerStepThrough()]
    [XmlType(Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/setting/authentication_authorization_setting")]
    public class SIMPLE_LOGIN_INFORMATION_ENTRY
    {

        private int idField;

        private bool idFieldSpecified;

        private string nameField;

        private ICON_TYPE iconField;

        private bool iconFieldSpecified;

        private AUTHENTICATION_MODE_TYPE authentication_modeField;

        private bool authentication_modeFieldSpecified;

        private ON_OFF_TYPE password_input_modeField;

        private bool password_input_modeFieldSpecified;

        private LOCAL_USER_SIMPLE_LOGIN_SETTING_ENTRY local_user_settingField;

        private NETWORK_USER_SIMPLE_LOGIN_SETTING_ENTRY network_user_settingField;

        public int id
        {
            get
            {
                return this.idField;
            }
            set
            {
                this.idField = value;
            }
        }

        [XmlIgnore()]
        public bool idSpecified
        {
            get
            {
                return this.idFieldSpecified;
            }
            set
            {
                this.idFieldSpecified = value;
            }
        }

        public string name
        {
            get
            {
                return this.nameField;
            }
            set
            {
                this.nameField = value;
            }
        }

        public ICON_TYPE icon
        {
            get
            {
                return this.iconField;
            }
            set
            {
                this.iconField = value;
            }
        }

        [XmlIgnore()]
        public bool iconSpecified
        {
            get
            {
                return this.iconFieldSpecified;
            }
            set
            {
                this.iconFieldSpecified = value;
            }
        }

        public AUTHENTICATION_MODE_TYPE authentication_mode
        {
            get
            {
                return this.authentication_modeField;
            }
            set
            {
                this.authentication_modeField = value;
            }
        }

        [XmlIgnore()]
        public bool authentication_modeSpecified
        {
            get
            {
                return this.authentication_modeFieldSpecified;
            }
            set
            {
                this.authentication_modeFieldSpecified = value;
            }
        }

        public ON_OFF_TYPE password_input_mode
        {
            get
            {
                return this.password_input_modeField;
            }
            set
            {
                this.password_input_modeField = value;
            }
        }

        [XmlIgnore()]
        public bool password_input_modeSpecified
        {
            get
            {
                return this.password_input_modeFieldSpecified;
            }
            set
            {
                this.password_input_modeFieldSpecified = value;
            }
        }

        public LOCAL_USER_SIMPLE_LOGIN_SETTING_ENTRY local_user_setting
        {
            get
            {
                return this.local_user_settingField;
            }
            set
            {
                this.local_user_settingField = value;
            }
        }

        public NETWORK_USER_SIMPLE_LOGIN_SETTING_ENTRY network_user_setting
        {
            get
            {
                return this.network_user_settingField;
            }
            set
            {
                this.network_user_settingField = value;
            }
        }
    }

    [GeneratedCode("xsd", "4.0.30319.1")]
    [DebuggerStepThrough()]
    [XmlType(Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/setting/authentication_authorization_setting")]
    public class LOCAL_USER_SIMPLE_LOGIN_SETTING_ENTRY
    {

        private int idField;

        private bool idFieldSpecified;

        private string login_user_nameField;

        public int id
        {
            get
            {
                return this.idField;
            }
            set
            {
                this.idField = value;
            }
        }

        [XmlIgnore()]
        public bool idSpecified
        {
            get
            {
                return this.idFieldSpecified;
            }
            set
            {
                this.idFieldSpecified = value;
            }
        }

        public string login_user_name
        {
            get
            {
                return this.login_user_nameField;
            }
            set
            {
                this.login_user_nameField = value;
            }
        }
    }
}
