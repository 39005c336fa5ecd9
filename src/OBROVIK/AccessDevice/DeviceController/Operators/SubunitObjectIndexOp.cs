/*
 * Sends one SNMP GET for the subunit object index key and turns the reply into a synchronized list
 * of integers, in reply order. GetProperty stores the reply in cxData and only then reads
 * SubunitObjectIndex, which walks cxData by position, so the getter needs a send to have filled
 * that field first.
 */
using System.Collections;
using OBROVIK.AccessDevice.DeviceController.Core.Adaptors;

namespace OBROVIK.AccessDevice.DeviceController.Operators
{
	/// <summary>
	/// Reads the object index of each subunit as a list of integers. Unlike the name operators,
	/// every SNMP error is passed through.
	/// </summary>
	public class SubunitObjectIndexOp : OperatorImpl
	{
		private const string PARAM_INDEX = "index";

		private string key;

		private ContextData cxData;

		private bool containsIndex;

		/// <summary>
		/// Never reassigned here, so an indexed request always adds index 1.
		/// </summary>
		private int hrDeviceIndex = 1;

		private object SubunitObjectIndex
		{
			get
			{
				int count = 0;
				ArrayList arrayList = ArrayList.Synchronized(new ArrayList(count));
				count = cxData.Count;
				for (int i = 0; i < count; i++)
				{
					int integerAt = cxData.getIntegerAt(i);
					arrayList.Add(integerAt);
				}
				return arrayList;
			}
		}

		public SubunitObjectIndexOp()
		{
			base.propID = 6003;
			key = "kcprtSubUnitObjectIndex";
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
			// Only the presence of the "index" key counts, and its value is never read. An idparam
			// that is not a Hashtable makes the cast throw.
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
				return new ErrorResult(error);
			}
			return new RequestResult(SubunitObjectIndex);
		}
	}
}
