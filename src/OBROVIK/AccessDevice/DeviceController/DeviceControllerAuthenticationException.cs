namespace OBROVIK.AccessDevice.DeviceController
{
    using OBROVIK.Utility.DomainModel.TaskManager.Enum;

    /// <summary>
    /// Authentication Exceptions thrown by device controllers
    /// </summary>
    public class DeviceControllerAuthenticationException : DeviceControllerException
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="DeviceControllerAuthenticationException" /> class.
        /// </summary>
        /// <param name="message">The message that describes the error.</param>
        /// <param name="statusInfo">The status informations</param>
        public DeviceControllerAuthenticationException(string message, OperationStatusInfo statusInfo = OperationStatusInfo.Unknown)
            : base(message)
        {
            // Every constructor defaults statusInfo to OperationStatusInfo.Unknown when the caller
            // omits it.
            StatusInfo = statusInfo;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="DeviceControllerAuthenticationException" /> class.
        /// </summary>
        /// <param name="statusInfo">The status informations</param>
        public DeviceControllerAuthenticationException(OperationStatusInfo statusInfo = OperationStatusInfo.Unknown)
        {
            // No message is passed, so the base default message applies.
            StatusInfo = statusInfo;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="DeviceControllerAuthenticationException" /> class.
        /// </summary>
        /// <param name="message">The message that describes the error.</param>
        /// <param name="cause">The <see cref="Exception" /> that is the cause of the current <see cref="Exception" />.</param>
        /// <param name="statusInfo">The status informations</param>
        public DeviceControllerAuthenticationException(string message, System.Exception cause, OperationStatusInfo statusInfo = OperationStatusInfo.Unknown)
            : base(message, cause)
        {
            // cause becomes InnerException, which DeviceController.ExceptionInfo writes out one
            // level deep.
            StatusInfo = statusInfo;
        }
        
        /// <summary>
        /// Gets or sets the status information.
        /// </summary>
        /// <value>
        /// The status information.
        /// </value>
        public OperationStatusInfo StatusInfo
        {
            get;
            set;
        }
    }
}
