using System;
using System.Collections;

namespace OBROVIK.AccessDevice.DeviceController
{
	/// <summary> Class for modeling RequestResult
	/// </summary>
	
	public class RequestResult
	{
		/// <summary> Error string of the result
		/// </summary>
		public string ErrorString
		{
			get
			{
				return _errorString;
			}
			set
			{
				_errorString = value;
			}
		}
		private string _errorString;
		
		/// <summary> Extended error information of the result
		/// </summary>
		public System.Collections.ArrayList ExtendedErrorObject
		{
			get
			{
				return _extendedErrorObject;
			}
			set
			{
				_extendedErrorObject = value;
			}
		}
		private System.Collections.ArrayList _extendedErrorObject;
		
		/// <summary> Flag: result is extended(XML with error Info), lookup in RR.errorObject to see the ErrorFrame
		/// </summary>
		public bool IsExtendedResult
		{
			get
			{
				return _isExtendedResult;
			}
			set
			{
				_isExtendedResult = value;
			}
		}
		private bool _isExtendedResult;
		
		public const int VALUE_NULL = 0;
		public const int VALUE_INTEGER = 1;
		public const int VALUE_STRING = 2;
		/// <summary>
		/// List types are VALUE_LIST or higher; VectorValue checks &gt;= VALUE_LIST, so the typed
		/// list values 17 and 18 qualify too.
		/// </summary>
		public const int VALUE_LIST = 16;
		public const int VALUE_INTEGER_LIST = VALUE_LIST + 1;
		public const int VALUE_STRING_LIST = VALUE_LIST + 2;
		
		/// <summary>
		/// Negative types mean error or unknown. getValue hides the value only for VALUE_ERROR.
		/// </summary>
		public const int VALUE_ERROR = - 2;
		public const int VALUE_UNKNOWN = - 1;

		/// <summary> Error codes of getError() that callers compare by name
		/// </summary>
		public enum CUSTOM_ERROR
		{
			NONE = Operator_Fields.OP_NO_ERROR
		}
		
		// Variables
		protected int error;
		
		/// <summary>
		/// setValue never sets VALUE_ERROR or the typed list types; those come only through the
		/// Type setter.
		/// </summary>
		protected int type;
		protected System.Object tag;
		protected System.Object value_Renamed;
		
		protected System.Collections.ArrayList index;
		
		/// <summary> Method to get index ArrayList.
		/// </summary>
		/// <returns> ArrayList for index
		/// </returns>
		public virtual System.Collections.ArrayList Index
		{
            // Stores a shallow copy. A null list throws, including through the two-argument
            // constructor.
            set { index = (ArrayList) value.Clone(); }
			
			
			get
			{
				return index;
			}
		}
		
		/// <summary> Method to get type of result
		/// </summary>
		/// <returns> a integer represents type.
		/// </returns>
		public virtual int Type
		{
			set
			{
				type = value;
			}
			
			get
			{
				return type;
			}
		}
		
		/// <summary> return String value if the type of result is VALUE_STRING
		/// </summary>
		/// <returns> String value
		/// </returns>
		public virtual System.String StringValue
		{
			get
			{
				return ((type == VALUE_STRING)?(String) value_Renamed:null);
			}
		}
		
		/// <summary> return integer value if the type of result is VALUE_INTEGER
		/// </summary>
		/// <returns> int value
		/// </returns>
		public virtual int IntegerValue
		{
			get
			{
				// Returns -1 when the type is not integer, which cannot be told apart from a
				// stored -1.
				return ((type == VALUE_INTEGER)?((System.Int32) value_Renamed):- 1);
			}
		}
		
		/// <summary> return ArrayList value if the type of result >= VALUE_LIST
		/// </summary>
		/// <returns> ArrayList value
		/// </returns>
		public virtual System.Collections.ArrayList VectorValue
		{
			get
			{
				return ((type >= VALUE_LIST)?(System.Collections.ArrayList) value_Renamed:null);
			}
		}
		
		/// <summary> return object if the type of result is VALUE_ERROR
		/// </summary>
		/// <returns> Object type
		/// </returns>
		public virtual System.Object ErrorObject
		{
			get
			{
				return ((type == VALUE_ERROR)?value_Renamed:null);
			}
		}
		
		/// <summary> Method to get tag of result
		/// </summary>
		/// <returns> a object for tag.
		/// </returns>
		public virtual System.Object Tag
		{
			set
			{
				tag = value;
			}
			
			get
			{
				return tag;
			}
		}
		
		/// <summary> Default Constructor
		/// </summary>
		public RequestResult()
		{
		}
		
		/// <summary> Constructor. Set value of result.
		/// </summary>
		/// <param name="value_Renamed">
		/// </param>
		public RequestResult(System.Object value_Renamed)
		{
			setValue(value_Renamed);
		}
		
		/// <summary> Constructor. Set value and index of result.
		/// </summary>
		/// <param name="value_Renamed">
		/// </param>
		/// <param name="index">
		/// </param>
		public RequestResult(System.Object value_Renamed, System.Collections.ArrayList index)
		{
			setValue(value_Renamed);
            Index = index;
		}
		
		/// <summary> Method to check result is SNMP Error.
		/// </summary>
		/// <returns> isError() result
		/// </returns>
		public virtual bool isError()
		{
			// error is separate from type: a result can carry a value and an error code at the
			// same time.
			return ((error != Operator_Fields.OP_NO_ERROR));
		}
		
        /// <summary> Method to check result is not SNMP Error.
        /// </summary>
        /// <returns> isSuccess() result
        /// </returns>
        public virtual bool IsSuccess()
        {
            return ((error == Operator_Fields.OP_NO_ERROR));
        }

        /// <summary> Method to get SNMP Error code.
		/// </summary>
		/// <returns> error code
		/// </returns>
		public virtual int getError()
		{
			return error;
		}
		
		/// <summary> Method to get value
		/// </summary>
		/// <returns> value
		/// </returns>
		public virtual System.Object getValue()
		{
			if (type == VALUE_ERROR)
				return null;
			return value_Renamed;
		}
		
		/// <summary> Method to set SNMP error code
		/// </summary>
		/// <param name="error">
		/// </param>
		public virtual void  setError(int error)
		{
			this.error = error;
		}
		
		/// <summary> Method to set value depending on its type.
		/// </summary>
		/// <param name="value_Renamed">
		/// </param>
		public virtual void  setValue(System.Object value_Renamed)
		{
			this.value_Renamed = value_Renamed;
			// Boxed ints, strings and ArrayList are recognised; null and other types become
			// VALUE_UNKNOWN.
			if (value_Renamed is System.Int32)
				Type = VALUE_INTEGER;
			else if (value_Renamed is System.String)
				Type = VALUE_STRING;
			else if (value_Renamed is System.Collections.ArrayList)
				Type = VALUE_LIST;
			else
				Type = VALUE_UNKNOWN;
		}
	}
}
