/*
 * Translates result codes from three SOAP services (authentication and authorization, device
 * maintenance, device settings) into the single DeviceRegistrationError enum through three Convert
 * overloads chosen by the argument's enum type. The first two give each listed code its own target
 * under Wsdl_Authorization_ or Wsdl_Maintenance_ and send anything else to Wsdl_UnknownError. The
 * settings overload reuses Wsdl_Maintenance_ targets, merges some codes and falls back to
 * Wsdl_Maintenance_InternalError instead.
 */
using System;

namespace OBROVIK.AccessDevice.DeviceRegistration
{
  using Core = OBROVIK.AccessDevice.DeviceController.Core;

  /// <summary>
  /// Holds no fields, so every result depends on the argument alone.
  /// </summary>
  static class ErrorConverter
  {
    /// <summary>
    /// The compiler picks this overload by the argument's enum type, so a maintenance code with the
    /// same member name, such as INTERNAL_ERROR, lands in another overload with a different result.
    /// </summary>
    public static Models.DeviceRegistrationError Convert(Core.Services.Soap.AuthenticationAuthorization.RESULT_CODE_TYPE code)
    {
      switch (code)
      {
        // The three credential codes stay apart: a wrong password gives InvalidPassword, a wrong
        // user id InvalidLogin, and the combined code InvalidCredentials, so callers can tell the
        // three cases apart.
        case Core.Services.Soap.AuthenticationAuthorization.RESULT_CODE_TYPE.INVALID_PASSWORD_ERROR:
          return Models.DeviceRegistrationError.Wsdl_Authorization_InvalidPassword;

        case Core.Services.Soap.AuthenticationAuthorization.RESULT_CODE_TYPE.INVALID_PASSWORD_OR_USERID_ERROR:
          return Models.DeviceRegistrationError.Wsdl_Authorization_InvalidCredentials;

        case Core.Services.Soap.AuthenticationAuthorization.RESULT_CODE_TYPE.INVALID_USERID_ERROR:
          return Models.DeviceRegistrationError.Wsdl_Authorization_InvalidLogin;

        // Account lockout has its own UserLocked target, separate from the credential codes.
        case Core.Services.Soap.AuthenticationAuthorization.RESULT_CODE_TYPE.ACCOUNT_LOCKOUT_ERROR:
          return Models.DeviceRegistrationError.Wsdl_Authorization_UserLocked;

        // Deep sleep here maps to the Authorization member; the other two overloads map theirs to
        // Wsdl_Maintenance_DeviceInDeepSleep, so a check for deep sleep has to test both members.
        case Core.Services.Soap.AuthenticationAuthorization.RESULT_CODE_TYPE.DEEP_SLEEP_NOW_ERROR:
          return Models.DeviceRegistrationError.Wsdl_Authorization_DeviceInDeepSleep;

        case Core.Services.Soap.AuthenticationAuthorization.RESULT_CODE_TYPE.DOMAIN_NAME_ERROR:
          return Models.DeviceRegistrationError.Wsdl_Authorization_InvalidDomain;

        // INTERNAL_ERROR from this service keeps its own Authorization target rather than the
        // Maintenance one used by the other overloads.
        case Core.Services.Soap.AuthenticationAuthorization.RESULT_CODE_TYPE.INTERNAL_ERROR:
          return Models.DeviceRegistrationError.Wsdl_Authorization_InternalError;

        case Core.Services.Soap.AuthenticationAuthorization.RESULT_CODE_TYPE.INVALID_AUTHENTICATION_TYPE_ERROR:
          return Models.DeviceRegistrationError.Wsdl_Authorization_InvalidAuthenticationType;

        case Core.Services.Soap.AuthenticationAuthorization.RESULT_CODE_TYPE.INVALID_TOKEN_ERROR:
          return Models.DeviceRegistrationError.Wsdl_Authorization_InvalidToken;

        case Core.Services.Soap.AuthenticationAuthorization.RESULT_CODE_TYPE.KERBEROS_SKEW_ERROR:
          return Models.DeviceRegistrationError.Wsdl_Authorization_KerberosSkew;

        // NOT_SUPPORTED_ERROR maps to the Authorization NotSupported member, not the Maintenance
        // member with the same suffix.
        case Core.Services.Soap.AuthenticationAuthorization.RESULT_CODE_TYPE.NOT_SUPPORTED_ERROR:
          return Models.DeviceRegistrationError.Wsdl_Authorization_NotSupported;

        case Core.Services.Soap.AuthenticationAuthorization.RESULT_CODE_TYPE.OUT_OF_LOGIN_SESSION_ERROR:
          return Models.DeviceRegistrationError.Wsdl_Authorization_LoginOutOfSession;

        case Core.Services.Soap.AuthenticationAuthorization.RESULT_CODE_TYPE.PASSWORD_EXPIRED_ERROR:
          return Models.DeviceRegistrationError.Wsdl_Authorization_PasswordExpired;

        case Core.Services.Soap.AuthenticationAuthorization.RESULT_CODE_TYPE.PASSWORD_POLICY_ERROR:
          return Models.DeviceRegistrationError.Wsdl_Authorization_PasswordPolicyFailed;



        // Any code not listed above, including an integer cast to the enum that names no member,
        // becomes Wsdl_UnknownError rather than throwing.
        default:
          return Models.DeviceRegistrationError.Wsdl_UnknownError;
      }

    }

