/*
 * Runs one TCP exchange for an adaptor message. It points the adaptor at the target, connects, and
 * then reads, writes, or writes then reads, depending on the message type. The response text is
 * stored in the context data, and any failure code is stored in the error object. It disconnects
 * afterwards unless the message asks for the session to be kept open.
 */
using OBROVIK.AccessDevice.DeviceController.Core.Adaptors;
using OBROVIK.AccessDevice.DeviceController.Core.Adaptors.Tcp;

namespace OBROVIK.AccessDevice.DeviceController
{
	public class TcpContext:AdaptorContext
	{
        /// <summary>
        /// Each successful read replaces cxData with a fresh ContextData that holds only the
        /// response string, so earlier data is dropped.
        /// </summary>
        private TcpData Value
        {
            set
            {
                string str = value.Data;
                cxData = new ContextData();
                cxData.addString(str);
            }
        }

        public override ContextData sendMessage(Adaptor adaptor, Target target, AdaptorMessage message)
		{
			// The casts assume the caller pairs this context with TCP target, adaptor and message
			// types; any other type throws InvalidCastException.
			TcpTarget tcpTarget = (TcpTarget) target;
			TcpAdaptor tcpAdaptor = (TcpAdaptor) adaptor;
			TcpMessage tcpMessage = (TcpMessage) message;

			// The target has to be set before Connect, because Connect opens the connection to
			// whatever target the adaptor holds.
			tcpAdaptor.Target = tcpTarget;
			if (tcpAdaptor.Connect(tcpMessage.getKeepSession()) != 0)
			{
				// A failed connect is reported as a timeout and returns at once, so Disconnect
				// below is skipped and cxData is returned as it stood.
				errObj = new ErrorObject(Operator_Fields.OP_TIMEOUT);
				return cxData;
			}
            
			TcpData data = null;
			switch (tcpMessage.getType())
			{
				case AdaptorMessage.GET: 
					data = tcpAdaptor.Read();
					if (data == null)
					{
						setError(Operator_Fields.OP_TIMEOUT);						
					}
					else if (data.ErrorStatus != 0)
						setError(data.ErrorStatus);
					else 
						Value = data;
					break;
				case AdaptorMessage.SET: 
					// A SET only records an error when data comes back with a non-zero status; a
					// null result from Write counts as success, unlike GET and write-read.
					data = tcpAdaptor.Write((string) message.Value);
					if (data != null && data.ErrorStatus != 0)
						setError(data.ErrorStatus);
					break;
				// Type 3 sends the message value and then waits for a reply, combining the SET and
				// GET paths.
				case 3: 
					data = tcpAdaptor.WriteRead((string) message.Value);
					if (data == null)	
						setError(Operator_Fields.OP_TIMEOUT);						
					else if (data.ErrorStatus != 0)
						setError(data.ErrorStatus);
					else 
						Value = data;
					break;
				default: 
					setError(Operator_Fields.OP_INVALID_PARAMETER);
					break;
			}
			// Any non-zero keepSession leaves the connection open for the next message; zero
			// closes it after this exchange, whether or not it failed.
			if (tcpMessage.getKeepSession() == 0)
				tcpAdaptor.Disconnect();

			return cxData;
		}
		
		private void  setError(int errorCode)
		{
			errObj = new ErrorObject(errorCode);
		}
	}
}
