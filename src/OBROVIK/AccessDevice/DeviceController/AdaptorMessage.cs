using System;
using System.Collections;
using System.Text;
using OBROVIK.AccessDevice.DeviceController.Core.Adaptors;

namespace OBROVIK.AccessDevice.DeviceController
{
	/// <summary>
	/// Base class for adaptor messages. Use create() to get the concrete subclass for an adaptor.
	/// </summary>
	public abstract class AdaptorMessage
	{
		//		================================================================
		//		       Public static constant member of this class
		//		================================================================
		/// <summary>
		/// The type of the message related to get operation
		/// </summary>
		public const sbyte GET = 1;
		/// <summary>
		/// The type of the message related to set operation
		/// </summary>
		public const sbyte SET = 2;

		/// <summary>
		/// Run JobFlowEditor as INTERACTIVE MODE.
		/// </summary>
		public const sbyte INTERACTIVE = 3;

		/// <summary>
		/// The maximum number of the index.
		/// This value will be used to initialize the maximum number of the index array.
		/// </summary>
		public const sbyte MAX_INDEX_LENGTH = 5;

		private const string CONTROLLER_PACKAGE_NAME = "OBROVIK.AccessDevice.DeviceController"; // package name for this controller object

		private const string MESSAGE = "Message";
		private const string DOT = ".";

		// ErrorXXX note:
		//		0 means no error, otherwise contains error
		//		Upper eight bits -- the error number (index) >> 24 & 0xff;
		//		Next eight bits -- the fixed item for adapter
		//		Remain sixteen bits -- specified information

		/// <summary>
		/// No error found in this message.
		/// </summary>
		public const int MSG_NO_ERROR = 0x00000000; // ERROR_OK

		/// <summary>
		/// Invalid parameter error founds in this message.
		/// </summary>
		public const int MSG_INVALID_PARAMETER = 0x02044040;

		/// <summary>
		/// The type of the message.
		/// </summary>
		protected sbyte type;

		/// <summary>
		/// If the destination operates by hashing, such as CfDevice,
		/// this variabel stores the hash key
		/// </summary>
		protected string key;

		/// <summary>
		/// The index count
		/// </summary>
		protected int indexCount = 0;

		/// <summary>
		/// The value to set to a instance variable that specifies by the related operation
		/// For example, if it's a concrete value from or to a
		/// </summary>
		protected object value_Renamed;

		/// <summary>
		/// The base class never sets this, so isValid() returns false unless a subclass sets it.
		/// </summary>
		protected bool isValid_Renamed_Field = false;

		public virtual bool isValid()
		{
			return this.isValid_Renamed_Field;
		}

		//		++++++++++++++++++++++++++++++
		//		Property accessor methods
		//		++++++++++++++++++++++++++++++
		public virtual System.Object Value
		{
			get
			{
				return this.value_Renamed;
			}

			set
			{
				this.value_Renamed = value;
			}
		}

		/// <summary>
		/// Returns a clone of the index array
		/// </summary>
		public virtual int[] IndexArray
		{
			get
			{
				// Only the first indexCount entries are copied. indexCount must stay at
				// MAX_INDEX_LENGTH (5) or below, or this throws. Callers get a copy, so changing
				// it does not change the message.
				int len = this.indexCount;
				int[] ar = new int[len];

				for (int i = 0; i < len; i++)
				{
					ar[i] = indexArray[i];
				}
				return ar;
			}
		}

		/// <summary>
		/// Set the key
		/// </summary>
		public virtual string Key
		{
			set
			{
				this.key = value;
			}
		}

		/// <summary>
		/// Create returns type of <see cref="AdaptorMessage"/>
		/// </summary>
		/// <param name="adaptor">Adaptor</param>
		/// <returns><see cref="AdaptorMessage"/></returns>
		public static AdaptorMessage create(Adaptor adaptor)
		{
			StringBuilder sb = new StringBuilder();
			sb.Append(CONTROLLER_PACKAGE_NAME);
			sb.Append(DOT).Append(adaptor.AdaptorName).Append(MESSAGE);

			AdaptorMessage res;
			try
			{
                // The type name is the controller namespace, a dot, the adaptor name and
                // "Message". An adaptor named "Foo" gives
                // "OBROVIK.AccessDevice.DeviceController.FooMessage". With no assembly name,
                // Type.GetType looks only in the calling assembly and the core library. An unknown
                // type, a type with no parameterless constructor or a failed cast returns null.
                res = (AdaptorMessage)Activator.CreateInstance(Type.GetType(sb.ToString()));
			}
			catch (Exception)
			{
				return null;
			}
			return res;
		}

		/// <summary>
		/// Add index entity. The count of AdaptorMessage's index specified by MAX_INDEX_LENGTH.
		/// </summary>
		/// <param name="index">The index that wants to add.</param>
		/// <returns>      MSG_INVALID_PARAMETER: Invalid parameter, MSG_NO_ERROR: No error.</returns>
		public virtual int addIndex(int index)
		{
			// The base version ignores the index and reports success. Subclasses override it to
			// record indexes.
			return MSG_NO_ERROR;
		}

		/// <summary>
		/// Set paramters.
		/// </summary>
		/// <param name="param">The Hashtable include message's parameter.</param>
		/// <returns>MSG_INVALID_PARAMETER: Invalid parameter, MSG_NO_ERROR: No error.</returns>
		public virtual int setParameter(Hashtable param)
		{
			// The base version ignores the parameters and reports success.
			return MSG_NO_ERROR;
		}

		/// <summary>
		/// Get the type.
		/// </summary>
		/// <returns>Message's type.</returns>
		public virtual sbyte getType()
		{
			return this.type;
		}

		/// <summary>
		/// Set the type.
		/// </summary>
		/// <param name="type"> Message's type. MUST using GET or SET constants.</param>
		public virtual void setType(sbyte type)
		{
			// Any sbyte is accepted here; no check against GET, SET or INTERACTIVE is made.
			this.type = type;
		}

		/// <summary>
		/// Store all index value
		/// </summary>
		protected int[] indexArray = new int[MAX_INDEX_LENGTH];
	}
}
