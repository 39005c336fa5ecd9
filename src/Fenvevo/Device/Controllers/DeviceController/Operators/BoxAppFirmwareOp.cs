/*
 * A firmware-detail operator that passes 9 to the FirmwareInfoDetailOp constructor and fixes
 * propID at 5352.
 */
using BRAVALIA.PasswordEncrypt;

namespace Fenvevo.Device.Controllers.DeviceController.Operators
{
    public class BoxAppFirmwareOp : OBROVIK.AccessDevice.DeviceController.Operators.FirmwareInfoDetailOp
    {
        public BoxAppFirmwareOp()
            : base(9)
        {
            //Fixed value
            propID = 5352;
        }
    }
}
