namespace OBROVIK.Worker.Base.Models
{
    public enum OperationProgressState
    {
        Zero = 0,
        Twenty = 20,
        Fourty = 40,
        Sixty = 60,
        Eighty = 80,
        Hundred = 100,
        // Stages the discovery worker reports: the operation read, the discovery started, the target done.
        OperationParsed = Twenty,
        OperationExecutionStarted = Fourty,
        OperationTargetOperationCompleted = Eighty,
        // Stages the device settings worker reports: setting the values, restarting, done.
        FifthStage = Sixty,
        SixthStage = Eighty,
        ProgressCompleted = Hundred,
        Commit = Eighty,
        Completed = Hundred,
        // Steps the gateway registration worker reports.
        Porgress020 = Twenty,
        Porgress040 = Fourty,
        Porgress060 = Sixty,
        Porgress080 = Eighty,
        Processing100 = Hundred,
        Started = Zero,
    }
}
