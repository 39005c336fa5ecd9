using OBROVIK.AccessDevice.DeviceController.Core.Adaptors;
using OBROVIK.AccessDevice.DeviceController.Core.Adaptors.Interfaces;
using OBROVIK.AccessDevice.DeviceController.Core.Adaptors.Snmp;

namespace OBROVIK.AccessDevice.DeviceController
{
	/// <summary>
	/// Runs one SNMP get or set and keeps the returned values as context data, one element per
	/// variable, indexed by the last sub-identifier of its OID (an octet string as its raw bytes, which
	/// read as text or as a number on demand). A get of an OID the agent does not hold as an instance
	/// walks the table below it.
	/// </summary>
	public class SnmpContext : AdaptorContext
	{
		public override ContextData sendMessage(Adaptor adaptor, Target target, AdaptorMessage message)
		{
			ISnmpAdaptor snmpAdaptor = (ISnmpAdaptor) adaptor;
			SnmpTarget snmpTarget = (SnmpTarget) target;
			SnmpMessage snmpMessage = (SnmpMessage) message;

			// Cleared first so that a result or error of the previous exchange never survives into
			// this one.
			cxData = null;
			errObj = null;

			string oid = snmpMessage.Oid;
			if (oid == null)
			{
				setError(Operator_Fields.OP_NOT_SUPPORTED);
				return cxData;
			}

			switch (snmpMessage.getType())
			{
				case AdaptorMessage.GET:
					Get(snmpAdaptor, snmpTarget, snmpMessage, oid);
					break;
				case AdaptorMessage.SET:
					SnmpValue value = snmpMessage.toSnmpValue();
					if (value == null)
					{
						setError(Operator_Fields.OP_INVALID_PARAMETER);
						break;
					}
					SnmpData answer = snmpAdaptor.SendSet(snmpTarget, oid, value);
					if (!IsError(answer))
					{
						cxData = new ContextData();
						// Stores the value sent, under the OID the agent echoed, or else under the
						// requested one.
						Add(answer.GetOid(0) ?? oid, value);
					}
					break;
				default:
					setError(Operator_Fields.OP_INVALID_PARAMETER);
					break;
			}
			return cxData;
		}

		private void Get(ISnmpAdaptor snmpAdaptor, SnmpTarget target, SnmpMessage message, string oid)
		{
			SnmpData answer = snmpAdaptor.SendGet(target, oid);
			if (answer.OpStatus == OperationStatus.Success && answer.ErrorStatus == 0 && answer.Length > 0)
			{
				cxData = new ContextData();
				Add(answer.GetOid(0), answer.ToValue(0));
				return;
			}
			// Only "no such object/instance" or error status 2 (noSuchName) go on to the table
			// walk; any other failure is recorded as it is.
			if (answer.OpStatus != OperationStatus.NoSuchObject && answer.OpStatus != OperationStatus.NoSuchInstance
				&& answer.ErrorStatus != 2)
			{
				IsError(answer);
				return;
			}

			string next = oid;
			string prefix = oid + ".";
			while (true)
			{
				answer = snmpAdaptor.SendGetNext(target, next);
				if (answer.OpStatus == OperationStatus.NoSuchObject || answer.OpStatus == OperationStatus.NoSuchInstance
					|| answer.ErrorStatus == 2 || answer.Length == 0)
				{
					break;
				}
				if (IsError(answer))
				{
					// A failure mid-walk drops the rows already gathered, so the caller gets
					// either the whole table or an error.
					cxData = null;
					return;
				}
				string found = answer.GetOid(0);
				if (message.isOutofTable(found) || !found.StartsWith(prefix))
				{
					break;
				}
				if (cxData == null)
				{
					cxData = new ContextData();
				}
				Add(found, answer.ToValue(0));
				next = found;
			}

			if (cxData == null)
			{
				// A walk that found no row reports OP_UNEXPECTED_RESPONSE.
				setError(Operator_Fields.OP_UNEXPECTED_RESPONSE);
			}
		}

		private void Add(string oid, SnmpValue value)
		{
			int index = 0;
			int dot = oid.LastIndexOf('.');
			// The index is the last sub-identifier, so "...5.1" gives 1; a tail that is not a
			// number leaves 0, which TryParse sets on failure.
			int.TryParse(dot < 0 ? oid : oid.Substring(dot + 1), out index);

			switch (value.Type)
			{
				case SnmpValue.INTEGER:
				case SnmpValue.COUNTER32:
				case SnmpValue.GAUGE32:
				case SnmpValue.TIMETICKS:
					int number = (int) value.Num;
					cxData.addInteger(ref number, index);
					break;
				case SnmpValue.OCTET_STRING:
					cxData.addBytes(value.Octet ?? new byte[0], index);
					break;
				default:
					cxData.addString(value.ToString() ?? string.Empty, index);
					break;
			}
		}

		/// <summary>
		/// Records the error of a failed exchange and tells whether there was one.
		/// </summary>
		private bool IsError(SnmpData answer)
		{
			switch (answer.OpStatus)
			{
				case OperationStatus.Success:
					return false;
				case OperationStatus.ConnectionProblem:
					setError(Operator_Fields.OP_TIMEOUT);
					return true;
				case OperationStatus.AuthenticationFailed:
					setError(Operator_Fields.OP_AUTHENTICATION_ERROR);
					return true;
				case OperationStatus.NoSuchObject:
				case OperationStatus.NoSuchInstance:
					setError(OperatorImpl.SNMP_NO_SUCH_NAME);
					return true;
			}
			// Reached for every status other than Success, so this always reports an error; error
			// status 0 at this point maps to SNMP_GEN_ERR.
			switch (answer.ErrorStatus)
			{
				case 1:
					setError(OperatorImpl.SNMP_TOO_BIG);
					break;
				case 2:
					setError(OperatorImpl.SNMP_NO_SUCH_NAME);
					break;
				case 3:
				case 7:
				case 8:
				case 9:
				case 10:
					setError(OperatorImpl.SNMP_BAD_VALUE);
					break;
				case 4:
				case 17:
					setError(OperatorImpl.SNMP_READ_ONLY);
					break;
				case -1:
					setError(Operator_Fields.OP_UNEXPECTED_RESPONSE);
					break;
				default:
					setError(OperatorImpl.SNMP_GEN_ERR);
					break;
			}
			return true;
		}

		private void setError(int errorCode)
		{
			errObj = new ErrorObject(errorCode);
		}
	}
}
