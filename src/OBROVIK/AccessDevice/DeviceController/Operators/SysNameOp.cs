/*
 * Reads and writes the device's "sysName" value over Snmp as property 5050. GetProperty and
 * SetProperty both reset cxDataArray and hand a GET or SET to sendMessage. sendMessage stores the
 * context's response in the slot and returns an ErrorResult only on failure. Both methods then
 * build the reply in toRequestResult from that stored response: the name is cut at the first NUL,
 * and the reply's Index comes from the response's SubList.
 */
using System.Collections;
using OBROVIK.AccessDevice.DeviceController.Core.Adaptors;

namespace OBROVIK.AccessDevice.DeviceController.Operators
{
	public class SysNameOp : OperatorImpl
	{
		private const int INDEX_SYSNAME = 0;

		private string[] keyArray;

		private ContextData[] cxDataArray;

		/// <summary>
		/// Never assigned in this class, so every SET carries index 0.
		/// </summary>
		private int hrDeviceIndex;

		public SysNameOp()
		{
			base.propID = 5050;
			keyArray = new string[1]
			{
				"sysName"
			};
		}

		public override string[] GetAdaptorType()
		{
			return new string[1]
			{
				"Snmp"
			};
		}

		public override RequestResult GetProperty(object idparam)
		{
			if (!IsValid())
			{
				return null;
			}
			cxDataArray = new ContextData[keyArray.Length];
			RequestResult requestResult = null;
			requestResult = sendMessage(INDEX_SYSNAME, (Hashtable)idparam, target, null);
			if (requestResult != null)
			{
				return requestResult;
			}
			return toRequestResult();
		}

		private RequestResult toRequestResult()
		{
			RequestResult result;
			// Reads the slot filled by the last sendMessage, so it must run only after that call
			// has succeeded.
			ArrayList subList = cxDataArray[INDEX_SYSNAME].SubList;
			string sysName = getsysName();
			if (sysName != null)
			{
				result = new RequestResult(sysName);
				result.Index = subList;
			}
			else
			{
				result = new ErrorResult(Operator_Fields.OP_UNEXPECTED_RESPONSE);
			}
			return result;
		}

		/// <summary>
		/// Returns sysName. It reads only the first value, and
		/// "Office\0\0" becomes "Office".
		/// </summary>
		private string getsysName()
		{
			string text = cxDataArray[INDEX_SYSNAME].getStringAt(0);
			int nulIndex = text.IndexOf('\0');
			if (nulIndex != -1)
			{
				text = text.Substring(0, nulIndex);
			}
			return text;
		}

		public override RequestResult SetProperty(object idparam, object value)
		{
			if (!IsValid())
			{
				return null;
			}
			cxDataArray = new ContextData[keyArray.Length];
			RequestResult requestResult;
			// Before the device is contacted, a write is refused with OP_READ_ONLY when isWritable
			// is false, and a value that is not a string is refused with OP_INVALID_PARAMETER.
			if (!isWritable)
			{
				requestResult = new ErrorResult(Operator_Fields.OP_READ_ONLY);
				return requestResult;
			}
			if (!(value is string))
			{
				requestResult = new ErrorResult(Operator_Fields.OP_INVALID_PARAMETER);
				return requestResult;
			}
			requestResult = sendMessage(INDEX_SYSNAME, (Hashtable)idparam, target, value);
			if (requestResult != null)
			{
				return requestResult;
			}
			// After a successful SET the reply is built from the SET response's data, not from a
			// fresh GET.
			return toRequestResult();
		}

		private ErrorResult sendMessage(int index, Hashtable idparam, Target dt, object value)
		{
			AdaptorMessage adaptorMessage = AdaptorMessage.create(adaptor);
			adaptorMessage.Key = keyArray[index];
			// A null value selects GET. SetProperty only gets here with a string, so any non-null
			// value means a SET that carries index hrDeviceIndex and has the value attached.
			if (value == null)
			{
				adaptorMessage.setType(AdaptorMessage.GET);
				adaptorMessage.setParameter(idparam);
			}
			else
			{
				adaptorMessage.setType(AdaptorMessage.SET);
				adaptorMessage.addIndex(hrDeviceIndex);
				adaptorMessage.setParameter(idparam);
				adaptorMessage.Value = value;
			}
			cxDataArray[index] = context.sendMessage(adaptor, dt, adaptorMessage);
			ErrorObject error = context.getError();
			if (error.Error)
			{
				return new ErrorResult(error);
			}
			return null;
		}
	}
}
