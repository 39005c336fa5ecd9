/*
 * Values start at 1, so default(OperationKind), 0, matches no member.
 */
namespace OBROVIK.Utility.DomainModel.TaskManager.Enum
{
    public enum OperationKind
    {
        Persistant = 1,
        Temporary = 2,
        Validator = 3
    }
}
