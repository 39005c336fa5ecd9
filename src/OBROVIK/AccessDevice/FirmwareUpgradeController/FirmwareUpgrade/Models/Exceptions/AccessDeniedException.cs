/*
 * Exception that carries only a caller-supplied message, with no inner exception.
 */
using System;

namespace OBROVIK.AccessDevice.FirmwareUpgradeController.FirmwareUpgrade.Models.Exceptions
{
    public class AccessDeniedException : Exception
    {
        public AccessDeniedException(string message)
            : base(message)
        {

        }
    }
}
