namespace OBROVIK.Worker.Base.Models
{
    public enum OperationExecutionStatus
    {
        Succeed = 2,
        Failed = 3,
        Succeed_Skipped_Not_Applicable = 7,
        CredentialsMissing,
        Error = Failed,
        Succeeded = Succeed,
        Successful = Succeed,
    }
}
