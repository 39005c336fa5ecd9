/*
 * Exception that carries an OperationStatusInfo value next to its message, so a caller catching it
 * can read the status that caused the failure through OperationResult.
 */
using System;
using OBROVIK.Utility.DomainModel.TaskManager.Enum;

namespace OBROVIK.Utility.DomainModel.Device.Certificates.Exceptions
{
    public class CertificateControllerException : Exception
    {
        private OperationStatusInfo operationResult;
        /// <summary>
        /// With no explicit message, the status value's ToString text becomes the exception
        /// message.
        /// </summary>
        public CertificateControllerException(OperationStatusInfo reason) : base(reason.ToString())
        {
            operationResult = reason;
        }

        public CertificateControllerException(OperationStatusInfo reason, string message, Exception exception) : base(message, exception)
        {
           operationResult = reason;
        }

        public OperationStatusInfo OperationResult
        {
            get { return operationResult; }
        }
    }
}
