/*
 * Reduces an accounting print paper-size counter record to a list of per-size totals for the UI.
 * Vo2Ui walks fourteen size counters in a fixed order and skips any that are null. For each
 * counter present it adds the sum of its black-and-white, color and single-color counts. The order
 * and skip rule match PaperSizeCounterNamesConvertor, so index i here and index i there describe
 * the same size when both read the same record. Ui2Vo passes its input back untouched.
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
	/// Converter object used to convert between VO/UI for paper size counter
	/// </summary>
	internal class PaperSizeCounterConvertor : IPropertyConvertor
	{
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
			// Any object other than ACCOUNTING_PRINT_PAPER_SIZE_COUNTER_ENTRY gives null, not an
			// empty list.
			if (vo == null) { return null; }

			// This is an untyped ArrayList of boxed ints. With every counter null the result is an
			// empty list, not null.
			ArrayList list = new ArrayList();

			// Example: an A3 counter with black_and_white 10, color 5 and single_color 2 adds 17.
			// The cast to int is applied after the three values are added.
			if (vo.accounting_print_a3_counter != null)
				list.Add((int)(vo.accounting_print_a3_counter.black_and_white + vo.accounting_print_a3_counter.color + vo.accounting_print_a3_counter.single_color));
			if (vo.accounting_print_b4_counter != null)
				list.Add((int)(vo.accounting_print_b4_counter.black_and_white + vo.accounting_print_b4_counter.color + vo.accounting_print_b4_counter.single_color));
			if (vo.accounting_print_a4_counter != null)
				list.Add((int)(vo.accounting_print_a4_counter.black_and_white + vo.accounting_print_a4_counter.color + vo.accounting_print_a4_counter.single_color));
			if (vo.accounting_print_b5_counter != null)
				list.Add((int)(vo.accounting_print_b5_counter.black_and_white + vo.accounting_print_b5_counter.color + vo.accounting_print_b5_counter.single_color));
			if (vo.accounting_print_a5_counter != null)
				list.Add((int)(vo.accounting_print_a5_counter.black_and_white + vo.accounting_print_a5_counter.color + vo.accounting_print_a5_counter.single_color));
			// The banner sizes follow A5 here rather than sitting at the end. Keep this order in
			// step with the names convertor, or totals and labels shift against each other.
			if (vo.accounting_print_banner1_counter != null)
				list.Add((int)(vo.accounting_print_banner1_counter.black_and_white + vo.accounting_print_banner1_counter.color + vo.accounting_print_banner1_counter.single_color));
			if (vo.accounting_print_banner2_counter != null)
				list.Add((int)(vo.accounting_print_banner2_counter.black_and_white + vo.accounting_print_banner2_counter.color + vo.accounting_print_banner2_counter.single_color));
			if (vo.accounting_print_folio_counter != null)
				list.Add((int)(vo.accounting_print_folio_counter.black_and_white + vo.accounting_print_folio_counter.color + vo.accounting_print_folio_counter.single_color));
			if (vo.accounting_print_ledger_counter != null)
				list.Add((int)(vo.accounting_print_ledger_counter.black_and_white + vo.accounting_print_ledger_counter.color + vo.accounting_print_ledger_counter.single_color));
			if (vo.accounting_print_legal_counter != null)
				list.Add((int)(vo.accounting_print_legal_counter.black_and_white + vo.accounting_print_legal_counter.color + vo.accounting_print_legal_counter.single_color));
			if (vo.accounting_print_letter_counter != null)
				list.Add((int)(vo.accounting_print_letter_counter.black_and_white + vo.accounting_print_letter_counter.color + vo.accounting_print_letter_counter.single_color));
			if (vo.accounting_print_statement_counter != null)
				list.Add((int)(vo.accounting_print_statement_counter.black_and_white + vo.accounting_print_statement_counter.color + vo.accounting_print_statement_counter.single_color));
			if (vo.accounting_print_other1_counter != null)
				list.Add((int)(vo.accounting_print_other1_counter.black_and_white + vo.accounting_print_other1_counter.color + vo.accounting_print_other1_counter.single_color));
			if (vo.accounting_print_other2_counter != null)
				list.Add((int)(vo.accounting_print_other2_counter.black_and_white + vo.accounting_print_other2_counter.color + vo.accounting_print_other2_counter.single_color));

			return list;
		}
		
		/// <summary>
		/// Converts from UI to VO
		/// </summary>
		/// <param name="value">UI object</param>
		/// <returns>VO object</returns>
		public object Ui2Vo(object value)
		{
			// There is no reverse conversion: the UI value is returned as given, so the caller
			// gets its own object back.
			return value;
		}
	}
}
