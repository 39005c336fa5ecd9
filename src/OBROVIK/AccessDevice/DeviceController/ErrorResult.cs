using System;

namespace OBROVIK.AccessDevice.DeviceController
{
    
    /// <summary> This class represents result of read and write method
    /// if NO_ERROR, value is returned, otherwise errorcode is assigned.
    /// </summary>
    public class ErrorResult:RequestResult
    {
        /// <summary>
        /// An error result never carries a value. Callers reading it as an integer get -1, and as a
        /// string or list get null.
        /// </summary>
        public override int IntegerValue
        {
            get { return - 1; }
        }

        public override System.String StringValue
        {
            get { return null; }
        }

        public override System.Collections.ArrayList VectorValue
        {
            get { return null; }
        }
        /// <summary> Constructs default instance
        /// </summary>
        public ErrorResult()
        {
        }
        /// <summary> Constructs instance with specified error</summary>
        public ErrorResult(int errorCode)
        {
            setValue(new ErrorObject(errorCode));
        }
        /// <summary> Constructs instance with ErrorObject</summary>
        public ErrorResult(ErrorObject eobj)
        {
            setValue(eobj);
        }
        /// <summary> sets result value.
        /// </summary>
        public override void setValue(System.Object value_Renamed)
        {
            // Anything that is not an ErrorObject is ignored and leaves the result unchanged.
            if (value_Renamed is ErrorObject)
            {
                this.value_Renamed = value_Renamed;
                // The type is set to -2 to mark this result as holding an error object, not a
                // value.
                this.type = -2;
                base.setError(((ErrorObject)value_Renamed).Code);
                // Enum.GetName returns null when the code is not a defined OperatorResponce
                // member, so ErrorString can be null for unknown codes.
                ErrorString = Enum.GetName(typeof(OperatorResponce), ((ErrorObject)value_Renamed).Code);
            }
        }
        /// <summary> sets error.
        /// </summary>
        public override void setError(int error)
        {
            base.setError(error);
            // Setting an error code directly drops any stored ErrorObject. The code is then the
            // only error data left.
            value_Renamed = null;
            ErrorString = Enum.GetName(typeof(OperatorResponce), error);
        }
        public System.String StringMessage()
        {
            return ErrorString;
        }
    }
}
