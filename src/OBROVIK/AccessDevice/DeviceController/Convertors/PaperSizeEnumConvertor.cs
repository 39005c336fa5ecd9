using System;
using System.Xml;
using System.Collections.Generic;
using OBROVIK.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.DeviceSettings;
using OBROVIK.AccessDevice.DeviceController.Types;
using OBROVIK.Utility.Common.Log;
using Microsoft.Extensions.Logging;

namespace OBROVIK.AccessDevice.DeviceController.Convertors
{
	/// <summary>
	/// Converter object used to convert between VO/UI for DefaultPaperSize
	/// </summary>
	internal class PaperSizeEnumConvertor : IPropertyConvertor
	{
		private static readonly ILogger<PaperSizeEnumConvertor> logger = Logger.Create<PaperSizeEnumConvertor>();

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
					if (node.Attributes != null)
					{
						string voKey = node.Attributes.GetNamedItem("vo").Value;
						string uiValue = node.Attributes.GetNamedItem("ui").Value;
						_vo2UI[voKey] = uiValue;
					}
				}

				catch (Exception ex)
				{
					logger.LogError("Initialize Exception while initializing PaperSizeEnumConvertor", ex);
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
			// A null value or a value of another type makes vo null, and null is returned.
			ORIGINAL_SIZE_TYPE_CAPABILITY_ENTRY vo = value as ORIGINAL_SIZE_TYPE_CAPABILITY_ENTRY;
			if (vo == null)
			{
				return null;
			}

			return getList_ofAvailablePaperSizes(vo.original_size);
		}

		//helper function
		private List<string> getList_ofAvailablePaperSizes(ORIGINAL_SIZE_TYPE[] original_sizeField)
		{
			List<string> result = new List<string>();
			foreach (ORIGINAL_SIZE_TYPE value in original_sizeField)
			{
				string voKey = value.ToString();
				// Sizes with no configured label are logged and left out, so the list can be
				// shorter than the device's capability list.
				if (_vo2UI.ContainsKey(voKey))
				{
					result.Add(_vo2UI[voKey]);
				}
				else
				{
					logger.LogError("getList_ofAvailablePaperSizes cannot find entry={0} in the _vo2UI array", voKey);
				}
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
            // Capabilities are read-only, so there is nothing to write back.
            return null;
		}

	}
}
