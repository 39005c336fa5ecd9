using System;
using System.Xml;
using System.Collections.Generic;
using OBROVIK.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.DeviceSettings;
using DISPLAY_LANGUAGE_TYPE = OBROVIK.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.UserList.DISPLAY_LANGUAGE_TYPE;
using OBROVIK.AccessDevice.DeviceController.Types;
using OBROVIK.Utility.Common.Log;
using Microsoft.Extensions.Logging;

namespace OBROVIK.AccessDevice.DeviceController.Convertors
{
	/// <summary>
	/// Converter object used to convert between VO/UI for PrimaryOCRLanguage
	/// </summary>
	internal class PrimaryOCRLanguageConverter : IPropertyConvertor
	{
		private static readonly ILogger<PrimaryOCRLanguageConverter> logger = Logger.Create<PrimaryOCRLanguageConverter>();

		private readonly Dictionary<string, string> _vo2UI = new Dictionary<string, string>();
		private KmwsDeviceController.KmwsProperty _torlelinProperty;

		/// <summary>
		/// Initialize the Converter and sets up the vo to UI dictionary
		/// </summary>
		/// <param name="convertorData">list of configuration settings read from the converter configuration file</param>
		/// <param name="torlelinProperty">this property</param>
		public void Initialize(List<XmlNode> convertorData, KmwsDeviceController.KmwsProperty torlelinProperty)
		{
			// set up the VO/UI dictionary
			for (int i = 0; i < convertorData.Count; i++)
			{
				try
				{
					XmlNode node = convertorData[i];
					// A node missing "vo" or "ui" is logged and skipped; a duplicate vo key
					// overwrites the earlier one.
					if (node.Attributes != null)
					{
						string voKey = node.Attributes.GetNamedItem("vo").Value;
						string uiValue = node.Attributes.GetNamedItem("ui").Value;
						_vo2UI[voKey] = uiValue;
					}
				}

				catch (Exception ex)
				{
					logger.LogError("Exception while initializing PrimaryOCRLanguageConverter", ex);
				}
			}
			_torlelinProperty = torlelinProperty;
		}

		/// <summary>
		/// Converts value from VO to UI type
		/// </summary>
		/// <param name="value">the list of values defined by DeviceClient</param>
		/// <returns>The list of values defined by UI</returns>
		public object Vo2Ui(object value)
		{
			// A null value or one of another type makes vo null, and the next line throws.
			DISPLAY_LANGUAGE_TYPE_CAPABILITY_ENTRY vo = value as DISPLAY_LANGUAGE_TYPE_CAPABILITY_ENTRY;

			return getList_ofAvailableOCRLanguage(vo.display_language);
		}

		//helper function
		private List<string> getList_ofAvailableOCRLanguage(DISPLAY_LANGUAGE_TYPE[] ocrlanguage)
		{
			List<string> result = new List<string>();
			foreach (DISPLAY_LANGUAGE_TYPE value in ocrlanguage)
			{
				// Unlike PaperSizeEnumConvertor there is no ContainsKey check, so a language with
				// no configured label throws KeyNotFoundException.
				result.Add(_vo2UI[value.ToString()]);
			}
			return result;
		}

		/// <summary>
		/// Do not support
		/// Converts value from UI to VO type
		/// </summary>
		/// <param name="value">the list of values defined by UI</param>
		/// <returns>The list of values defined by DeviceClient</returns>
		public object Ui2Vo(object value)
		{
			// The language list is read-only, so there is nothing to write back.
			return null;
		}

	}
}
