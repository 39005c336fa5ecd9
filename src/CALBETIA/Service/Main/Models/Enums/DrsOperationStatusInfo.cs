/*
 * Status codes for firmware download failure and remote service agreement cases, fixed at 10001 to
 * 10003.
 */
namespace CALBETIA.Service.Main.Models.Enums
{
    public enum DrsOperationStatusInfo
    {
        FailedDownloadFirmwarePackage = 10001,
        FailedUpgradeFirmwareTheDeviceIsUnderRemoteServiceAgreements = 10002,
        TheDeviceIsUnderRemoteServiceAgreements = 10003
    }
}
