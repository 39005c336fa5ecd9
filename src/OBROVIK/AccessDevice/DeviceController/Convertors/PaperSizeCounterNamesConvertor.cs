/*
 * Produces display labels for the paper sizes present in an accounting print paper-size counter
 * record. Vo2Ui checks the same fourteen counters in the same order as PaperSizeCounterConvertor
 * and adds a label only when a counter is not null. As a result the labels line up index by index
 * with that converter's totals. Ui2Vo returns its input unchanged.
 */
using System;
using System.Xml;
using System.Collections;
using OBROVIK.AccessDevice.DeviceController.Core.Services.Soap.LogManagement.CouterInformation;
using OBROVIK.AccessDevice.DeviceController.Types;
using OBROVIK.Utility.Common.Log;
using Microsoft.Extensions.Logging;

namespace OBROVIK.AccessDevice.DeviceController.Convertors
{
	/// <summary>
	/// Converter object used to convert between VO/UI for paper size counter name
	/// </summary>
	internal class PaperSizeCounterNamesConvertor : IPropertyConvertor
	{
        /// <summary>
        /// These are the labels shown for each counter. Only whether a counter is present is read,
        /// never its counts.
        /// </summary>
        private const string A3 = "A3";
		private const string B4 = "B4";
		private const string A4 = "A4";
		private const string B5 = "B5";
		private const string A5 = "A5";
		private const string LEDGER = "Ledger";
		private const string FOLIO = "Folio";
		private const string LEGAL = "Legal";
		private const string LETTER = "Letter";
		private const string STATEMENT = "Statement";
		private const string OTHER1 = "Other1";
		private const string OTHER2 = "Other2";
		private const string BANNER1 = "Banner1";
		private const string BANNER2 = "Banner2";

		/// <summary>
		/// Initialize the converter
		/// </summary>
		/// <param name="convertorData">unused</param>
		public void Initialize(System.Collections.Generic.List<XmlNode> convertorData, KmwsDeviceController.KmwsProperty torlelinProperty)
		{
		}
	
		/// <summary>
		/// Converts from VO to UI
		/// </summary>
		/// <param name="value">VO object</param>
		/// <returns>UI object</returns>
		public object Vo2Ui(object value)
		{
			if (value == null) { return null; }

			var vo = value as ACCOUNTING_PRINT_PAPER_SIZE_COUNTER_ENTRY;
			// Null input or an object of any other type returns null.
			if (vo == null) { return null; }

			ArrayList list = new ArrayList();

			if (vo.accounting_print_a3_counter != null)
				list.Add(A3);
			if (vo.accounting_print_b4_counter != null)
				list.Add(B4);
			if (vo.accounting_print_a4_counter != null)
				list.Add(A4);
			if (vo.accounting_print_b5_counter != null)
				list.Add(B5);
			if (vo.accounting_print_a5_counter != null)
				list.Add(A5);
			// The banner labels come right after A5 to mirror the totals list. Moving them here
			// alone would misalign labels and totals.
			if (vo.accounting_print_banner1_counter != null)
				list.Add(BANNER1);
			if (vo.accounting_print_banner2_counter != null)
				list.Add(BANNER2);
			if (vo.accounting_print_folio_counter != null)
				list.Add(FOLIO);
			if (vo.accounting_print_ledger_counter != null)
				list.Add(LEDGER);
			if (vo.accounting_print_legal_counter != null)
				list.Add(LEGAL);
			if (vo.accounting_print_letter_counter != null)
				list.Add(LETTER);
			if (vo.accounting_print_statement_counter != null)
				list.Add(STATEMENT);
			if (vo.accounting_print_other1_counter != null)
				list.Add(OTHER1);
			if (vo.accounting_print_other2_counter != null)
				list.Add(OTHER2);

			return list;
		}
		
		/// <summary>
		/// Converts from UI to VO
		/// </summary>
		/// <param name="value">UI object</param>
		/// <returns>VO object</returns>
		public object Ui2Vo(object value)
		{
			// Labels are read-only, so the value is handed back unchanged.
			return value;
		}
	}
}
