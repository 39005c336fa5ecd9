/*
 * Maps nested counter XML onto plain classes for XmlSerializer, each property bound to the child
 * element named in its XmlElement attribute. When their element is absent, class-typed properties
 * stay null, uint? counters stay null and plain uint counters read 0, so readers must check each
 * level before use. AccountingCounter and AccountingGeneralCounter are two separate trees that
 * reuse element names such as accounting_writing_counter with different classes, so the parent's
 * declared type decides how a child is parsed. The fourteen paper sizes appear twice, once with
 * coverage bands and once with color modes.
 */
using System.Xml.Serialization;

namespace OBROVIK.Utility.DomainModel.Counters.TMMSCounterDefinition
{
    /// <summary>
    /// Groups coverage figures by job kind plus a per-paper-size breakdown; full_color_copy and
    /// color_printer use the high/middle/low shape, which size_counter repeats for each size.
    /// </summary>
    public class AccountingColorCoverageCounter
    {

        [XmlElement("full_color_copy")]
        public AccountingColorCoverageCounterColor full_color_copy { get; set; }

        [XmlElement("color_printer")]
        public AccountingColorCoverageCounterColor color_printer { get; set; }

        /// <summary>
        /// Uses the coverage variant of the size breakdown, not AccountingPrintPaperSizeCounter, so
        /// each size here carries high/middle/low bands rather than color modes.
        /// </summary>
        [XmlElement("size_counter")]
        public AccountingColorCoveragePaperSizeCounter size_counter { get; set; }
    }

    /// <summary>
    /// Three coverage bands for one counter; high and middle read null when their elements are
    /// missing, while low always has a value and reads 0 when its element is absent.
    /// </summary>
    public class AccountingColorCoverageCounterColor
    {

        [XmlElement("high")]
        public uint? high { get; set; }

        [XmlElement("middle")]
        public uint? middle { get; set; }

        /// <summary>
        /// Non-nullable, so a missing low element cannot be told apart from a real 0; a negative
        /// value or one above uint.MaxValue makes deserialization fail.
        /// </summary>
        [XmlElement("low")]
        public uint low { get; set; }
    }

    /// <summary>
    /// Fourteen fixed paper-size slots with the same element names as
    /// AccountingPrintPaperSizeCounter; only sizes present in the XML get an object, and the rest
    /// stay null.
    /// </summary>
    public class AccountingColorCoveragePaperSizeCounter
    {

        [XmlElement("accounting_print_a3_counter")]
        public AccountingColorCoverageCounterColor accounting_print_a3_counter { get; set; }

        [XmlElement("accounting_print_b4_counter")]
        public AccountingColorCoverageCounterColor accounting_print_b4_counter { get; set; }

        [XmlElement("accounting_print_a4_counter")]
        public AccountingColorCoverageCounterColor accounting_print_a4_counter { get; set; }

        [XmlElement("accounting_print_b5_counter")]
        public AccountingColorCoverageCounterColor accounting_print_b5_counter { get; set; }

        [XmlElement("accounting_print_a5_counter")]
        public AccountingColorCoverageCounterColor accounting_print_a5_counter { get; set; }

        [XmlElement("accounting_print_ledger_counter")]
        public AccountingColorCoverageCounterColor accounting_print_ledger_counter { get; set; }

        [XmlElement("accounting_print_folio_counter")]
        public AccountingColorCoverageCounterColor accounting_print_folio_counter { get; set; }

        [XmlElement("accounting_print_legal_counter")]
        public AccountingColorCoverageCounterColor accounting_print_legal_counter { get; set; }

        [XmlElement("accounting_print_letter_counter")]
        public AccountingColorCoverageCounterColor accounting_print_letter_counter { get; set; }

        [XmlElement("accounting_print_statement_counter")]
        public AccountingColorCoverageCounterColor accounting_print_statement_counter { get; set; }

        [XmlElement("accounting_print_other1_counter")]
        public AccountingColorCoverageCounterColor accounting_print_other1_counter { get; set; }

        [XmlElement("accounting_print_other2_counter")]
        public AccountingColorCoverageCounterColor accounting_print_other2_counter { get; set; }

        [XmlElement("accounting_print_banner1_counter")]
        public AccountingColorCoverageCounterColor accounting_print_banner1_counter { get; set; }

