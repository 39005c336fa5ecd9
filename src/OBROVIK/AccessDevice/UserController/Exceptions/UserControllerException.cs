using System;
using System.Collections.Generic;
using OBROVIK.Utility.DomainModel.TaskManager.Enum;

namespace OBROVIK.AccessDevice.UserController.Exceptions
{
    /// <summary>
    /// Carries the OperationStatusInfo of a failed user operation; the message is the status name,
    /// so callers can parse it back.
    /// </summary>
    public class UserControllerException : Exception
    {
        public UserControllerException(OperationStatusInfo error) : base(error.ToString())
        {
            this.Error = error;
        }

        public OperationStatusInfo Error { get; private set; }

        /// <summary>
        /// Parameters for the UI error message; null until one is added.
        /// </summary>
        public List<string> FormatParams { get; set; }
    }
}
