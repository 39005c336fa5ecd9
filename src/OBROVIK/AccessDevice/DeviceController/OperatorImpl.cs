using System;
using System.Collections;

using OBROVIK.AccessDevice.DeviceController.Core.Adaptors;

namespace OBROVIK.AccessDevice.DeviceController
{
    /// <summary>Structure of Operator Error Code</summary>
    /// <remarks>
    /// Constant Error Status of OperatorImpl type
    /// error code shows Error Status of Results of getProperty(), setProperty().
    /// </remarks>
    public struct Operator_Fields
    {
        public const int OP_NO_ERROR = 0;
        static public readonly int OP_NOT_SUPPORTED = 0x2022004;
        static public readonly int OP_INVALID_PARAMETER = 0x2024005;
        static public readonly int OP_NOT_INITIALIZED = 0x2020006;
        static public readonly int OP_AUTHENTICATION_ERROR = 0x2028007;
        static public readonly int OP_TIMEOUT = 0x1021008;
        static public readonly int OP_UNEXPECTED_RESPONSE = 0x2020009;
        static public readonly int OP_FILE_NOT_FOUND = 0x102000A;
        static public readonly int OP_INSTANCE_NOT_FOUND = 0x102000B;
        static public readonly int OP_READ_ONLY = 0x202000C;
    }

    /// <summary> Class for OperatorImpl </summary>
    /// <remarks> 
    /// Read object from ModelTable 
    /// Get Logic Type and Logic Attribute from Logic Hashtable
    /// </remarks>
    public class OperatorImpl : Operator
    {
        // Error Code
        public const int SNMP_TOO_BIG = 0x2030001;
        public const int SNMP_NO_SUCH_NAME = 0x2030002;
        public const int SNMP_BAD_VALUE = 0x2034003;
        public const int SNMP_READ_ONLY = 0x2030004;
        public const int SNMP_GEN_ERR = 0x2030005;

        private const string WRITABLE = "rw";           //Attribute

        public const string INVALID_VALUE = "Invalid value";   //error message

        /// <summary> Constractor</summary>
        public OperatorImpl()
        {
            //default
        }

        /// <summary> Method to Init OperatorImpl Instance</summary>
        /// <param name="modelName"> specify modelName</param>
        /// <param name="propId"> specify propertyId</param>
        /// <remarks>
        /// Init the Target Printer, and return result.
        /// If the target printer is correct, result is 0.
        /// </remarks>
        public virtual int init(String modelName, int propID)
        {
            // Clear() sets logicType to 0 and does not reset is_Valid, isWritable or propID, so
            // flags from an earlier init persist.
            Clear();//current All to null.
            this.modelName = modelName;
            ModelHandler mh = ModelHandler.getModelHandler();

            logicType = mh.getLogicType(propID, modelName);

            string access = mh.getLogicAttribute(propID, modelName);
            if (null != access)
            {
                // Only exactly "rw" sets isWritable; the flag is never set back to false here.
                if (access.Equals(WRITABLE))//“rw”のみ－>isWritable =true
                {
                    isWritable = true;
                }
            }
            // -1 means no logic entry for this property; 0 means the property is defined but not
            // available.
            if (logicType == -1)
            {
                is_Valid = false;
                return Operator_Fields.OP_INVALID_PARAMETER;
            }
            else if (logicType == 0)//OPR_LOGIC_NA
            {
                is_Valid = false;
                return Operator_Fields.OP_NOT_SUPPORTED;
            }
            return Operator_Fields.OP_NO_ERROR;
        }