    /// <summary>
    /// Maps codes from the maintenance service one to one onto the Wsdl_Maintenance_ errors.
    /// </summary>
    public static Models.DeviceRegistrationError Convert(Core.Services.Soap.DeviceInformationManagement.DeviceMaintance.RESULT_CODE_TYPE code)
    {
      switch (code)
      {
        case Core.Services.Soap.DeviceInformationManagement.DeviceMaintance.RESULT_CODE_TYPE.CAPABILITY_ERROR:
          return Models.DeviceRegistrationError.Wsdl_Maintenance_CapabilityError;

        // Deep sleep shares Wsdl_Maintenance_DeviceInDeepSleep with the settings overload, so the
        // result alone does not show which service reported it.
        case Core.Services.Soap.DeviceInformationManagement.DeviceMaintance.RESULT_CODE_TYPE.DEEP_SLEEP_NOW_ERROR:
          return Models.DeviceRegistrationError.Wsdl_Maintenance_DeviceInDeepSleep;

        case Core.Services.Soap.DeviceInformationManagement.DeviceMaintance.RESULT_CODE_TYPE.HTTP_ABORTED_ERROR:
          return Models.DeviceRegistrationError.Wsdl_Maintenance_HttpAborted;

        case Core.Services.Soap.DeviceInformationManagement.DeviceMaintance.RESULT_CODE_TYPE.HTTP_AUTHENTICATION_ERROR:
          return Models.DeviceRegistrationError.Wsdl_Maintenance_HttpAuthentificationError;

        case Core.Services.Soap.DeviceInformationManagement.DeviceMaintance.RESULT_CODE_TYPE.HTTP_COMMUNICATION_ERROR:
          return Models.DeviceRegistrationError.Wsdl_Maintenance_HttpCommunicationError;

        case Core.Services.Soap.DeviceInformationManagement.DeviceMaintance.RESULT_CODE_TYPE.HTTP_INTERNAL_ERROR:
          return Models.DeviceRegistrationError.Wsdl_Maintenance_HttpInternalError;

        case Core.Services.Soap.DeviceInformationManagement.DeviceMaintance.RESULT_CODE_TYPE.HTTP_INVALID_PARAM_ERROR:
          return Models.DeviceRegistrationError.Wsdl_Maintenance_HttpInvalidParameters;

        case Core.Services.Soap.DeviceInformationManagement.DeviceMaintance.RESULT_CODE_TYPE.HTTP_OTHER_ERROR:
          return Models.DeviceRegistrationError.Wsdl_Maintenance_HttpOtherError;

        case Core.Services.Soap.DeviceInformationManagement.DeviceMaintance.RESULT_CODE_TYPE.HTTP_OUT_OF_RESOURCE_ERROR:
          return Models.DeviceRegistrationError.Wsdl_Maintenance_HttpOutOfResource;

        case Core.Services.Soap.DeviceInformationManagement.DeviceMaintance.RESULT_CODE_TYPE.HTTP_PROCESSING_ERROR:
          return Models.DeviceRegistrationError.Wsdl_Maintenance_HttpProcessingError;

        case Core.Services.Soap.DeviceInformationManagement.DeviceMaintance.RESULT_CODE_TYPE.HTTP_REQUEST_ERROR:
          return Models.DeviceRegistrationError.Wsdl_Maintenance_HttpRequestError;

        case Core.Services.Soap.DeviceInformationManagement.DeviceMaintance.RESULT_CODE_TYPE.HTTP_RESET_ERROR:
          return Models.DeviceRegistrationError.Wsdl_Maintenance_HttpResetError;

        case Core.Services.Soap.DeviceInformationManagement.DeviceMaintance.RESULT_CODE_TYPE.HTTP_SERVER_ERROR:
          return Models.DeviceRegistrationError.Wsdl_Maintenance_HttpServerError;

        // HTTP_XMPP_LOGIN_ERROR and XMPP_LOGIN_ERROR stay distinct: HttpXmppLoginError versus
        // XmppLoginError.
        case Core.Services.Soap.DeviceInformationManagement.DeviceMaintance.RESULT_CODE_TYPE.HTTP_XMPP_LOGIN_ERROR:
          return Models.DeviceRegistrationError.Wsdl_Maintenance_HttpXmppLoginError;

        case Core.Services.Soap.DeviceInformationManagement.DeviceMaintance.RESULT_CODE_TYPE.INDIVIDUAL_ERROR:
          return Models.DeviceRegistrationError.Wsdl_Maintenance_IndividualError;

        // Wsdl_Maintenance_InternalError is also what the settings overload returns for every code
        // it does not list, so this value alone does not show which overload produced it.
        case Core.Services.Soap.DeviceInformationManagement.DeviceMaintance.RESULT_CODE_TYPE.INTERNAL_ERROR:
          return Models.DeviceRegistrationError.Wsdl_Maintenance_InternalError;

        // INVALID_DATA_TYPE_ERROR maps to InvalidDataType rather than to an error named after
        // invalid parameters. The settings overload uses the same target.
        case Core.Services.Soap.DeviceInformationManagement.DeviceMaintance.RESULT_CODE_TYPE.INVALID_DATA_TYPE_ERROR:
          return Models.DeviceRegistrationError.Wsdl_Maintenance_InvalidDataType;

        case Core.Services.Soap.DeviceInformationManagement.DeviceMaintance.RESULT_CODE_TYPE.NON_REGISTRATION_ERROR:
          return Models.DeviceRegistrationError.Wsdl_Maintenance_NonRegistrationError;

        case Core.Services.Soap.DeviceInformationManagement.DeviceMaintance.RESULT_CODE_TYPE.NOT_SUPPORTED_ERROR:
          return Models.DeviceRegistrationError.Wsdl_Maintenance_NotSupported;

        case Core.Services.Soap.DeviceInformationManagement.DeviceMaintance.RESULT_CODE_TYPE.XMPP_COMMUNICATION_ERROR:
          return Models.DeviceRegistrationError.Wsdl_Maintenance_XmppCommunicationError;

        case Core.Services.Soap.DeviceInformationManagement.DeviceMaintance.RESULT_CODE_TYPE.XMPP_INTERNAL_ERROR:
          return Models.DeviceRegistrationError.Wsdl_Maintenance_XmppInternalError;

        case Core.Services.Soap.DeviceInformationManagement.DeviceMaintance.RESULT_CODE_TYPE.XMPP_INVALID_PARAM_ERROR:
          return Models.DeviceRegistrationError.Wsdl_Maintenance_XmppInvalidParametersError;

        case Core.Services.Soap.DeviceInformationManagement.DeviceMaintance.RESULT_CODE_TYPE.XMPP_LOGIN_ERROR:
          return Models.DeviceRegistrationError.Wsdl_Maintenance_XmppLoginError;

        case Core.Services.Soap.DeviceInformationManagement.DeviceMaintance.RESULT_CODE_TYPE.XMPP_OTHER_ERROR:
          return Models.DeviceRegistrationError.Wsdl_Maintenance_XmppOtherError;

        case Core.Services.Soap.DeviceInformationManagement.DeviceMaintance.RESULT_CODE_TYPE.XMPP_OUT_OF_RESOURCE_ERROR:
          return Models.DeviceRegistrationError.Wsdl_Maintenance_XmppOutOfResourceError;

        case Core.Services.Soap.DeviceInformationManagement.DeviceMaintance.RESULT_CODE_TYPE.OVERLAPPED_REGISTRATION_ERROR:
          return Models.DeviceRegistrationError.Wsdl_Maintenance_OverlappedRegistration;



        // Unlisted maintenance codes share the Wsdl_UnknownError fallback with the authentication
        // overload, not the InternalError fallback of the settings overload.
        default:
          return Models.DeviceRegistrationError.Wsdl_UnknownError;
      }
    }

