using OBROVIK.AccessDevice.DeviceController.Core.Services.Soap.AuthenticationAuthorization;

namespace OBROVIK.AccessDevice.FirmwareUpgradeController.FirmwareController.Upgraders
{
    public sealed class SoapConverterHelper
    {
        /// <summary>
        /// Both UPnP status variants use UPnP authentication, and only WS_TOKEN selects token
        /// authentication.
        /// </summary>
        public static AUTHENTICATION_TYPE ToAuthenticationType(AUTHENTICATION_STATUS_TYPE authenticationStatusType)
        {
            AUTHENTICATION_TYPE result;
            switch (authenticationStatusType)
            {
                case AUTHENTICATION_STATUS_TYPE.UPNP_ONVIF:
                case AUTHENTICATION_STATUS_TYPE.UPNP_SOAP:
                    result = AUTHENTICATION_TYPE.UPNP;
                    break;
                case AUTHENTICATION_STATUS_TYPE.WS_TOKEN:
                    result = AUTHENTICATION_TYPE.WS_TOKEN;
                    break;
                // Any other status, including values added to the enum later, falls back to UPnP
                // instead of throwing.
                default:
                    result = AUTHENTICATION_TYPE.UPNP;
                    break;
            }
            return result;
        }
    }
}
