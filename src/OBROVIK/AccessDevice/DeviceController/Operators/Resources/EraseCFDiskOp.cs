/*
 * Write-only operator that sends one fixed command string over TCP. init only records the model
 * name. SetProperty ignores its value argument, because calling it is itself the action. It
 * rejects invalid models through IsValid, builds TcpParams from the idparam Hashtable, connects,
 * writes the command and disconnects. A non-zero Connect status becomes an unexpected-response
 * error. The TcpData returned by Write is not examined, so success means only that the connection
 * opened.
 */
using System.Collections;
using OBROVIK.AccessDevice.DeviceController.Core.Adaptors;
using OBROVIK.AccessDevice.DeviceController.Core.Adaptors.Interfaces;
using OBROVIK.AccessDevice.DeviceController.Core.Adaptors.Tcp;

namespace OBROVIK.AccessDevice.DeviceController.Operators.Resources
{
    class EraseCFDiskOp : OperatorImpl
    {
        public override string[] GetAdaptorType()
        {
            return new string[] { "Tcp" };
        }

        public override int init(string modelName, int propID)
        {
            this.modelName = modelName;
            return 0;
        }

        public override RequestResult SetProperty(object idparam, object value)
        {
            if ( false == IsValid() )
            {
                return new ErrorResult(Operator_Fields.OP_NOT_SUPPORTED);
            }

            ITcpAdaptor tcp = AdaptorFactory.Instance.GetTcpAdaptor();
            
            // idparam must be a Hashtable; any other type throws InvalidCastException here.
            TcpParams parameters = new TcpParams((Hashtable)idparam);

            if ( 0 == tcp.Connect(parameters) )
            {
                tcp.Write("!R! RWER F,A;EXIT;");
                tcp.Disconnect();
            }
            else
            {
                return new ErrorResult(Operator_Fields.OP_UNEXPECTED_RESPONSE);
            }

            return new RequestResult();
        }
    }
}
