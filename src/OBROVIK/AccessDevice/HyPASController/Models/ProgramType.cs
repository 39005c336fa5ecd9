/*
 * Program kinds; Unknown is returned for an unmapped SOAP program type.
 */
namespace OBROVIK.AccessDevice.HyPASController.Models
{
    public enum ProgramType
    {
        Unknown,
        UserInitiated,
        Resident
    }
}
