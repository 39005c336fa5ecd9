/*
 * Supplies the table of tracked property keys and readers that the base extractor type asks for
 * when the source value is a DeviceCounters.
 */
using OBROVIK.Utility.DomainModel.Device;
using OBROVIK.Utility.DomainModel.RuleManager.PropertyTracking.Extractors.Abstract;
using System.Collections.Generic;

namespace OBROVIK.Utility.DomainModel.RuleManager.PropertyTracking.Extractors
{
    public class TrackedCountersExtractor : TrackedPropertiesExtractor<DeviceCounters>
    {
        protected override IDictionary<TrackedProperty, PropertyValueExtractor> GetTrackedPropertiesCanExtract()
        {
            // TotalPages reads TotalTotal, and the other six keys read the matching ...Result
            // member, seven entries in all. A key left out of this table has no reader for
            // counters. Each call builds a fresh dictionary, so callers never share or mutate one
            // instance.
            return new Dictionary<TrackedProperty, PropertyValueExtractor>()
            {
                { TrackedProperty.TotalPages,  deviceCounters => deviceCounters.TotalTotal },
                { TrackedProperty.TotalBlackWhite,  deviceCounters => deviceCounters.TotalBlackWhiteResult },
                { TrackedProperty.TotalCopierPages, deviceCounters => deviceCounters.TotalCopierPagesResult },
                { TrackedProperty.TotalFullColor, deviceCounters => deviceCounters.TotalFullColorResult },
                { TrackedProperty.TotalSingleColor, deviceCounters => deviceCounters.TotalSingleColorResult },
                { TrackedProperty.TotalPrintedPages, deviceCounters => deviceCounters.TotalPrintedPagesResult },
                { TrackedProperty.TotalScannedPages, deviceCounters => deviceCounters.TotalScannedPagesResult },
            };
        }
    }
}