    /// <summary>
    /// Covers fewer codes and maps them onto existing Wsdl_Maintenance_ members rather than a
    /// separate group, so its results read like maintenance failures.
    /// </summary>
    public static Models.DeviceRegistrationError Convert(Core.Services.Soap.DeviceSettingManagement.DeviceSettings.RESULT_CODE_TYPE result)
    {
      switch (result)
      {
        // Both codes collapse into CapabilityError, and after conversion a caller cannot recover
        // which one the service sent.
        case Core.Services.Soap.DeviceSettingManagement.DeviceSettings.RESULT_CODE_TYPE.CAPABILISTY_ERROR:
        case Core.Services.Soap.DeviceSettingManagement.DeviceSettings.RESULT_CODE_TYPE.CPE_SUBDIVIDED_ERROR:
          return Models.DeviceRegistrationError.Wsdl_Maintenance_CapabilityError;

        // NOT_TARGET_ERROR merges with NOT_SUPPORTED_ERROR into NotSupported, losing the
        // difference the same way.
        case Core.Services.Soap.DeviceSettingManagement.DeviceSettings.RESULT_CODE_TYPE.NOT_SUPPORTED_ERROR:
        case Core.Services.Soap.DeviceSettingManagement.DeviceSettings.RESULT_CODE_TYPE.NOT_TARGET_ERROR:
          return Models.DeviceRegistrationError.Wsdl_Maintenance_NotSupported;

        // Here the parameter code, not a data-type code, is the one that reaches
        // Wsdl_Maintenance_InvalidDataType.
        case Core.Services.Soap.DeviceSettingManagement.DeviceSettings.RESULT_CODE_TYPE.INVALID_PARAMETERS_ERROR:
          return Models.DeviceRegistrationError.Wsdl_Maintenance_InvalidDataType;

        // INDIVIDUAL_ERRROR maps to the same IndividualError target as the maintenance
        // INDIVIDUAL_ERROR.
        case Core.Services.Soap.DeviceSettingManagement.DeviceSettings.RESULT_CODE_TYPE.INDIVIDUAL_ERRROR:
          return Models.DeviceRegistrationError.Wsdl_Maintenance_IndividualError;

        case Core.Services.Soap.DeviceSettingManagement.DeviceSettings.RESULT_CODE_TYPE.DEVICE_IN_DEEP_SLEEP_ERROR:
          return Models.DeviceRegistrationError.Wsdl_Maintenance_DeviceInDeepSleep;

        // Unlike the other two overloads, anything unlisted here, an integer cast to the enum with
        // no named member among them, becomes Wsdl_Maintenance_InternalError and never
        // Wsdl_UnknownError.
        default:
          return Models.DeviceRegistrationError.Wsdl_Maintenance_InternalError;
      }
    }

  }
}
