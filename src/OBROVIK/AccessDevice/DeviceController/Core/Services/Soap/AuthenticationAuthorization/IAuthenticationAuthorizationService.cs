/*
 * Client contract for an authentication and authorization SOAP service. It holds a user token, an
 * int timeout and an endpoint URL. It exposes one method per operation: service information,
 * login, logout, authentication status and user information. Each method takes a generated request
 * message type and returns the matching response type, so callers build the request object rather
 * than passing loose arguments.
 */
using System.CodeDom.Compiler;
using System.ServiceModel;
using System.ServiceModel.Channels;
using System.ServiceModel.Description;
using System.ServiceModel.Dispatcher;
using System.Xml.Serialization;
using OBROVIK.AccessDevice.DeviceController.Core.Security.Protection;

namespace OBROVIK.AccessDevice.DeviceController.Core.Services.Soap.AuthenticationAuthorization
{
    public interface IAuthenticationAuthorizationService
    {
        USERTOKEN_ENTRY UserToken { get; set; }

        int Timeout { get; set;}
        string Url { get; set;
        }
        get_service_informationResponse get_service_information(get_service_informationRequest get_service_informationRequest);

        login_systemResponse login_system(login_systemRequest login_systemRequest);

        logout_systemResponse logout_system(logout_systemRequest logout_systemRequest);

        get_authentication_statusResponse get_authentication_status(get_authentication_statusRequest get_authentication_statusRequest);

        get_user_informationResponse get_user_information(get_user_informationRequest get_user_informationRequest);
    }
}