        [XmlElement("accounting_print_banner2_counter")]
        public AccountingColorCoverageCounterColor accounting_print_banner2_counter { get; set; }
    }

    /// <summary>
    /// Splits one paper size's count by color mode; color and single_color read null when absent,
    /// and black_and_white reads 0.
    /// </summary>
    public class AccountingColorModeCounter
    {

        [XmlElement("color")]
        public uint? color { get; set; }

        [XmlElement("single_color")]
        public uint? single_color { get; set; }

        /// <summary>
        /// Non-nullable like AccountingColorCoverageCounterColor.low, so code that sums the modes
        /// can add it without a null check but cannot detect a missing element.
        /// </summary>
        [XmlElement("black_and_white")]
        public uint black_and_white { get; set; }
    }

    /// <summary>
    /// Root of the accounting tree reached from AllCounterDetails.AccountingCounter; it gathers the
    /// total, writing, reading, per-size and coverage groups, any of which may be null.
    /// </summary>
    public class AccountingCounter
    {

        [XmlElement("accounting_print_total_counter")]
        public AccountingPrintTotalCounter AccountingPrintTotalCounter { get; set; }

        [XmlElement("accounting_writing_counter")]
        public AccountingWritingCounter AccountingWritingCounter { get; set; }

        [XmlElement("accounting_reading_counter")]
        public AccountingReadingCounter AccountingReadingCounter { get; set; }

        /// <summary>
        /// The element is accounting_paper_size_counter while the property is named
        /// AccountingPrintPaperSizeCounter; the attribute, not the property name, decides what is
        /// bound.
        /// </summary>
        [XmlElement("accounting_paper_size_counter")]
        public AccountingPrintPaperSizeCounter AccountingPrintPaperSizeCounter { get; set; }

        [XmlElement("accounting_color_coverage_counter")]
        public AccountingColorCoverageCounter AccountingColorCoverageCounter { get; set; }
    }

    /// <summary>
    /// A second, more detailed tree reached from AllCounterDetails.AccountingGeneralCounter; its
    /// writing and reading children reuse AccountingCounter's element names but parse into
    /// AccountingGeneralWriterCounter and AccountingGeneralReadingCounter.
    /// </summary>
    public class AccountingGeneralCounter
    {

        [XmlElement("accounting_writing_counter")]
        public AccountingGeneralWriterCounter accounting_writing_counter { get; set; }

        [XmlElement("accounting_reading_counter")]
        public AccountingGeneralReadingCounter accounting_reading_counter { get; set; }

        [XmlElement("accounting_fax_counter")]
        public AccountingGeneralFaxCounter accounting_fax_counter { get; set; }

        [XmlElement("accounting_extended_counter")]
        public AccountingGeneralExtendedCounter accounting_extended_counter { get; set; }
    }

    /// <summary>
    /// Shared breakdown used by every slot of the general writing and reading counters; all seven
    /// fields are nullable, so a slot that reports only total leaves the other six null rather than
    /// 0.
    /// </summary>
    public class AccountingGeneralCounterType
    {

        [XmlElement("total")]
        public uint? total { get; set; }

        [XmlElement("black_and_white")]
        public uint? black_and_white { get; set; }

        /// <summary>
        /// Stored independently of full_color, two_color and single_color; nothing in this class
        /// computes or checks one from the others.
        /// </summary>
        [XmlElement("color_total")]
        public uint? color_total { get; set; }

        [XmlElement("full_color")]
        public uint? full_color { get; set; }

        [XmlElement("two_color")]
        public uint? two_color { get; set; }

        [XmlElement("single_color")]
        public uint? single_color { get; set; }

        [XmlElement("duplex")]
        public uint? duplex { get; set; }
    }

    /// <summary>
    /// A flat set of optional extended counters, each a single uint? read straight from its
    /// element; any element missing from the XML leaves its property null.
    /// </summary>
    public class AccountingGeneralExtendedCounter
    {

        [XmlElement("accounting_print_configration_counter")]
        public uint? accounting_print_configration_counter { get; set; }

        [XmlElement("accounting_print_stapled_sets_counter")]
        public uint? accounting_print_stapled_sets_counter { get; set; }

        [XmlElement("accounting_print_linear_feet_counter")]
        public uint? accounting_print_linear_feet_counter { get; set; }

