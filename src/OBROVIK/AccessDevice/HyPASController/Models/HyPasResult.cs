/*
 * A mutable holder for an operation's outcome. Result and Reason start as NO_RESULT and NONE,
 * DeviceStatus starts null, and ToString prints only Result and Reason, for example
 * Result="NO_RESULT", Reason="NONE".
 */
namespace OBROVIK.AccessDevice.HyPASController.Models
{
    public sealed class HyPasResult
    {
        private Result _result = Result.NO_RESULT;

        private Reason _reason = Reason.NONE;

        private string _deviceStatus;

        public Result Result
        {
            get { return this._result; }
            set { this._result = value; }
        }

        public Reason Reason
        {
            get { return this._reason; }
            set { this._reason = value; }
        }

        public string DeviceStatus
        {
            get { return this._deviceStatus; }
            set { this._deviceStatus = value; }
        }

        public override string ToString()
        {
            return $@"Result=""{Result}"", Reason=""{Reason}""";
        }
    }
}
