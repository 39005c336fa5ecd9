/*
 * Kinds of target an operation can address, each with a fixed numeric value.
 */
namespace OBROVIK.Worker.Base.Models
{
    public enum OperationTargetType
    {
        DeviceId = 0,
        IpAdress = 1,
        View = 2,
        List = 3,
        ModelName = 4
    }
}
