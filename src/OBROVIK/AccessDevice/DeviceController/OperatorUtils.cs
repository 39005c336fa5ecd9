using System;
using System.Text;

namespace OBROVIK.AccessDevice.DeviceController
{
	/// <summary> Utility Class for Operator
	/// </summary>
	
	internal class OperatorUtils
	{
        /// <summary> Method to make first one character uppercase and make other characters lowercase.
        /// </summary>	
		public static String MakeFirsUpperNexLower(String source)
		{
			StringBuilder sb = new StringBuilder(source.ToLower());
			if (sb.Length > 0)
			{
				sb[0] = Char.ToUpper(sb[0]);
			}
			return sb.ToString();
		}
	}
}
