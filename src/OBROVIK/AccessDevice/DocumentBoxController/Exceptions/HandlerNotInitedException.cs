/*
 * Declares an exception that extends DocBoxControllerException and keeps its message and
 * OperationStatusInfo.
 */
using OBROVIK.Utility.DomainModel.TaskManager.Enum;

namespace OBROVIK.AccessDevice.DocumentBoxController.Exceptions
{
    public class HandlerNotInitedException : DocBoxControllerException
    {
        /// <summary>
        /// Forwards both arguments to the base constructor unchanged and adds no state of its own.
        /// </summary>
        public HandlerNotInitedException(string message, OperationStatusInfo statusInfo)
            : base(message, statusInfo)
        {           
        }
    }
}
