namespace OBROVIK.AccessDevice.DeviceController.UsbResultParsers
{
    /// <summary>
    /// Interface of parsers.
    /// </summary>
    internal interface IUsbResultParser
    {
        /// <summary>
        /// Parse the USB-LDA result of a propery and return.
        /// </summary>
        /// <param name="usbResult">USB-LDA result.</param>
        /// <returns>The return value.</returns>
        RequestResult Parse(string usbResult);
        /// <summary>
        /// Returned instead of Parse when the agent reply starts with "ERROR: ".
        /// </summary>
        RequestResult GenerateNotSupportedResult();
    }

    /// <summary>
    /// Parsers are created by class name with Activator. Each one therefore needs a parameterless
    /// constructor.
    /// </summary>
    internal abstract class BaseUsbResultParser : IUsbResultParser
    {
        #region Abstract IUsbResultParser composit methods

        public abstract RequestResult Parse(string usbResult);

        /// <summary>
        /// The default is an OP_NOT_SUPPORTED error. Overrides may return a normal result instead.
        /// </summary>
        public virtual RequestResult GenerateNotSupportedResult ()
        {
            return new ErrorResult (Operator_Fields.OP_NOT_SUPPORTED);
        }
        #endregion
    }
}
