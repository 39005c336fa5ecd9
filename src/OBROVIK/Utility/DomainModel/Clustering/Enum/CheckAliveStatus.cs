/*
 * Three results; Alive is 0 and so is the default value.
 */
namespace OBROVIK.Utility.DomainModel.Clustering.Enum
{
    public enum CheckAliveStatus
    {
        Alive,
        Dead,
        SchrodingerStatus
    }
}
