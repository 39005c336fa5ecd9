/*
 * Decides whether two device counter snapshots match by comparing sixteen counter fields: totals
 * for black and white, copies, prints, scans, full colour and single colour, the three full-colour
 * levels, scans by copier, fax and other, and the copier and printer black-and-white counts.
 * Fields of DeviceCounters not named in the condition do not affect the result.
 */
using System;
using OBROVIK.Utility.DomainModel.Device;

namespace OBROVIK.DataAccess.Data.Device.Helpers
{
    internal class GeneralCountersComparer
    {
        internal static bool AreEqual(DeviceCounters one, DeviceCounters another)
        {
            // If either argument is null the result is false, including when both are null.
            if (one != null && another != null)
            {
                // Every listed field must compare equal; one difference anywhere makes the method
                // return false.
                if (one.TotalBlackWhiteResult == another.TotalBlackWhiteResult &&
               one.TotalCopierPagesResult == another.TotalCopierPagesResult &&
               one.FaxBlackAndWhite == another.FaxBlackAndWhite &&
               one.TotalPrintedPagesResult == another.TotalPrintedPagesResult &&
               one.TotalTotal == another.TotalTotal &&
               one.TotalScannedPagesResult == another.TotalScannedPagesResult &&
               // Total color printed
               one.TotalFullColorResult == another.TotalFullColorResult &&
               // 3 levels of full coloured printed
               one.FullColorPrintedPagesLevel1 == another.FullColorPrintedPagesLevel1 &&
               one.FullColorPrintedPagesLevel2 == another.FullColorPrintedPagesLevel2 &&
               one.FullColorPrintedPagesLevel3 == another.FullColorPrintedPagesLevel3 &&
               // Single color
               one.TotalSingleColorResult == another.TotalSingleColorResult &&
               // Scans for copy, fax and other
               one.CopierTotalScaned == another.CopierTotalScaned &&
               one.FaxTotalScaned == another.FaxTotalScaned &&
               one.OtherTotalScaned == another.OtherTotalScaned &&
               // Additional ratio divider params
               one.CopierBlackAndWhite == another.CopierBlackAndWhite &&
               one.PrinterBlackAndWhite == another.PrinterBlackAndWhite)
                {
                    return true;
                }
            }
            
            return false;
        }
    }
}
