/*
 * Exposes the "sysLocation" value as property 5002 through TemplateStringOp, overriding only how
 * the fetched or set string becomes a result.
 */
using System.Collections;

namespace OBROVIK.AccessDevice.DeviceController.Operators
{
	public class SysLocationOp : TemplateStringOp
	{
		public SysLocationOp()
			: base(5002, "sysLocation", 0)
		{
		}

		protected override RequestResult toRequestResult(bool isSetOperation)
		{
			RequestResult result;
			ArrayList subList = cv.SubList;
			string text = getStringValue(isSetOperation);
			if (text != null)
			{
				// Everything from the first NUL on is dropped, so "Lab\0\0" becomes "Lab".
				int nulIndex = text.IndexOf('\0');
				if (nulIndex != -1)
				{
					text = text.Substring(0, nulIndex);
				}
				result = new RequestResult(text);
				result.Index = subList;
			}
			else
			{
				result = new ErrorResult(Operator_Fields.OP_UNEXPECTED_RESPONSE);
			}
			return result;
		}
	}
}
