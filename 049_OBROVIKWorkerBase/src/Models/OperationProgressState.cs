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
        Commit = Eighty,
        Completed = Hundred,
    }
}
