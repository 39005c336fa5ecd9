
/*
 * Declares FtpMessage, an AdaptorMessage subtype that adds no members.
 */
namespace OBROVIK.AccessDevice.DeviceController
{
	
	public class FtpMessage : AdaptorMessage
	{
	}
}
