using System;
using System.Collections;

namespace OBROVIK.AccessDevice.DeviceController.Operators
{
    /// <summary>
    /// Answers the list of supported parameters of a property from the local model data, with no
    /// device request.
    /// </summary>
    public class UiSupportedParameterOp : OperatorImpl
    {
        public override void SetPropertyID(int value)
        {
            base.propID = value;
        }

        public override int init(string modelName, int propID)
        {
            this.modelName = modelName;
            this.propID = propID;
            return 0;
        }

        public override RequestResult GetProperty(object idparam)
        {
            ArrayList parameters = null;
            try
            {
                UiModelHandler uiModelHandler = UiModelHandler.getUiModelHandler();
                string supportedType = uiModelHandler.getSupportedType(propID, modelName);
                if (supportedType != null)
                {
                    parameters = uiModelHandler.getSupportedParameter(propID, supportedType);
                }
            }
            catch (Exception)
            {
                // Unknown model or missing model data: not supported.
            }
            if (parameters == null)
            {
                return new ErrorResult(Operator_Fields.OP_NOT_SUPPORTED);
            }
            return new RequestResult(parameters);
        }
    }
}
