/*
 * Translates cassette paper-confirmation settings between the device's
 * CASSETTE_PAPER_SETTING_CONFIRMATION_ENTRY records and InputPaperConfirmation UI records. Vo2Ui
 * turns a sequence of device entries into an array of UI records that use the "On"/"Off" strings
 * below. Ui2Vo rebuilds device entries from those UI records and marks each field it fills as
 * specified. Initialize only keeps the property reference.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Xml;
using OBROVIK.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.DeviceSettings;
using OBROVIK.AccessDevice.DeviceController.Types;
using OBROVIK.Utility.Common.Log;
using Microsoft.Extensions.Logging;
using ON_OFF_TYPE = OBROVIK.AccessDevice.DeviceController.Core.Services.Soap.AuthenticationAuthorization.ON_OFF_TYPE;

namespace OBROVIK.AccessDevice.DeviceController.Convertors
{
	/// <summary>
	/// Converter object used to convert between VO/UI for PaperConfirmation object
	/// </summary>
	internal class PaperConfirmationConvertor : IPropertyConvertor
	{
		/// <summary>
		/// These are the UI strings for ON_OFF_TYPE. Ui2Vo compares exactly against
		/// CONFIRMATION_VALUE_ON, so these are the values the UI must send back.
		/// </summary>
		private const string CONFIRMATION_VALUE_ON = "On";
		private const string CONFIRMATION_VALUE_OFF = "Off";

		/// <summary>
		/// Property this converter was initialized with
		/// </summary>
		private KmwsDeviceController.KmwsProperty torlelinProperty;

		/// <summary>
		/// Initialize the converter
		/// </summary>
		/// <param name="convertorData">unused</param>
		public void Initialize(List<XmlNode> convertorData, KmwsDeviceController.KmwsProperty torlelinProperty)
		{
			this.torlelinProperty = torlelinProperty;
		}

		/// <summary>
		/// Converts from VO to UI
		/// </summary>
		/// <param name="value">VO object</param>
		/// <returns>UI object</returns>
		public object Vo2Ui(object value)
		{
			if (value == null) { return null; }

			IEnumerable vo = value as IEnumerable;
			// A value that is not a sequence yields null rather than an empty array.
			if (vo == null) { return null; }

			List<InputPaperConfirmation> inputPaperInfoValid = new List<InputPaperConfirmation>();

			foreach (CASSETTE_PAPER_SETTING_CONFIRMATION_ENTRY nodevalue in vo)
			{
				InputPaperConfirmation inputPaperInfo = new InputPaperConfirmation();
				if (nodevalue.setting_confirmationSpecified)
				{
					// ON becomes "On" and every other member becomes "Off". An unspecified flag
					// leaves Paperconfirmation at its default, but the record is still added, so
					// the output has one item per input entry.
					inputPaperInfo.Paperconfirmation = (nodevalue.setting_confirmation == ON_OFF_TYPE.ON) ? CONFIRMATION_VALUE_ON : CONFIRMATION_VALUE_OFF;
				}
				if (nodevalue.cassette_typeSpecified)
				{
					inputPaperInfo.Cassette = nodevalue.cassette_type.ToString();
				}
				inputPaperInfoValid.Add(inputPaperInfo);
			}

			return inputPaperInfoValid.ToArray();
		}

		/// <summary>
		/// Converts from UI to VO
		/// </summary>
		/// <param name="value">UI object</param>
		/// <returns>VO object</returns>
		public object Ui2Vo(object value)
		{
			if (value == null) { return null; }

			var ui = value as IEnumerable;
			if (ui == null) { return null; }

			List<CASSETTE_PAPER_SETTING_CONFIRMATION_ENTRY> features = new List<CASSETTE_PAPER_SETTING_CONFIRMATION_ENTRY>();
			foreach (InputPaperConfirmation features_entry in ui)
			{
				CASSETTE_PAPER_SETTING_CONFIRMATION_ENTRY entry = new CASSETTE_PAPER_SETTING_CONFIRMATION_ENTRY();
				// Records with no confirmation text are skipped, so the device array can be
				// shorter than the UI list. The cassette is parsed only for records that are kept.
				if (!string.IsNullOrEmpty(features_entry.Paperconfirmation))
				{
					// The cassette text is upper-cased and its spaces become underscores before it
					// is matched to a CASSETTE_TYPE member name, e.g. "Cassette 1" becomes
					// "CASSETTE_1". Text that matches no member makes Enum.Parse throw.
					entry.cassette_type = (CASSETTE_TYPE)Enum.Parse(typeof(CASSETTE_TYPE), features_entry.Cassette.ToUpper().Replace(" ", "_"));
					entry.cassette_typeSpecified = true;

					// Only the exact string "On" maps to ON; any other non-empty text, including
					// "on", becomes OFF.
					entry.setting_confirmation = (features_entry.Paperconfirmation == CONFIRMATION_VALUE_ON) ? ON_OFF_TYPE.ON : ON_OFF_TYPE.OFF;
					entry.setting_confirmationSpecified = true;

					features.Add(entry);
				}
			}

			return features.ToArray();
		}
	}
}
