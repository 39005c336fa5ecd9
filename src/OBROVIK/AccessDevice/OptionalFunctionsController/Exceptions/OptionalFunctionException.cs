namespace OBROVIK.AccessDevice.OptionalFunctionsController.Exceptions
{
    /// <summary>
    /// The message is a key such as "exc_timeout" or "OPTIONAL_FUNCTION_REASON_AUTH_ERROR" (see ResultString).
    /// </summary>
    public class OptionalFunctionException : System.Exception
    {
        public OptionalFunctionException()
        {
        }

        public OptionalFunctionException(string message) : base(message)
        {
        }
    }
}
