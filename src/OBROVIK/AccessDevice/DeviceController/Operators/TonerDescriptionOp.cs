/*
 * Read-only string-array property 5552 built on TemplateStringArrayOp with key
 * "prtTonerDesrciption" and AllowSet turned off.
 */
namespace OBROVIK.AccessDevice.DeviceController.Operators
{
	public class TonerDescriptionOp : TemplateStringArrayOp
	{
		public TonerDescriptionOp()
			: base(5552, "prtTonerDesrciption", 1)
		{
			AllowSet = false;
		}
	}
}
