/*
 * Carries the keepSession setting, read from the parameter table, that tells the TCP context
 * whether to close the connection after an exchange.
 */
using System.Collections;

namespace OBROVIK.AccessDevice.DeviceController
{
	public class TcpMessage:AdaptorMessage
	{
		private const string TCP_KEEPSESSION = "tcp-keepSession";
		private long keepSession;
		
		public override int setParameter(Hashtable param)
		{
			if (param != null)
			{
                setKeepSession(param);
				return 0;
			}
			return MSG_INVALID_PARAMETER;
		}
		
		private void  setKeepSession(Hashtable param)
		{
            // Unboxing demands a boxed long under "tcp-keepSession". A missing key throws
            // NullReferenceException, and a boxed int throws InvalidCastException; in both cases
            // setParameter never returns.
            long val = (long)param[TCP_KEEPSESSION];
            keepSession = val;
		}

		public virtual long getKeepSession()
		{
			return keepSession;
		}
	}
}
