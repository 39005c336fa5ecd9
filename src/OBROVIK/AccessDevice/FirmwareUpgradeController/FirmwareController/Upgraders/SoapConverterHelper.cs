using OBROVIK.AccessDevice.DeviceController.Core.Services.Soap.AuthenticationAuthorization;

namespace OBROVIK.AccessDevice.FirmwareUpgradeController.FirmwareController.Upgraders
{
    public sealed class SoapConverterHelper
    {
        /// <summary>
        /// Only NETWORK_AUTHENTICATION selects network authentication; every other status logs in
        /// locally.
        /// </summary>
        public static AUTHENTICATION_TYPE ToAuthenticationType(AUTHENTICATION_STATUS_TYPE authenticationStatusType)
        {
            AUTHENTICATION_TYPE result;
            switch (authenticationStatusType)
            {
                case AUTHENTICATION_STATUS_TYPE.NETWORK_AUTHENTICATION:
                    result = AUTHENTICATION_TYPE.NETWORK_AUTHENTICATION;
                    break;
                // Any other status, including values added to the enum later, falls back to local
                // authentication instead of throwing.
                default:
                    result = AUTHENTICATION_TYPE.LOCAL_AUTHENTICATION;
                    break;
            }
            return result;
        }
    }
}
