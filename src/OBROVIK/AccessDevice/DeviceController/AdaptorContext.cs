using System;
using System.Text;
using OBROVIK.AccessDevice.DeviceController.Core.Adaptors;
using OBROVIK.AccessDevice.DeviceController;

namespace OBROVIK.AccessDevice.DeviceController
{
	/// <summary>
	/// <para>
	/// The abstract adaptor implementation class that implements a adaptor context object.
	/// A concrete class that extends from this class must provide more specific implementation.
	/// It acts as an adaptor layer between an external controller and DeviceController.
	/// Any concrete class extends from this class must provide a default constructor
	/// and a set of specific implementation that captures the logic of negotiation
	/// between the external controller and DeviceController. It may also maintains any
	/// state information that persist during the interaction
	/// The methods defined in this abstract class will be invoked by DeviceController.
	/// Concrete class must provide specific negotiation protocol as well as
	/// serialization/deserialization logics of incoming/outcoming data before invoking the
	/// instance methods defined by the concrete class. Besides, it is highly recommended
	/// that a concrete class should invoke exposed instance method rather than directly
	/// operate internal instance variables. If a concrete class doesn't maintain any
	/// stateful interaction with the external controller, there's no need to synchronize
	/// any of the methods is recommended that all the public non-static method should be
	/// synchronized to guarantee thread safety.
	/// </para>
	/// <para>
	/// Member of access API layer
	/// </para>
	/// <para>
	/// ex: LDIC Adaptor's static create method will be invoked by DeviceController
	///     when LDIC adaptor is returned by corresponding "AdaptorModel"
	/// </para>
	/// </summary>
	public abstract class AdaptorContext
	{
		private const string CONTROLLER_PACKAGE_NAME = @"OBROVIK.AccessDevice.DeviceController";
		private const string CONTEXT = "Context";
		private const string DOT = ".";

		/// <summary>
		/// Return a context data object that stores the result of the operation on the device.
		/// If the operation failed or contain error, this returned context data object would
		/// be NULL and nullErrorCode member of this controller object would contain the
		/// status code for the operation.
		/// </summary>
		protected ContextData cxData;

		/// <summary>Recorded the unspecfied error, if errors happened.</summary>
		protected ErrorObject errObj;

		/// <summary>
		/// Factory method that may return a concrete context subclass type based on the result
		/// of cooresponding adaptor that calls this method
		/// </summary>
		/// <param name="adaptor"> The adaptor that communicates with the external controller
		///     via the shared memory pool. Typically the client adaptor will modify this
		///     parameter object to pass the model/version of the adaptor back to the program
		///     that calls this method.
		/// </param>
		/// <returns>AdaptorContext
		/// </returns>
		public static AdaptorContext create(Adaptor adaptor)
		{
			StringBuilder sb = new StringBuilder();
			sb.Append(CONTROLLER_PACKAGE_NAME);
			sb.Append(DOT).Append(adaptor.AdaptorName).Append(CONTEXT);

			AdaptorContext res;

			try
			{
                res = (AdaptorContext)Activator.CreateInstance(Type.GetType(sb.ToString()));
			}
			catch (Exception)
			{
				return null;
			}

			return res;
		}

		/// <summary>
		/// Send the message to specified target in terms of the adaptor
		/// </summary>
		/// <param name="adaptor">
		/// An adaptor that indicates the protocol/device which contains the target to send
		/// the message.
		/// </param>
		/// <param name="target">
		/// An target in terms of the adaptor to used to set/get the information. The
		/// adaptor must know the format of thsi target
		/// </param>
		/// <param name="message">The message to pass to the target within adaptor.</param>
		/// <returns>
		/// Read-Only Operation result data.
		/// If there are several pieces of data returned via this method,
		/// you have to cast it to ContextData[] instance. If there is
		/// only one piece of data returned, it will be casted into
		/// ContextData
		/// </returns>
		public virtual ContextData sendMessage(Adaptor adaptor, Target target, AdaptorMessage message)
		{
			return null;
		}

		/// <summary>
		/// If the operation is failed, containing error state, you may call this method
		/// to gain more specific information about the error.
		/// </summary>
		/// <returns> ErrorObject</returns>
		public virtual ErrorObject getError()
		{
			if (this.errObj != null)
			{
				return this.errObj;
			}

			// so just return an "unspecified error"
			return new ErrorObject();
		}

		public ContextData CXData
		{
			get
			{
				return this.cxData;
			}
		}
	}
}
