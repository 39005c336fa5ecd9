namespace OBROVIK.AccessDevice.DeviceController.Operators
{
    /// <summary>
    /// Answers a property's one supported value from the local model data as a string, with no
    /// device request.
    /// </summary>
    public class UiSupportedValueOp : UiSupportedParameterOp
    {
        public override RequestResult GetProperty(object idparam)
        {
            RequestResult parameters = base.GetProperty(idparam);
            if (parameters.isError() || parameters.VectorValue.Count != 1)
            {
                return new ErrorResult(Operator_Fields.OP_NOT_SUPPORTED);
            }
            return new RequestResult(parameters.VectorValue[0].ToString());
        }
    }
}
