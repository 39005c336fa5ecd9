using System.Collections;
using System.Collections.Generic;

namespace OBROVIK.AccessDevice.DeviceController.Operators
{
    /// <summary>
    /// Reads the media names of the device (property 5500) and their media type codes. The result
    /// holds three lists paired by position: names, row indexes and codes. Every read records the
    /// code to name pairs in TypeValues. Setting is disabled.
    /// </summary>
    public class MediaNameOp : TemplateStringArrayOp
    {
        /// <summary>
        /// Media type code to media name, as last read from a device.
        /// </summary>
        public static readonly Dictionary<int, string> TypeValues = new Dictionary<int, string>();

        private readonly MediaTypeCodeOp codeOp = new MediaTypeCodeOp();

        public MediaNameOp()
            : base(5500, "kcprtMediaTypeName", 1)
        {
            AllowSet = false;
        }

        public override int init(string modelName, int propID)
        {
            codeOp.init(modelName, propID);
            return base.init(modelName, propID);
        }

        public override RequestResult GetProperty(object idparam)
        {
            RequestResult names = base.GetProperty(idparam);
            if (names == null || names.isError())
            {
                return names;
            }
            codeOp.SetAdaptor(adaptor);
            codeOp.SetTarget(target);
            RequestResult codes = codeOp.GetProperty(idparam);
            if (codes == null || codes.isError())
            {
                return codes;
            }
            lock (TypeValues)
            {
                for (int i = 0; i < names.VectorValue.Count && i < codes.VectorValue.Count; i++)
                {
                    if (codes.VectorValue[i] is int && names.VectorValue[i] is string)
                    {
                        TypeValues[(int)codes.VectorValue[i]] = (string)names.VectorValue[i];
                    }
                }
            }
            return new RequestResult(new ArrayList { names.VectorValue, names.Index, codes.VectorValue });
        }

        /// <summary>
        /// The media type code of each media name row.
        /// </summary>
        private class MediaTypeCodeOp : TemplateIntArrayOp
        {
            public MediaTypeCodeOp()
                : base(5500, "kcprtMediaTypeCode", 1)
            {
            }
        }
    }
}
