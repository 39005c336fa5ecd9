/*
 * String operator for property 5119 that is served only when a FaxFirmwareOp for ID 5020 returns a
 * non-empty string without error. GetProperty and SetProperty each build that helper fresh, with
 * this operator's model, adaptor and target, and run the check on every call. When the check
 * fails, they return not supported without touching the property. Written values are left-padded
 * with zeros to at least four characters.
 */
namespace OBROVIK.AccessDevice.DeviceController.Operators
{
    public class UnlockCodeOp : TemplateStringOp
    {
        public UnlockCodeOp()
            :
            base(5119, "kmOperationUnusablePinCode", 1)
        {
        }

        /// <summary>
        /// The base translation runs first, and only string results are padded: "7" becomes "0007",
        /// "12345" is left as is, and non-strings pass through unchanged.
        /// </summary>
        protected override object translateSetValue(object value)
        {
            value = base.translateSetValue(value);
            if (value is string)
            {
                string str = (string)value;
                while (str.Length < 4)
                {
                    str = "0" + str;
                }//while

                value = str;
            }//if

            return value;
        }

        public override RequestResult GetProperty(object idparam)
        {
            // The helper gets init, then the adaptor and target, before it is queried, so that it
            // talks to the same device as this operator.
            FaxFirmwareOp faxFirmwareOp = new FaxFirmwareOp();
            faxFirmwareOp.init(this.modelName , /*fimrwareID=*/5020);
            faxFirmwareOp.SetAdaptor(adaptor);
            faxFirmwareOp.SetTarget(target);

            // The same idparam is forwarded, so the firmware check addresses the same device as
            // the read.
            RequestResult faxRet = faxFirmwareOp.GetProperty(idparam);
            if ( faxRet != null
                 && !faxRet.isError()
                 && !string.IsNullOrEmpty(faxRet.StringValue) )                    
            {
                return base.GetProperty(idparam);
            }//if

            // Op not supported...
            return new ErrorResult(Operator_Fields.OP_NOT_SUPPORTED);
        }

        public override RequestResult SetProperty(object idparam, object value)
        {
            FaxFirmwareOp faxFirmwareOp = new FaxFirmwareOp();
            faxFirmwareOp.init( this.modelName, /*fimrwareID=*/5020);
            faxFirmwareOp.SetAdaptor(adaptor);
            faxFirmwareOp.SetTarget(target);

            // This is the same check as in GetProperty, so a write is refused before anything is
            // sent when no firmware string is returned.
            RequestResult faxRet = faxFirmwareOp.GetProperty(idparam);
            if ( faxRet != null
                 && !faxRet.isError()
                 && !string.IsNullOrEmpty(faxRet.StringValue) )                    
            {
                return base.SetProperty(idparam, value);
            }//if

            // Op not supported...
            return new ErrorResult(Operator_Fields.OP_NOT_SUPPORTED);
        }
    }
}
