/*
 * Pairs an integer Id with a SOAP firmware-upgrade result code; a default instance has Id zero and
 * a zeroed result.
 */
using OBROVIK.AccessDevice.DeviceController.Core.Services.Soap.FeatureExtention;

namespace OBROVIK.AccessDevice.FirmwareUpgradeController.FirmwareController.Upgraders
{
    public struct  FirmwareUpdateResult
    {
        public int Id;
        public OBROVIK.AccessDevice.DeviceController.Core.Services.Soap.FeatureExtention.FirmwareUpgrade.RESULT_CODE_TYPE Result;
    }
}
