/*
 * Presents property 6751, an integer bit mask of job types, as a list of type names. init sets the
 * range from 0 up to a max equal to the sum of the bits for every job type the model lists under
 * supported parameter 2104394. GetProperty reads the integer and expands each set bit into its
 * enum member name. SetProperty works in reverse: it sums the names in an ArrayList into one
 * integer and passes that to the base.
 */
using System;
using System.Collections;
using OBROVIK.AccessDevice.DeviceController;
using OBROVIK.AccessDevice.DeviceController.Operators;

namespace OBROVIK.AccessDevice.DeviceController.Operators
{
    public class StoringSentDocTargetJobTypeOp : TemplateIntOp
    {
        /// <summary>
        /// These are the labels as the supported-parameter list reports them; GetTargetJopType
        /// matches them exactly and case-sensitively.
        /// </summary>
        private const string TARGETJOBTYPE_FAX_ = "Fax";
        private const string TARGETJOBTYPE_SMB_ = "SMB";
        private const string TARGETJOBTYPE_FTP_ = "FTP";
        private const string TARGETJOBTYPE_EMAIL_ = "E-mail";
        private const string TARGETJOBTYPE_IFAX_VIA_SERVER_ON_ = "i-FAX (Via server - On)";
        private const string TARGETJOBTYPE_IFAX_VIA_SERVER_OFF_ = "i-FAX (Via server - Off)";
        /// <summary>
        /// The members are distinct powers of two, so any combination fits one Int32 and each bit
        /// can be tested on its own.
        /// </summary>
        [Flags]
        private enum TargetJobTypes
        {
            EMPTY = 0,
            FAX = 1,
            SMB = 2,
            FTP = 4,
            EMAIL = 8,
            IFAX_VIA_SERVER_ON = 16,
            IFAX_VIA_SERVER_OFF = 32
        };

        /// <summary>
        /// Maps a device label to its flag. Any unrecognized label, including null, becomes EMPTY
        /// (0) and adds nothing to a sum.
        /// </summary>
        private TargetJobTypes GetTargetJopType(string type)
        {
            switch (type)
            {
                case TARGETJOBTYPE_FAX_:
                    return TargetJobTypes.FAX;
                case TARGETJOBTYPE_SMB_:
                    return TargetJobTypes.SMB;
                case TARGETJOBTYPE_FTP_:
                    return TargetJobTypes.FTP;
                case TARGETJOBTYPE_EMAIL_:
                    return TargetJobTypes.EMAIL;
                case TARGETJOBTYPE_IFAX_VIA_SERVER_ON_:
                    return TargetJobTypes.IFAX_VIA_SERVER_ON;
                case TARGETJOBTYPE_IFAX_VIA_SERVER_OFF_:
                    return TargetJobTypes.IFAX_VIA_SERVER_OFF;
                default:
                    return TargetJobTypes.EMPTY;
            }
        }

        /// <summary>
        /// Helper operator used only to fetch which job types the model supports; init initializes
        /// it along with this one.
        /// </summary>
        private UiSupportedParameterOp parametOp = new UiSupportedParameterOp();

        public StoringSentDocTargetJobTypeOp()
            : base(6751, "kmStoreSendingOriginalImageTargetJobType", 0)
        {
        }

        private void SetMaxValue()
        {
            // Points the helper at parameter 2104394, whose value is read below as a list of
            // job-type labels.
            parametOp.SetPropertyID(2104394);
            RequestResult reqResult = parametOp.GetProperty(null);

            Int32 x = 0/*EMPTY*/;

            if ( reqResult != null) 
            {
                ArrayList targetTypes = reqResult.VectorValue;//UiSupportedParameterOp( 2104394 )
                if (null != targetTypes && targetTypes.Count > 0)
                {
                    // Each element is cast to string, so a non-string entry throws
                    // InvalidCastException.
                    foreach (string item in targetTypes)
                    {
                        // The round trip through ToString and Enum.Parse gives back the same flag
                        // value. For example, ["Fax", "FTP", "E-mail"] gives 1 + 4 + 8 = 13, and a
                        // repeated label is counted twice.
                        x += (Int32)Enum.Parse(typeof(TargetJobTypes), GetTargetJopType(item).ToString(), true);
                    }
                }
            }

            // With a null result or an empty list, max is set to 0.
            setMax(x);
        }

        public override int init(string modelName, int propID)
        {
            // The helper is initialized first because SetMaxValue queries it. It receives this
            // operator's propID here, but SetMaxValue then switches it to 2104394.
            parametOp.init(modelName, propID);
            setMin(0);
            SetMaxValue();

            return base.init(modelName, propID);
        }

        public override RequestResult GetProperty(object idparam)
        {
            RequestResult result = base.GetProperty(idparam);//StoringSentDocTargetJobTypeOp

            // Errors from the base read are returned unchanged.
            if (result != null && result.isError())
            {
                return result;
            }

            RequestResult reqResult = null;
            object value = result.getValue();
            // A null or non-Int32 value makes the method return null rather than an error.
            if (null != value && value is Int32)
            {
                ArrayList arylst = new ArrayList();
                // Each test isolates one flag, in ascending bit order: 13 yields [FAX, FTP,
                // EMAIL]. The list holds enum member names such as EMAIL, not device labels such
                // as "E-mail".
                if (((Int32)value & (Int32)TargetJobTypes.FAX) > 0)//1
                {
                    arylst.Add(Enum.GetName(typeof(TargetJobTypes), TargetJobTypes.FAX));
                }
                if (((Int32)value & (Int32)TargetJobTypes.SMB) > 0)//2
                {
                    arylst.Add(Enum.GetName(typeof(TargetJobTypes), TargetJobTypes.SMB)); 
                }
                if (((Int32)value & (Int32)TargetJobTypes.FTP) > 0)//4
                {
                    arylst.Add(Enum.GetName(typeof(TargetJobTypes), TargetJobTypes.FTP));
                }
                if (((Int32)value & (Int32)TargetJobTypes.EMAIL) > 0)//8
                {
                    arylst.Add(Enum.GetName(typeof(TargetJobTypes), TargetJobTypes.EMAIL)); 
                }
                if (((Int32)value & (Int32)TargetJobTypes.IFAX_VIA_SERVER_ON) > 0)//16
                {
                    arylst.Add(Enum.GetName(typeof(TargetJobTypes), TargetJobTypes.IFAX_VIA_SERVER_ON));
                }
                if (((Int32)value & (Int32)TargetJobTypes.IFAX_VIA_SERVER_OFF) > 0)//32
                {
                    arylst.Add(Enum.GetName(typeof(TargetJobTypes), TargetJobTypes.IFAX_VIA_SERVER_OFF));
                }

                reqResult = new RequestResult(arylst);
            }

            return reqResult;
        }

        public override RequestResult SetProperty(object idparam, object value)
        {
            // Starting at EMPTY means a null, non-ArrayList or empty value writes 0.
            Int32 x = 0/*EMPTY*/;

            if (value != null)
            {
                ArrayList arylst = value as ArrayList;
                if (null != arylst && arylst.Count > 0)
                {
                    foreach (string item in arylst)
                    {
                        // Names must be TargetJobTypes member names, matched case-sensitively, so
                        // the list from GetProperty round-trips: [SMB, EMAIL] gives 2 + 8 = 10.
                        // Numeric strings such as "4" also parse. An unknown name throws
                        // ArgumentException, and a repeated name is added twice, so [FAX, FAX]
                        // gives 2.
                        x = x + (Int32)Enum.Parse(typeof(TargetJobTypes), item);  
                    }
                }
            }

            return base.SetProperty(idparam, x);
        }
    }
}