        /// <summary>
        /// The level1, level2 and level3 page counters are three independent values; this class
        /// neither ranks nor combines them.
        /// </summary>
        [XmlElement("accounting_print_level1_pages_counter")]
        public uint? accounting_print_level1_pages_counter { get; set; }

        [XmlElement("accounting_print_level2_pages_counter")]
        public uint? accounting_print_level2_pages_counter { get; set; }

        [XmlElement("accounting_print_level3_pages_counter")]
        public uint? accounting_print_level3_pages_counter { get; set; }

        [XmlElement("accounting_print_color_usage_professional_counter")]
        public uint? accounting_print_color_usage_professional_counter { get; set; }

        [XmlElement("accounting_print_color_usage_professional_accent_counter")]
        public uint? accounting_print_color_usage_professional_accent_counter { get; set; }

        [XmlElement("accounting_print_color_usage_office_counter")]
        public uint? accounting_print_color_usage_office_counter { get; set; }

        [XmlElement("accounting_print_color_usage_office_accent_counter")]
        public uint? accounting_print_color_usage_office_accent_counter { get; set; }
    }

    /// <summary>
    /// Counts of sent and received faxes, each null when its element is omitted.
    /// </summary>
    public class AccountingGeneralFaxCounter
    {

        [XmlElement("accounting_fax_sent_counter")]
        public uint? accounting_fax_sent_counter { get; set; }

        [XmlElement("accounting_fax_received_counter")]
        public uint? accounting_fax_received_counter { get; set; }
    }

    /// <summary>
    /// Scan counters by destination, each using the shared AccountingGeneralCounterType breakdown,
    /// so scans report the same total, color and duplex fields as prints.
    /// </summary>
    public class AccountingGeneralReadingCounter
    {

        [XmlElement("accounting_scan_total_counter")]
        public AccountingGeneralCounterType accounting_scan_total_counter { get; set; }

        [XmlElement("accounting_scan_copy_counter")]
        public AccountingGeneralCounterType accounting_scan_copy_counter { get; set; }

        [XmlElement("accounting_scan_fax_counter")]
        public AccountingGeneralCounterType accounting_scan_fax_counter { get; set; }

        [XmlElement("accounting_scan_email_counter")]
        public AccountingGeneralCounterType accounting_scan_email_counter { get; set; }

        [XmlElement("accounting_scan_net_counter")]
        public AccountingGeneralCounterType accounting_scan_net_counter { get; set; }

        [XmlElement("accounting_scan_usage_counter")]
        public AccountingGeneralCounterType accounting_scan_usage_counter { get; set; }
    }

    /// <summary>
    /// Print counters by source, in nine slots that each carry the AccountingGeneralCounterType
    /// breakdown; a slot absent from the XML is a null reference, not an object full of nulls.
    /// </summary>
    public class AccountingGeneralWriterCounter
    {

        [XmlElement("accounting_print_total_counter")]
        public AccountingGeneralCounterType accounting_print_total_counter { get; set; }

        [XmlElement("accounting_print_printer_counter")]
        public AccountingGeneralCounterType accounting_print_printer_counter { get; set; }

        [XmlElement("accounting_print_copy_counter")]
        public AccountingGeneralCounterType accounting_print_copy_counter { get; set; }

        [XmlElement("accounting_print_fax_counter")]
        public AccountingGeneralCounterType accounting_print_fax_counter { get; set; }

        [XmlElement("accounting_print_other_counter")]
        public AccountingGeneralCounterType accounting_print_other_counter { get; set; }

        [XmlElement("accounting_print_large_counter")]
        public AccountingGeneralCounterType accounting_print_large_counter { get; set; }

        [XmlElement("accounting_print_usage_counter")]
        public AccountingGeneralCounterType accounting_print_usage_counter { get; set; }

        [XmlElement("accounting_print_double_click_counter")]
        public AccountingGeneralCounterType accounting_print_double_click_counter { get; set; }

        [XmlElement("accounting_print_developments_counter")]
        public AccountingGeneralCounterType accounting_print_developments_counter { get; set; }
    }

    /// <summary>
    /// Per-paper-size page counts split by color mode, bound from accounting_paper_size_counter
    /// under AccountingCounter; its fourteen slots match AccountingColorCoveragePaperSizeCounter
    /// name for name.
    /// </summary>
    public class AccountingPrintPaperSizeCounter
    {

