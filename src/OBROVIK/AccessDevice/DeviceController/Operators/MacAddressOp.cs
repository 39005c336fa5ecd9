using OBROVIK.Utility.Common.Common;

namespace OBROVIK.AccessDevice.DeviceController.Operators
{
    /// <summary>
    /// The device's primary MAC address (DeviceValue 5016) that discovery stores and builds the id of a
    /// device without a serial number from: ifPhysAddress of the first interface that has one, as its
    /// octets in 12 upper-case hex digits with no separator (the form the device id cuts to 12 characters).
    /// </summary>
    public class MacAddressOp : TemplateStringOp
    {
        public MacAddressOp() : base(DeviceProperty.MFP_PRIMARY_MAC_ADDRESS, "ifPhysAddress", 0)
        {
        }

        protected override RequestResult toRequestResult(bool isSetOperation)
        {
            for (int i = 0; i < cv.Count; i++)
            {
                byte[] octets = cv.getBytesAt(i).ToByteArray();
                if (octets != null && octets.Length > 0)
                {
                    return new RequestResult(System.Convert.ToHexString(octets));
                }
            }
            return new ErrorResult(Operator_Fields.OP_UNEXPECTED_RESPONSE);
        }
    }
}
