/*
 * Reduces the device's authentication status to one of two AUTHENTICATION_TYPE values.
 */
using OBROVIK.AccessDevice.DeviceController.Core.Services.Soap.AuthenticationAuthorization;

namespace OBROVIK.AccessDevice.OptionalFunctionsController.Soap
{
  /// <summary>
  ///   Soap authentication authorization converter.
  /// </summary>
  internal class SoapAuthenticationAuthorizationConverter
  {
    public static AUTHENTICATION_TYPE GetAuthenticationType(AUTHENTICATION_STATUS_TYPE authStatusType)
    {
      var ret = AUTHENTICATION_TYPE.no_authentication;
      // Both no-authentication statuses, including the panel one, and any status not listed give
      // no_authentication; only authentication maps to authentication.
      switch (authStatusType)
      {
        case AUTHENTICATION_STATUS_TYPE.no_authentication:
        case AUTHENTICATION_STATUS_TYPE.no_authentication_pannel:
          ret = AUTHENTICATION_TYPE.no_authentication;
          break;
        case AUTHENTICATION_STATUS_TYPE.authentication:
          ret = AUTHENTICATION_TYPE.authentication;
          break;
        default:
          ret = AUTHENTICATION_TYPE.no_authentication;
          break;
      }

      return ret;
    }
  }
}