        /// <summary> Method to Init OpertorImpl instance</summary>
        /// <param name="modelName"> specify modelName</param>
        /// <param name="_target"> specify Target</param>
        /// <param name="_adaptor"> specify Adaptor</param>
        /// <remarks>
        /// Init the Target Printer, and return result.
        /// If the target printer is correct, result is 0. Set Target and Adaptor
        /// </remarks>
        public virtual int init(String modelName, int propID, Target _target, Adaptor _adaptor)
        {
            Clear();	//current All to null.
            this.modelName = modelName;
            // A null target or a failed adaptor context marks the operator invalid, yet the method
            // can still return OP_NO_ERROR.
            SetTarget(_target);
            SetAdaptor(_adaptor);

            ModelHandler mh = ModelHandler.getModelHandler();

            logicType = mh.getLogicType(propID, modelName);

            String access = mh.getLogicAttribute(propID, modelName);
            if (access != null)
            {
                if (access.Equals(WRITABLE))//“rw”のみ－>isWritable =true
                {
                    isWritable = true;
                }
            }
            if (logicType == -1)
            {
                is_Valid = false;
                return Operator_Fields.OP_INVALID_PARAMETER;
            }
            else if (logicType == 0)//OPR_LOGIC_NA
            {
                is_Valid = false;
                return Operator_Fields.OP_NOT_SUPPORTED;
            }
            return Operator_Fields.OP_NO_ERROR;
        }
        /// <summary> Method to Get Property</summary>
        /// <param name="idparam"> specify Target Information</param>
        /// <remarks>Get Property</remarks>
        public virtual RequestResult GetProperty(Object idparam)
        {
            return null;
        }

        /// <summary> Method to Set Property</summary>
        /// <param name="idparam"> specify Target Information</param>
        /// <param name="value"> Target Value</param>   
        /// <remarks>Set Property</remarks>
        public virtual RequestResult SetProperty(Object idparam, Object value)
        {
            return null;
        }

        public virtual void SetTarget(Target target)
        {
            if (target == null)
            {
                is_Valid = false;
                return;
            }
            this.target = target;
        }

        public virtual Target GetTarget()
        {
            return target;
        }

        public virtual String[] GetAdaptorType()
        {
            return new String[0];
        }

        public virtual void SetAdaptor(Adaptor adaptor)
        {
            this.adaptor = adaptor;
            // Replaces any earlier context. A null result from create() leaves the operator
            // invalid.
            context = AdaptorContext.create(adaptor);
            if (context == null)
            {
                is_Valid = false;
            }
        }

        protected int logicType = -1;
        protected bool is_Valid = true;
        protected String modelName;
        protected int propID;
        protected Adaptor adaptor;
        protected Target target;
        protected AdaptorContext context;
        protected bool isWritable;

        /// <summary> Method to Init Member fileds. </summary>
        protected virtual void Clear()
        {
            modelName = null;
            logicType = 0;
            adaptor = null;
            target = null;
            context = null;
        }

        protected virtual bool IsValid()
        {
            return is_Valid;
        }

        /// <summary>
        /// Does nothing; propID is never assigned in this class, so GetPropertyID returns 0 unless
        /// a subclass sets it.
        /// </summary>
        public virtual void SetPropertyID(int propID)
        {
        }

        public virtual int GetPropertyID()
        {
            return propID;
        }

        /// <summary> Checks if a value is defined in specific enum</summary>
        /// <param name="enumType">specify Target Enum Type</param>
        /// <param name="value">specify a value</param>
        protected static bool CheckEnumValue(Type enumType, Object value)
        {
            return Enum.IsDefined(enumType, value);
        }

        /// <summary> Method to return string value from int enum value</summary>
        /// <param name="enumType">specify Target Enum Type</param>
        /// <param name="numValue">specify a int value</param>
        /// <returns>A name of the constant</returns>
        protected static String GetEnumString(Type enumType, int numValue)
        {
            String retVal = null;
            try
            {
                retVal = Enum.GetName(enumType, numValue);
            }
            catch (System.ArgumentException)
            {
            }
            return retVal;
        }

        /// <summary> Method to return int enum value from a string value and int value</summary>
        /// <param name="enumType">specify Target Enum Type</param>
        /// <param name="value">specify a number or string value to return as an numerical enum value</param>
        protected static int ParseEnumValue(Type enumType, Object value)
        {
            int retVal = -1;
            if (value is String)
            {
                try
                {
                    // The cast to int requires the enum's underlying type to be int, or the
                    // unboxing throws.
                    retVal = (int)Enum.Parse(enumType, value.ToString());
                }
                catch (ArgumentException)
                {
                }
            }
            else if (value is int && CheckEnumValue(enumType, value))
            {
                retVal = System.Convert.ToInt32(value);
            }
            return retVal;
        }
    }// End of Class OperatorImpl
}// End of OBROVIK_DeviceController
