/*
 * Wraps three SOAP operations of the device's account management endpoint and their XML message
 * types. Each call builds a SoapRequest under the ns1 prefix, signs it with the token held in
 * UserToken, adds the request's fields as parameters, and passes it to the inherited Invoke, which
 * returns an object of the named response type. The calls form a cycle:
 * create_account_information_enumeration returns an integer enumeration handle, and
 * get_account_information_list and destroy_account_information_enumeration take that handle back.
 */
namespace OBROVIK.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.AccountingManagement
{
    using System.Xml.Serialization;
    using OBROVIK.AccessDevice.DeviceController.Core.Adaptors.Soap;
    using OBROVIK.AccessDevice.DeviceController.Core.Services.Soap.AuthenticationAuthorization;

    /// <summary>
    /// Client of the device's account management service: the enumeration of account (department) codes.
    /// </summary>
    public class AccountManagementService : SoapClientService
    {
        /// <summary>
        /// The same namespace names the operation element and qualifies every parameter added to a
        /// request.
        /// </summary>
        public const string @namespace = "http://www.jalrovikmita.com/ws/km-wsdl/setting/account_management";

        /// <summary>
        /// Prefix bound to the namespace above in every request this class builds.
        /// </summary>
        private const string prefix = "ns1";

        /// <summary>
        /// Must be assigned before any call, since each method reads UserToken.token and a null
        /// entry throws.
        /// </summary>
        public USERTOKEN_ENTRY UserToken { get; set; }

        /// <summary>
        /// The endpoint is fixed at port 9090 on the loopback address, so this client reaches only
        /// the local device.
        /// </summary>
        public AccountManagementService() : base(
                "http://127.0.0.1:9090/ws/km-wsdl/setting/account_management") {
        }

        /// <summary>
        /// Sends the requested count as the number parameter; the response carries the handle to
        /// pass to the list and destroy calls.
        /// </summary>
        public create_account_information_enumerationResponse create_account_information_enumeration(create_account_information_enumerationRequest create_account_information_enumerationRequest) {
            var request = new SoapRequest(prefix, "create_account_information_enumeration", @namespace, UserToken.token);
            request.addParam(prefix, @namespace, "number", create_account_information_enumerationRequest.number);

            return (create_account_information_enumerationResponse)
                        Invoke(request, typeof(create_account_information_enumerationResponse));
        }

        /// <summary>
        /// Sends only the handle. The returned result code, such as END_OF_LIST, tells the caller
        /// whether more entries can be read.
        /// </summary>
        public get_account_information_listResponse get_account_information_list(get_account_information_listRequest get_account_information_listRequest) {
            var request = new SoapRequest(prefix, "get_account_information_list", @namespace, UserToken.token);
            request.addParam(prefix, @namespace, "enumeration", get_account_information_listRequest.enumeration);

            return (get_account_information_listResponse)
                        Invoke(request, typeof(get_account_information_listResponse));
        }

        /// <summary>
        /// Releases the handle; it is the last call of the create, list, destroy sequence.
        /// </summary>
        public destroy_account_information_enumerationResponse destroy_account_information_enumeration(destroy_account_information_enumerationRequest destroy_account_information_enumerationRequest) {
            var request = new SoapRequest(prefix, "destroy_account_information_enumeration", @namespace, UserToken.token);
            request.addParam(prefix, @namespace, "enumeration", destroy_account_information_enumerationRequest.enumeration);

            return (destroy_account_information_enumerationResponse)
                        Invoke(request, typeof(destroy_account_information_enumerationResponse));
        }
    }

    /// <summary>
    /// XmlSerializer maps these members by name. If a response has no result element, the property
    /// keeps the default, OK.
    /// </summary>
    [XmlType(Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/setting/account_management")]
    public enum RESULT_CODE_TYPE {

        OK,

        END_OF_LIST,

        ENUMERATION_IS_LOCKED,
    }

    [XmlType(AnonymousType = true, Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/setting/account_management")]
    [XmlRoot(Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/setting/account_management", IsNullable = false)]
    public class create_account_information_enumerationRequest {

        public int number { get; set; }
    }

    /// <summary>
    /// Responses use an empty root namespace, while requests are qualified with the service
    /// namespace.
    /// </summary>
    [XmlType(AnonymousType = true, Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/setting/account_management")]
    [XmlRoot(Namespace = "", IsNullable = false)]
    public class create_account_information_enumerationResponse {

        public RESULT_CODE_TYPE result { get; set; }

        public int enumeration { get; set; }
    }

    [XmlType(AnonymousType = true, Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/setting/account_management")]
    [XmlRoot(Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/setting/account_management", IsNullable = false)]
    public class get_account_information_listRequest {

        public int enumeration { get; set; }
    }

    [XmlType(AnonymousType = true, Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/setting/account_management")]
    [XmlRoot(Namespace = "", IsNullable = false)]
    public class get_account_information_listResponse {

        public RESULT_CODE_TYPE result { get; set; }

        /// <summary>
        /// Each entry appears as a repeated account_information element directly under the
        /// response, with no wrapper element.
        /// </summary>
        [XmlElement("account_information")]
        public ACCOUNT_INFORMATION_ENTRY[] account_information { get; set; }
    }

    [XmlType(AnonymousType = true, Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/setting/account_management")]
    [XmlRoot(Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/setting/account_management", IsNullable = false)]
    public class destroy_account_information_enumerationRequest {

        public int enumeration { get; set; }
    }

    [XmlType(AnonymousType = true, Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/setting/account_management")]
    [XmlRoot(Namespace = "", IsNullable = false)]
    public class destroy_account_information_enumerationResponse {

        public RESULT_CODE_TYPE result { get; set; }
    }

    [XmlType(Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/setting/account_management")]
    public class ACCOUNT_INFORMATION_ENTRY {

        public ACCOUNT_GROUP_ENTRY group { get; set; }
    }

    [XmlType(Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/setting/account_management")]
    public class ACCOUNT_GROUP_ENTRY {

        /// <summary>
        /// The code and name of an account group are kept as strings exactly as the service returns
        /// them.
        /// </summary>
        public string code { get; set; }

        public string name { get; set; }
    }
}