        [XmlElement("accounting_print_a3_counter")]
        public AccountingColorModeCounter accounting_print_a3_counter { get; set; }

        [XmlElement("accounting_print_b4_counter")]
        public AccountingColorModeCounter accounting_print_b4_counter { get; set; }

        [XmlElement("accounting_print_a4_counter")]
        public AccountingColorModeCounter accounting_print_a4_counter { get; set; }

        [XmlElement("accounting_print_b5_counter")]
        public AccountingColorModeCounter accounting_print_b5_counter { get; set; }

        [XmlElement("accounting_print_a5_counter")]
        public AccountingColorModeCounter accounting_print_a5_counter { get; set; }

        [XmlElement("accounting_print_ledger_counter")]
        public AccountingColorModeCounter accounting_print_ledger_counter { get; set; }

        [XmlElement("accounting_print_folio_counter")]
        public AccountingColorModeCounter accounting_print_folio_counter { get; set; }

        [XmlElement("accounting_print_legal_counter")]
        public AccountingColorModeCounter accounting_print_legal_counter { get; set; }

        [XmlElement("accounting_print_letter_counter")]
        public AccountingColorModeCounter accounting_print_letter_counter { get; set; }

        [XmlElement("accounting_print_statement_counter")]
        public AccountingColorModeCounter accounting_print_statement_counter { get; set; }

        [XmlElement("accounting_print_other1_counter")]
        public AccountingColorModeCounter accounting_print_other1_counter { get; set; }

        [XmlElement("accounting_print_other2_counter")]
        public AccountingColorModeCounter accounting_print_other2_counter { get; set; }

        [XmlElement("accounting_print_banner1_counter")]
        public AccountingColorModeCounter accounting_print_banner1_counter { get; set; }

        [XmlElement("accounting_print_banner2_counter")]
        public AccountingColorModeCounter accounting_print_banner2_counter { get; set; }
    }

    /// <summary>
    /// Wraps a single non-nullable total inside a counter element; a missing counter element reads
    /// as 0, while a missing accounting_print_total_counter element leaves the whole object null.
    /// </summary>
    public class AccountingPrintTotalCounter
    {

        [XmlElement("counter")]
        public uint Counter { get; set; }
    }

    /// <summary>
    /// Scan counts for fax, copy and other as plain optional numbers, unlike the per-slot breakdown
    /// of AccountingGeneralReadingCounter.
    /// </summary>
    public class AccountingReadingCounter
    {

        [XmlElement("accounting_scan_fax_counter")]
        public uint? accounting_scan_fax_counter { get; set; }

        [XmlElement("accounting_scan_copy_counter")]
        public uint? accounting_scan_copy_counter { get; set; }

        [XmlElement("accounting_scan_other_counter")]
        public uint? accounting_scan_other_counter { get; set; }
    }

    /// <summary>
    /// Print counts split by job kind and color, plus 1-sided and 2-sided duplex counts; all eight
    /// are nullable and read null when absent.
    /// </summary>
    public class AccountingWritingCounter
    {

        [XmlElement("accounting_print_fullcolor_copy_counter")]
        public uint? accounting_print_fullcolor_copy_counter { get; set; }

        [XmlElement("accounting_print_single_color_copy_counter")]
        public uint? accounting_print_single_color_copy_counter { get; set; }

        [XmlElement("accounting_print_color_printer_counter")]
        public uint? accounting_print_color_printer_counter { get; set; }

        [XmlElement("accounting_print_black_and_white_copy_counter")]
        public uint? accounting_print_black_and_white_copy_counter { get; set; }

        [XmlElement("accounting_print_black_and_white_printer_counter")]
        public uint? accounting_print_black_and_white_printer_counter { get; set; }

        [XmlElement("accounting_print_black_and_white_fax_counter")]
        public uint? accounting_print_black_and_white_fax_counter { get; set; }

        /// <summary>
        /// The 1-sided and 2-sided values come from separate elements; nothing here adds them
        /// together or compares them with the color counts above.
        /// </summary>
        [XmlElement("accounting_print_duplex_1sided_counter")]
        public uint? accounting_print_duplex_1sided_counter { get; set; }

        [XmlElement("accounting_print_duplex_2sided_counter")]
        public uint? accounting_print_duplex_2sided_counter { get; set; }
    }
}
