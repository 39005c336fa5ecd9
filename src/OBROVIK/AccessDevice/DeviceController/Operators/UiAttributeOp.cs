/*
 * Answers UI attribute queries from UiModelHandler instead of the device. The stored property ID
 * minus 1048576, together with modelName, selects the attribute, and the caller's Hashtable
 * chooses which lookup is used.
 */
using System;
using System.Collections;

namespace OBROVIK.AccessDevice.DeviceController.Operators
{
	public class UiAttributeOp : OperatorImpl
	{
		/// <summary>
		/// Overwrites the stored property ID, which GetProperty reads on each call.
		/// </summary>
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
			Hashtable hashtable = idparam as Hashtable;
			// This subtraction works on a local copy, so the stored field keeps its value across calls.
			// Example: 1048676 becomes 100.
			int propID = this.propID - 1048576;
			string attribute;
			UiModelHandler uiModelHandler = UiModelHandler.getUiModelHandler();
			// With "multiset", either lookup saying "ReadWrite" wins over "ReadOnly": wsdl
			// "ReadOnly" and ui "ReadWrite" give "ReadWrite". If neither matches, the result is
			// "NotSupported", so this branch never yields null.
			if (hashtable != null && hashtable.ContainsKey("multiset"))
			{
				string uiWsdlAttribute = uiModelHandler.getUiWsdlAttribute(propID, modelName);
				string uiAttribute = uiModelHandler.getUiAttribute(propID, modelName);
				attribute = "NotSupported";
				if ((uiWsdlAttribute != null && uiWsdlAttribute.Equals("ReadOnly")) || (uiAttribute != null && uiAttribute.Equals("ReadOnly")))
				{
					attribute = "ReadOnly";
				}
				if ((uiWsdlAttribute != null && uiWsdlAttribute.Equals("ReadWrite")) || (uiAttribute != null && uiAttribute.Equals("ReadWrite")))
				{
					attribute = "ReadWrite";
				}
			}
			else if (hashtable != null && hashtable.ContainsKey("wsdl"))
			{
				attribute = uiModelHandler.getUiWsdlAttribute(propID, modelName);
			}
			else
			{
				attribute = uiModelHandler.getUiAttribute(propID, modelName);
			}
			// A null from the "wsdl" lookup or the default lookup becomes OP_INVALID_PARAMETER.
			if (attribute != null)
			{
				return new RequestResult(attribute);
			}
			return new ErrorResult(Operator_Fields.OP_INVALID_PARAMETER);
		}
	}
}
