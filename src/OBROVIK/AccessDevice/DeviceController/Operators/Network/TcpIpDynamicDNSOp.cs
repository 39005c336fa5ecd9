/*
 * Binds property 10320 to the integer template with an empty object name, argument 1 and the
 * ON3OFF4 value type.
 */
namespace OBROVIK.AccessDevice.DeviceController.Operators.Network
{
    public class TcpIpDynamicDNSOp : TemplateIntOp
    {
        const int kmNetworkIndex = 1;

        public TcpIpDynamicDNSOp()
            : base(10320, "", 1, typeof(ON3OFF4))
        {
        }
    }
}
