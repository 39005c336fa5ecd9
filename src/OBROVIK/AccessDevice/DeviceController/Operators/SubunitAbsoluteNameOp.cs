/*
 * Reads the sub-unit absolute model strings from a device through the Snmp adaptor and returns
 * them as a list, indexed by the sub-list the response carries. GetProperty resets the cxDataArray
 * slots, records whether the caller's parameters hold an "index" key, and calls sendMessage.
 * sendMessage stores the response in cxDataArray, where the SubunitAbsoluteName property and
 * toRequestResult read it afterwards. Some errors are turned into an empty list instead of being
 * passed back.
 */
using System.Collections;
using OBROVIK.AccessDevice.DeviceController.Core.Adaptors;

namespace OBROVIK.AccessDevice.DeviceController.Operators
{
	public class SubunitAbsoluteNameOp : OperatorImpl
	{
		private const string PARAM_INDEX = "index";

		private const int INDEX_SUBUNITABSOLUTEMODEL = 0;

		private string[] keyArray;

		private ContextData[] cxDataArray;

		private bool containsIndex;

		/// <summary>
		/// Appended as the only message index when the caller's Hashtable contains PARAM_INDEX;
		/// otherwise the request carries no index.
		/// </summary>
		private int hrDeviceIndex = 1;

		public SubunitAbsoluteNameOp()
		{
			base.propID = 6000;
			keyArray = new string[1]
			{
				"kcprtSubUnitAbsoluteModel"
			};
		}

		public override string[] GetAdaptorType()
		{
			return new string[1]
			{
				"Snmp"
			};
		}

		private ArrayList SubunitAbsoluteName
		{
			get
			{
				// The response's StringList is copied into a new ArrayList, so the "(B)" stripping
				// below edits the copy. For logicType 1 an entry "Model(B)" becomes "Model";
				// entries that are not strings stay as they are.
				ArrayList arrayList = new ArrayList(cxDataArray[INDEX_SUBUNITABSOLUTEMODEL].StringList);
				if (logicType == 1)
				{
					for (int i = 0; i < arrayList.Count; i++)
					{
						if (arrayList[i] is string text)
						{
							arrayList[i] = text.Replace("(B)", "");
						}
					}
				}
				return arrayList;
			}
		}

		public override RequestResult GetProperty(object idparam)
		{
			if (!IsValid())
			{
				return null;
			}
			cxDataArray = new ContextData[keyArray.Length];
			RequestResult result = null;
			containsIndex = false;
			// idparam must be a Hashtable or null; any other type fails the cast here and again
			// when the message is sent.
			if (idparam != null && ((Hashtable)idparam).ContainsKey(PARAM_INDEX))
			{
				containsIndex = true;
			}
			result = sendMessage(INDEX_SUBUNITABSOLUTEMODEL, (Hashtable)idparam, target);
			if (result != null)
			{
				// A null or "UNEXPECTED_RESPONSE" error string yields an empty list instead of an
				// error, and any other error string is passed back. A returned result that does
				// not report isError becomes an empty synchronized list.
				if (result.isError())
				{
					if (result.ErrorString == null || result.ErrorString.Equals("UNEXPECTED_RESPONSE"))
					{
						return new RequestResult(new ArrayList());
					}
					return result;
				}
				return new RequestResult(ArrayList.Synchronized(new ArrayList(0)));
			}
			return toRequestResult();
		}

		private RequestResult toRequestResult()
		{
			RequestResult result;
			ArrayList subList = cxDataArray[INDEX_SUBUNITABSOLUTEMODEL].SubList;
			ArrayList subunitAbsoluteName = SubunitAbsoluteName;
			if (subunitAbsoluteName != null)
			{
				result = new RequestResult(subunitAbsoluteName);
				result.Index = subList;
			}
			else
			{
				result = new ErrorResult(Operator_Fields.OP_UNEXPECTED_RESPONSE);
			}
			return result;
		}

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
