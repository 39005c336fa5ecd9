namespace OBROVIK.AccessDevice.DeviceController.Convertors
{
    using System;
    using System.Collections.Generic;
    using System.Reflection;
    using System.Xml;

	using Core.Services.Soap.DeviceSettingManagement.PanelSettings;
	using Extensions;

	using OBROVIK.Utility.Common.Log;

	using static OBROVIK.AccessDevice.DeviceController.KmwsDeviceController;

	using Microsoft.Extensions.Logging;

	/// <summary>
	/// Converter. Converts FUNCTION_KEY_ASSIGN_ITEM_ENTRY  to a collection of function key information.
	/// </summary>
	/// <remarks>Related parameter name of convertor: convertor: "AvailableFunctionKeysConvertor"</remarks>
	internal class AvailableFunctionKeysConvertor : IPropertyConvertor
	{
		private static readonly ILogger<AvailableFunctionKeysConvertor> logger = Logger.Create<AvailableFunctionKeysConvertor>();

		/// <summary>
		/// Maps core item type names to UI names, and is used for every item type other than
		/// PROGRAM and APPLICATION.
		/// </summary>
		private readonly Dictionary<string, string> _vo2UI = new Dictionary<string, string>();

		private KmwsProperty _torlelinProperty;
		#region IPropertyConvertor Members
		/// <summary>
		/// Initializes the converter. Reads the mapping of core values to ui values.
		/// </summary>
		/// <param name="convertorData">List of child properties. Copied from convertor-data of device_settings.xml</param>
		/// <param name="torlelinProperty">Parameter description. Used to determine the parameter type</param>
		public void Initialize(List<XmlNode> convertorData, KmwsProperty torlelinProperty)
		{
			for (int i = 0; i < convertorData.Count; i++)
			{
				try
				{
					XmlNode convertorNode = convertorData[i];
					if (convertorNode.Attributes != null)
					{
						string target = convertorNode.Attributes.GetNamedItem("vo").Value;
						string key = convertorNode.Attributes.GetNamedItem("ui").Value;
						// A repeated vo value overwrites the earlier mapping.
						this._vo2UI[target] = key;
					}
				}
				catch (Exception e)
				{
					logger.LogError("Exception while initializing MapEnumConvertor", e);
				}
			}
			_torlelinProperty = torlelinProperty;
		}
		/// <summary>
		/// Converts the object from the core format to the ui format. 
		/// </summary>
		/// <param name="value">object in core format</param>
		/// <returns>properly converted object value</returns>
		public object Vo2Ui(object value)
		{
			// Always three slots, one for each function key. If any step fails, the remaining
			// slots stay null.
			var returnedValue = new List<KeyValuePair<string, string>>[3];

			try
			{
				var capability_entry = value as FUNCTION_KEY_ASSIGN_ITEM_INFORMATION_CAPABILITY_ENTRY;

				returnedValue[0] = this.getList_ofAvailableFunctionkeys(capability_entry.function_key1);
				returnedValue[1] = this.getList_ofAvailableFunctionkeys(capability_entry.function_key2);
				returnedValue[2] = this.getList_ofAvailableFunctionkeys(capability_entry.function_key3);
			}
			catch (Exception e)
			{
				logger.LogError("Exception in Vo2Ui()", e);
			}
			return returnedValue;
		}

		private List<KeyValuePair<string, string>> getList_ofAvailableFunctionkeys(FUNCTION_KEY_ASSIGN_ITEM_ENTRY[] capability_entryList)
		{
			var result = new List<KeyValuePair<string, string>>();

			string key = null;
			foreach (var capability_entry in capability_entryList)
			{
				// A missing item type gives null and ToString then throws. That error is caught in
				// Vo2Ui and stops filling the slots.
				key = this.GetPropertyValue(capability_entry, "item_type").ToString();

				switch (key)
				{
					case "PROGRAM":
						result.Add(new KeyValuePair<string, string>("PROGRAM", this.GetPropertyValue(capability_entry, "program_id").ToString()));
						break;

					case "APPLICATION":
						result.Add(new KeyValuePair<string, string>("APPLICATION", this.GetPropertyValue(capability_entry, "application_id").ToString()));
						break;

					default:
						// An item type with no mapping throws KeyNotFoundException.
						result.Add(new KeyValuePair<string, string>(this._vo2UI[key], string.Empty));
						break;
				}
			}
			return result;
		}

		private object GetPropertyValue(object value, string propertyName)
		{
			try
			{
				var specifiedPropertyName = propertyName + "Specified";
				var sourcePropertyInfo = value.GetType().GetProperty(propertyName);
				var sourceSpecifiedPropertyInfo = value.GetType().GetProperty(specifiedPropertyName);

				var process = true;
				if (sourceSpecifiedPropertyInfo != null)
					process = Boolean.Parse(sourceSpecifiedPropertyInfo.GetValue(value, null).ToString());

				if (process)
					return sourcePropertyInfo.GetValue(value, null);
			}
			catch
			{
				return null;
			}
			return null;
		}

		/// <summary>
		/// Converts the object from the ui format to the core
		/// </summary>
		/// <param name="value">object in ui format</param>
		/// <returns>value</returns>
		public object Ui2Vo(object value)
		{
			return null; // it's not supposed to be converted back
		}
		#endregion
	}
}
