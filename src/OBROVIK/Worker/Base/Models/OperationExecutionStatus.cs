namespace OBROVIK.Worker.Base.Models
{
    public enum OperationExecutionStatus
    {
        Succeed = 2,
        Failed = 3,
        Succeed_Skipped_Not_Applicable = 7,
        CredentialsMissing,
        Error = Failed,
        // Names the device settings worker uses.
        SUCCESS = Succeed,
        Done = Succeed,
        FAILED = Failed,
        Succeeded = Succeed,
        Successful = Succeed,
        // Names the registration workers use.
        Completed = Succeed,
        Failure = Failed,
        Success = Succeed,
    }
}
