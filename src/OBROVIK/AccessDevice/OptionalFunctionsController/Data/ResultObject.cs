/*
 * Holds the outcome of an option kit operation as a Result and a Reason, starting as NoResult with
 * no reason. Each public setter passes a fixed pair to the private Set, so the two always change
 * together. SetDeviceStatusError also stores the device status text, and ToString renders the pair
 * as text.
 */
namespace OBROVIK.AccessDevice.OptionalFunctionsController.Data
{
    /// <summary>
    /// Result of an option kit operation. Each setter changes Result and Reason together.
    /// </summary>
    public sealed class ResultObject
    {
        public Result Result { get; set; } = Result.NoResult;

        public Reason Reason { get; set; } = Reason.None;

        /// <summary>
        /// Written only by SetDeviceStatusError; the other setters, SetNone included, leave an
        /// earlier value in place.
        /// </summary>
        public string DeviceStatus { get; set; }

        public void SetNone()
        {
            Set(Result.NoResult, Reason.None);
        }

        public void SetSuccess()
        {
            Set(Result.Success, Reason.None);
        }

        public void SetCancelState()
        {
            // Cancellation is the one case with a reason other than None that is not a failure.
            Set(Result.Cancelled, Reason.Cancel);
        }

        public void SetDeviceStatusError(string deviceStatus)
        {
            Set(Result.Failed, Reason.DeviceStatusError);
            DeviceStatus = deviceStatus;
        }

        public void SetAuthenticationError()
        {
            Set(Result.Failed, Reason.AuthenticationError);
        }

        public void SetTimeoutError()
        {
            Set(Result.Failed, Reason.Timeout);
        }

        public void SetFailEnhancedWSDoverSSL()
        {
            Set(Result.Failed, Reason.FailedToSendDataWithEnhancedWSDoverSSL);
        }

        public void SetAlreadyActivated()
        {
            Set(Result.Failed, Reason.AlreadyActivated);
        }

        public void SetTrialModeNotSupportedError()
        {
            Set(Result.Failed, Reason.TrialModeNotSupportedError);
        }

        public void SetInvalidLicenseKeyError()
        {
            Set(Result.Failed, Reason.InvalidLicenseKey);
        }

        public void SetNoMoreTrialIsRemained()
        {
            Set(Result.Failed, Reason.NoMoreTrialIsRemained);
        }

        public void SetNotSupportedError()
        {
            Set(Result.Failed, Reason.NotSupportedError);
        }

        public void SetUnknown()
        {
            Set(Result.Failed, Reason.Unknown);
        }

        private void Set(Result result, Reason reason)
        {
            Result = result;
            Reason = reason;
        }

        public override string ToString()
        {
            // For example, a fresh object gives Result="NoResult", Reason="None".
            return $@"Result=""{Result}"", Reason=""{Reason}""";
        }
    }
}
