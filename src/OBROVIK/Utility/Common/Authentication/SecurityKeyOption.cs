/*
 * Six numbered security key options, Option0 to Option5, internal to this assembly.
 */
namespace OBROVIK.Utility.Common.Authentication
{
	internal enum SecurityKeyOption
	{
		Option0,
		Option1,
		Option2,
		Option3,
		Option4,
		Option5
	}
}
