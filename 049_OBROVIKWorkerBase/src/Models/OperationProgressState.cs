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
        // Stages the device settings worker (052) reports: setting the values, restarting, done.
        FifthStage = Sixty,
        SixthStage = Eighty,
        ProgressCompleted = Hundred,
        Commit = Eighty,
        Completed = Hundred,
        Started = Zero,
    }
}
