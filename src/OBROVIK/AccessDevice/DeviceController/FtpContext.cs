/*
 * Provides an FTP AdaptorContext whose sendMessage returns null without using the adaptor, target
 * or message.
 */
using OBROVIK.AccessDevice.DeviceController.Core.Adaptors;

namespace OBROVIK.AccessDevice.DeviceController
{
    
    public class FtpContext:AdaptorContext
    {
        virtual public ContextData sendMessage(Adaptor adaptor, Target target, AdaptorMessage message)
        {
            return null;
        }
    }
}
