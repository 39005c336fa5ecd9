/*
 * Sends a single SNMP GET for the colorant key and returns the reply's string list, with its
 * sub-identifier list as the result index. GetProperty resets cxDataArray and containsIndex on
 * each call. sendMessage then stores the reply in the array slot named by its index argument, and
 * toRequestResult reads that same slot. The calls must run in this order, because toRequestResult
 * reads only the state that the send leaves behind.
 */
using System.Collections;
using OBROVIK.AccessDevice.DeviceController.Core.Adaptors;

namespace OBROVIK.AccessDevice.DeviceController.Operators
{
	/// <summary>
	/// Reads the colorant name of each marker as strings, indexed by the SNMP sub-identifiers.
	/// </summary>
	public class TonerTypeOp : OperatorImpl
	{
		private const string PARAM_INDEX = "index";

		private const int INDEX_TONERTYPE = 0;

		private string[] keyArray;

		private ContextData[] cxDataArray;

		private bool containsIndex;

		/// <summary>
		/// Never reassigned here, so when "index" is present the request always carries index 1.
		/// </summary>
		private int hrDeviceIndex = 1;

		public TonerTypeOp()
		{
			base.propID = 5551;
			keyArray = new string[1]
			{
				"prtMarkerColorantValue"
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
			containsIndex = false;
			// Only whether the key exists matters, and its value is never read.
			if (idparam != null && ((Hashtable)idparam).ContainsKey(PARAM_INDEX))
			{
				containsIndex = true;
			}
			requestResult = sendMessage(INDEX_TONERTYPE, (Hashtable)idparam, target);
			if (requestResult != null)
			{
				return requestResult;
			}
			return toRequestResult();
		}

		private RequestResult toRequestResult()
		{
			RequestResult result;
			ArrayList subList = cxDataArray[INDEX_TONERTYPE].SubList;
			ArrayList stringList = cxDataArray[INDEX_TONERTYPE].StringList;
			// A missing string list gives an unexpected-response error, not an empty list.
			if (stringList != null)
			{
				result = new RequestResult(stringList);
				// The index comes from the same reply as the strings, so position i in each list
				// describes the same row.
				result.Index = subList;
			}
			else
			{
				result = new ErrorResult(Operator_Fields.OP_UNEXPECTED_RESPONSE);
			}
			return result;
		}

		/// <summary>
		/// Any SNMP error is returned at once, and toRequestResult is then never reached.
		/// </summary>
		private ErrorResult sendMessage(int index, Hashtable idparam, Target dt)
		{
			AdaptorMessage adaptorMessage = AdaptorMessage.create(adaptor);
			adaptorMessage.Key = keyArray[index];
			adaptorMessage.setType(AdaptorMessage.GET);
			if (containsIndex)
			{
				adaptorMessage.addIndex(hrDeviceIndex);
			}
			adaptorMessage.setParameter(idparam);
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
