using System.Collections;

namespace OBROVIK.AccessDevice.DeviceController.Operators
{
    /// <summary>
    /// Base of the template operators: one SNMP key read or written for one property id. The
    /// device index is put before the row index only when the caller passes "index", as the
    /// hand-written operators do; 0 means the key is never indexed by device.
    /// </summary>
    public abstract class TemplateOp : OperatorImpl
    {
        private const string PARAM_INDEX = "index";

        protected readonly string key;

        protected readonly int hrDeviceIndex;

        /// <summary>
        /// Data of the last message sent.
        /// </summary>
        protected ContextData cv;

        /// <summary>
        /// False makes every write answer read-only.
        /// </summary>
        public bool AllowSet { get; set; } = true;

        protected TemplateOp(int propID, string key, int hrDeviceIndex)
        {
            base.propID = propID;
            this.key = key;
            this.hrDeviceIndex = hrDeviceIndex;
        }

        public override string[] GetAdaptorType()
        {
            return new string[] { "Snmp" };
        }

        /// <summary>
        /// Returns the error of the write check, or null when the value may be written.
        /// </summary>
        protected ErrorResult checkWritable()
        {
            if (!AllowSet || !isWritable)
            {
                return new ErrorResult(Operator_Fields.OP_READ_ONLY);
            }
            return null;
        }

        /// <summary>
        /// Reads the key when value is null, otherwise writes value; row 0 addresses no row.
        /// </summary>
        protected ErrorResult sendMessage(object idparam, object value, int row)
        {
            Hashtable param = idparam as Hashtable;
            AdaptorMessage message = AdaptorMessage.create(adaptor);
            message.Key = key;
            message.setType(value == null ? AdaptorMessage.GET : AdaptorMessage.SET);
            if (hrDeviceIndex > 0 && param != null && param.ContainsKey(PARAM_INDEX))
            {
                message.addIndex(hrDeviceIndex);
            }
            if (row > 0)
            {
                message.addIndex(row);
            }
            message.setParameter(param);
            if (value != null)
            {
                message.Value = value;
            }
            cv = context.sendMessage(adaptor, target, message);
            ErrorObject error = context.getError();
            if (error.Error)
            {
                return new ErrorResult(error);
            }
            if (cv == null)
            {
                return new ErrorResult(Operator_Fields.OP_UNEXPECTED_RESPONSE);
            }
            return null;
        }
    }
}
