/*
 * Its single value, 100000, is cast into the shared operation type during activation.
 */
namespace CALBETIA.Service.Main.Models.Enums
{
    public enum DrsOperationType
    {
        DownloadFirmwarePackage = 100000
    }
}
