namespace OBROVIK.AccessDevice.DeviceController.Convertors
{
    /// <summary>
    /// Contains result of Device Controller internal calls or operations 
    /// </summary>
    public sealed class ControllerResult
    {
        #region Constants

        /// <summary>
        /// Is used when the response SOAP for an operation is unexpected.
        /// </summary>
        public const string UnexpectedResponse = "UNEXPECTED_RESPONSE";

        #endregion
    }
}
