namespace OBROVIK.AccessDevice.DeviceController
{
    using System;

    /// <summary>
    /// A Device controller exception.
    /// </summary>
    public class DeviceControllerException : Exception
    {
        /// <summary>
        /// All four fields start as empty strings, so the properties return empty rather than null
        /// until set.
        /// </summary>
        private string ipAddress = string.Empty;
        private string operatorName = string.Empty;
        private string cause = string.Empty;
        /// <summary>
        /// Backs the Message property declared with new, which hides Exception.Message instead of
        /// overriding it. The constructor message is copied here. Read through this type,
        /// Message returns that text until set. Code holding an Exception reference, such as
        /// GetErrorString, sees the constructor text.
        /// </summary>
        private string message = string.Empty;

        /// <summary>
        /// Initializes a new instance of the <see cref="DeviceControllerException"/> class.
        /// </summary>
        public DeviceControllerException()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="DeviceControllerException"/> class
        /// with a specified error message.
        /// </summary>
        /// <param name="message">The message that describes the error.</param>
        public DeviceControllerException(string message)
            : base(message)
        {
            this.message = message ?? string.Empty;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="DeviceControllerException"/> class
        /// with a specified error message and a reference to the inner
        /// exception that is the cause of this exception.
        /// </summary>
        /// <param name="message">The message that describes the error.</param>
        /// <param name="cause">The <see cref="Exception"/> that is the cause of the current <see cref="Exception"/></param>
        public DeviceControllerException(string message, Exception cause)
            : base(message, cause)
        {
            this.message = message ?? string.Empty;
        }

        /// <summary>
        /// Gets or sets Device IpAddress.
        /// </summary>
        public string IpAddress
        {
            get
            {
                return this.ipAddress;
            }

            set
            {
                this.ipAddress = value;
            }
        }

        /// <summary>
        /// Gets or sets Device OperatorName.
        /// </summary>
        public string OperatorName
        {
            get
            {
                return this.operatorName;
            }

            set
            {
                this.operatorName = value;
            }
        }

        /// <summary>
        /// Gets or sets Device Cause message.
        /// </summary>
        public string Cause
        {
            get
            {
                return this.cause;
            }

            set
            {
                this.cause = value;
            }
        }

        /// <summary>
        /// Override Exception Message.
        /// </summary>
        public new string Message
        {
            get
            {
                return this.message;
            }

            set
            {
                this.message = value;
            }
        }
    }
}
