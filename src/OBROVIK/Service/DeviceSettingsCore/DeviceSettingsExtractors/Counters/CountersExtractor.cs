/*
 * Builds one DeviceCounters snapshot from the results of a read, keyed by property id. The total
 * gates everything: without it the method logs and returns null. Otherwise the function vectors
 * fill the copier, printer, fax and scan counters by position, and the Sum helper adds these into
 * totals. The paper size vectors are then matched pairwise and written into the per-size
 * properties by name through reflection.
 */
using Microsoft.Extensions.Logging;
using OBROVIK.AccessDevice.DeviceController;
using OBROVIK.AccessDevice.DeviceController.Extensions;
using OBROVIK.Service.DeviceSettingsCore.DeviceSettingsExtractors.Abstract;
using OBROVIK.Utility.DomainModel.Device;
using System;
using System.Collections;
using System.Collections.Concurrent;
using System.Collections.Generic;

namespace OBROVIK.Service.DeviceSettingsCore.DeviceSettingsExtractors.Counters
{
    /// <summary>
    /// Reads the page counters of a device over its counter information service (the property map
    /// ids 2105001-2105005): the total, the printed pages by function, the scanned pages by function
    /// and the printed pages per paper size, and adds up the totals the counter tracking compares.
    /// Returns null when the total cannot be read.
    /// </summary>
    public class CountersExtractor : ParallelPropertiesExtractor<DeviceCounters>
    {
        private const int TotalCounter = 2105001;
        private const int PrintedByFunction = 2105002;
        private const int ScannedByFunction = 2105003;
        private const int PrintedByPaperSize = 2105004;
        private const int PaperSizeNames = 2105005;

        /// <summary>
        /// The set is static and shared by every instance; PropertiesToExtract returns this same
        /// set.
        /// </summary>
        private static readonly HashSet<int> propertiesToExtract = new HashSet<int>
        {
            TotalCounter, PrintedByFunction, ScannedByFunction, PrintedByPaperSize, PaperSizeNames
        };

        private readonly Lazy<ILogger<CountersExtractor>> lazyLogger = OBROVIK.Utility.Ioc.IoC.Instance().GetLazy<ILogger<CountersExtractor>>();

        /// <summary>
        /// deviceId and adaptorParams are used only in the debug message written when the total is
        /// missing.
        /// </summary>
        private readonly string deviceId;
        private readonly DeviceAdaptorParams adaptorParams;

        private ILogger<CountersExtractor> logger
        {
            get { return lazyLogger.Value; }
        }

        public override HashSet<int> PropertiesToExtract
        {
            get { return propertiesToExtract; }
        }

        public CountersExtractor(string deviceId, string ip, IDeviceController controller, DeviceAdaptorParams adaptorParams)
            : base(controller, ip)
        {
            this.deviceId = deviceId;
            this.adaptorParams = adaptorParams;
        }

        public override DeviceCounters ExtractProperties(ConcurrentDictionary<int, RequestResult> result)
        {
            var total = controller.GetIntegerProperty(result, TotalCounter);
            if (total == null)
            {
                logger.LogDebug("ExtractProperties: no total counter. DeviceId = {0}, ip = {1}, model = {2}", deviceId, ip, adaptorParams?.ModelName);
                return null;
            }

            // Either vector may be null; At then yields null for each of its counters rather than
            // failing.
            var printed = controller.GetVectorValue(result, PrintedByFunction, logger);
            var scanned = controller.GetVectorValue(result, ScannedByFunction, logger);
            // Printed positions 0 to 4 are copier, printer and fax black and white, then copier
            // and printer full color. Scanned positions 0 to 2 are copier, fax and other. Added is
            // stamped in UTC at extraction time.
            var counters = new DeviceCounters
            {
                Added = DateTime.UtcNow,
                TotalTotal = total,
                CopierBlackAndWhite = At(printed, 0),
                PrinterBlackAndWhite = At(printed, 1),
                FaxBlackAndWhite = At(printed, 2),
                CopierFullColor = At(printed, 3),
                PrinterFullColor = At(printed, 4),
                CopierTotalScaned = At(scanned, 0),
                FaxTotalScaned = At(scanned, 1),
                OtherTotalScaned = At(scanned, 2)
            };
            // Sums skip missing counters: copier 100, printer null and fax 5 give 105, while all
            // three null leave the total null.
            counters.TotalBlackWhiteResult = Sum(counters.CopierBlackAndWhite, counters.PrinterBlackAndWhite, counters.FaxBlackAndWhite);
            counters.TotalFullColorResult = Sum(counters.CopierFullColor, counters.PrinterFullColor);
            counters.TotalCopierPagesResult = Sum(counters.CopierBlackAndWhite, counters.CopierFullColor);
            counters.TotalPrintedPagesResult = Sum(counters.PrinterBlackAndWhite, counters.PrinterFullColor);
            counters.TotalScannedPagesResult = Sum(counters.CopierTotalScaned, counters.FaxTotalScaned, counters.OtherTotalScaned);

            // Each paper size count goes to the "<size>Total" counter of the name at the same place.
            var sizes = controller.GetVectorValue(result, PrintedByPaperSize, logger);
            var names = controller.GetVectorValue(result, PaperSizeNames, logger);
            // The loop runs to the end of the shorter vector, and not at all if either is null: 3
            // sizes and 2 names set only the first two.
            for (int i = 0; sizes != null && names != null && i < Math.Min(sizes.Count, names.Count); i++)
            {
                // A name N sets the public property NTotal. An unknown name makes GetProperty
                // return null and is skipped, and a repeated name keeps the last value.
                typeof(DeviceCounters).GetProperty(names[i] + "Total")?.SetValue(counters, At(sizes, i));
            }

            return counters;
        }

        /// <summary>
        /// Returns null for a missing vector, an index past its end or a null item. Convert.ToInt64
        /// accepts any boxed numeric type.
        /// </summary>
        private static long? At(ArrayList values, int index)
        {
            return values != null && index < values.Count && values[index] != null ? Convert.ToInt64(values[index]) : (long?)null;
        }

        private static long? Sum(params long?[] values)
        {
            // The sum starts as null, so a call with no values, or with only nulls, returns null
            // rather than 0.
            long? sum = null;
            foreach (var value in values)
            {
                if (value.HasValue)
                {
                    sum = (sum ?? 0) + value.Value;
                }
            }
            return sum;
        }
    }
}
