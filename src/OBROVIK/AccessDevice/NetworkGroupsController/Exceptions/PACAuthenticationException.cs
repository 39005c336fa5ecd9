/*
 * Exception for PAC controller authentication failures, passing its NetworkGroupErrorCode to the
 * base exception.
 */
using OBROVIK.AccessDevice.NetworkGroupsController.Assets;

namespace OBROVIK.AccessDevice.NetworkGroupsController.Exceptions
{
    public sealed class PACAuthenticationException : PACControllerException
    {
        public PACAuthenticationException(NetworkGroupErrorCode errorCode) : base(errorCode)
        {

        }
    }
}
