/*
 * Exception carrying an OperationStatusInfo code with the message, so callers can react to a
 * status value instead of parsing text; either constructor sets StatusInfo.
 */
using System;
using OBROVIK.Utility.DomainModel.TaskManager.Enum;

namespace OBROVIK.AccessDevice.DocumentBoxController.Exceptions
{
    public class DocBoxControllerException : Exception
    {
        public DocBoxControllerException(OperationStatusInfo statusInfo) : base()
        {
            this.StatusInfo = statusInfo;
        }

        public DocBoxControllerException(string message, OperationStatusInfo statusInfo) : base(message)
        {
            this.StatusInfo = statusInfo;
        }

        public OperationStatusInfo StatusInfo { get; set; }
    }
}
