/*
 * Result codes for checking a firmware file; zero means Ok and each nonzero value names a kind of
 * failure.
 */
namespace OBROVIK.AccessDevice.FirmwareUpgradeController.FirmwareController
{
    public enum FirmwareStatus
    {
        Ok = 0,
        FileDoesNotExist = 1,
        InputStreamError = 2,
        InvalidFile=3
    }
}
