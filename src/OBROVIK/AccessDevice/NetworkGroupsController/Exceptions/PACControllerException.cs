/*
 * Base exception for PAC controller errors, keeping the NetworkGroupErrorCode alongside the
 * message.
 */
using System;
using OBROVIK.AccessDevice.NetworkGroupsController.Assets;

namespace OBROVIK.AccessDevice.NetworkGroupsController.Exceptions
{
    public class PACControllerException : Exception
    {
        public NetworkGroupErrorCode ErrorCode { get; private set; }

        /// <summary>
        /// When no message is given, the text comes from NetworkGroupErrorStringConverter for the
        /// same code.
        /// </summary>
        public PACControllerException(NetworkGroupErrorCode errorCode) : this(errorCode, NetworkGroupErrorStringConverter.Instance.Get(errorCode))
        {
           
        }

        public PACControllerException(NetworkGroupErrorCode errorCode, string message) : base(message)
        {
            ErrorCode = errorCode;
        }
    }
}
