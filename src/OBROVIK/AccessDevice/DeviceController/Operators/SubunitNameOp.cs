/*
 * Reads the sub-unit model names from a device with one Snmp GET on "kcprtSubUnitModel" and
 * returns them as a list of strings. GetProperty builds and sends the message itself and keeps the
 * response in cxData; the SubunitName property then walks that response.
 */
using System.Collections;
using OBROVIK.AccessDevice.DeviceController.Core.Adaptors;

namespace OBROVIK.AccessDevice.DeviceController.Operators
{
	public class SubunitNameOp : OperatorImpl
	{
		private const string PARAM_INDEX = "index";

		private string key;

		private ContextData cxData;

		private bool containsIndex;

		/// <summary>
		/// Used as the message index only when idparam has an "index" key.
		/// </summary>
		private int hrDeviceIndex = 1;

		private object SubunitName
		{
			get
			{
				int count = 0;
				ArrayList arrayList = ArrayList.Synchronized(new ArrayList(count));
				count = cxData.Count;
				// Adds one entry per row in cxData. For logicType 1 each name loses every "(B)",
				// so "A(B)" becomes "A".
				for (int i = 0; i < count; i++)
				{
					string name = cxData.getStringAt(i);
					if (logicType == 1)
					{
						name = name.Replace("(B)", "");
					}
					arrayList.Add(name);
				}
				return arrayList;
			}
		}

		public SubunitNameOp()
		{
			base.propID = 6001;
			key = "kcprtSubUnitModel";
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
			containsIndex = false;
			if (idparam != null && ((Hashtable)idparam).ContainsKey("index"))
			{
				containsIndex = true;
			}
			AdaptorMessage adaptorMessage = AdaptorMessage.create(adaptor);
			adaptorMessage.Key = key;
			adaptorMessage.setType(AdaptorMessage.GET);
			if (containsIndex)
			{
				adaptorMessage.addIndex(hrDeviceIndex);
			}
			adaptorMessage.setParameter((Hashtable)idparam);
			cxData = context.sendMessage(adaptor, target, adaptorMessage);
			ErrorObject error = context.getError();
			if (error.Error)
			{
				// An unexpected-response error is reported as an empty list, so callers see no
				// sub-units instead of a failure; any other error is returned as an ErrorResult.
				if (error.Code == Operator_Fields.OP_UNEXPECTED_RESPONSE)
				{
					return new RequestResult(new ArrayList());
				}
				return new ErrorResult(error);
			}
			return new RequestResult(SubunitName);
		}
	}
}
