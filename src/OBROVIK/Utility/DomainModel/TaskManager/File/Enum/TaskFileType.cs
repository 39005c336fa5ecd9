/*
 * Kinds of task file: Zip is 0 and Xml is 1.
 */
namespace OBROVIK.Utility.DomainModel.TaskManager.File.Enum
{
    public enum TaskFileType
    {
        Zip,
        Xml
    }
}
