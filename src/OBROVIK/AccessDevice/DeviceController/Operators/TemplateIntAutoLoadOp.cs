using System.Collections;
using System.Collections.Generic;

namespace OBROVIK.AccessDevice.DeviceController.Operators
{
    /// <summary>
    /// An integer template whose values table is loaded at init from the model's supported
    /// parameter list: the n-th name stands for device value n, or n - 1 when not startFromOne.
    /// </summary>
    public class TemplateIntAutoLoadOp : TemplateIntOp
    {
        private readonly int supportedParameterID;

        private readonly bool startFromOne;

        public TemplateIntAutoLoadOp(int propID, string key, int hrDeviceIndex, int supportedParameterID, bool startFromOne)
            : base(propID, key, hrDeviceIndex)
        {
            this.supportedParameterID = supportedParameterID;
            this.startFromOne = startFromOne;
        }

        public override int init(string modelName, int propID)
        {
            UiSupportedParameterOp parameterOp = new UiSupportedParameterOp();
            parameterOp.init(modelName, supportedParameterID);
            ArrayList names = parameterOp.GetProperty(null).VectorValue;
            if (names != null)
            {
                Dictionary<int, string> table = new Dictionary<int, string>();
                for (int i = 0; i < names.Count; i++)
                {
                    table[startFromOne ? i + 1 : i] = names[i] as string;
                }
                setValuesTable(table);
            }
            return base.init(modelName, propID);
        }
    }
}
