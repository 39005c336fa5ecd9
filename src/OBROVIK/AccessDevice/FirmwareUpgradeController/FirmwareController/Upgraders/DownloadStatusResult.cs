/*
 * Pairs a result code with a status value from the SOAP firmware-upgrade types; as a struct it is
 * copied by value, and a default instance has zeroed fields.
 */
using OBROVIK.AccessDevice.DeviceController.Core.Services.Soap.FeatureExtention;
namespace OBROVIK.AccessDevice.FirmwareUpgradeController.FirmwareController.Upgraders
{
    public struct  DownloadStatusResult
    {
        public OBROVIK.AccessDevice.DeviceController.Core.Services.Soap.FeatureExtention.FirmwareUpgrade.RESULT_CODE_TYPE Result;
        public OBROVIK.AccessDevice.DeviceController.Core.Services.Soap.FeatureExtention.FirmwareUpgrade.STATUS_TYPE Status;
    }
}
