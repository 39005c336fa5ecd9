/*
 * Grid column choices; None = 0 is the default value.
 */
namespace OBROVIK.Utility.DomainModel.BackupRestore.Enums
{
    public enum BackupGridColumn
    {
        None = 0,
        Name = 1,
        DateCreated = 2,
        FileSize = 3,
    }
}
