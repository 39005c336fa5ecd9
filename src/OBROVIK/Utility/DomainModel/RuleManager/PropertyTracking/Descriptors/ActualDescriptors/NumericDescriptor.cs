/*
 * Binds the page counters, toner levels and toner predictions to NumericComparator and
 * GenericConverter. The base TrackedPropertyDescriptor handles null and empty-string values itself
 * and passes only present values on to these two.
 */
using OBROVIK.Utility.DomainModel.RuleManager.PropertyTracking.Descriptors.Comparators;
using OBROVIK.Utility.DomainModel.RuleManager.PropertyTracking.Descriptors.Converters;
using OBROVIK.Utility.DomainModel.RuleManager.PropertyTracking.Descriptors.Converters.Abstract;
using System.Collections;
using System.Collections.Generic;

namespace OBROVIK.Utility.DomainModel.RuleManager.PropertyTracking.Descriptors.ActualDescriptors
{
    /// <summary>
    /// Descriptor for the page counters, toner levels and toner predictions, compared as numbers.
    /// </summary>
    public class NumericDescriptor : Abstract.TrackedPropertyDescriptor
    {
        /// <summary>
        /// Expression-bodied, so each read returns a new array, and writing into one caller's copy
        /// changes nothing for later readers; the second colour set and AnyTonerLevelPrediction get
        /// the same numeric treatment as the single colours.
        /// </summary>
        public override IEnumerable<TrackedProperty> TrackedProperties => new[]
        {
            TrackedProperty.TotalPages,
            TrackedProperty.TotalBlackWhite,
            TrackedProperty.TotalCopierPages,
            TrackedProperty.TotalFullColor,
            TrackedProperty.TotalSingleColor,
            TrackedProperty.TotalPrintedPages,
            TrackedProperty.TotalScannedPages,
            TrackedProperty.TonerLevel,
            TrackedProperty.BlackTonerLevel,
            TrackedProperty.MagentaTonerLevel,
            TrackedProperty.CyanTonerLevel,
            TrackedProperty.YellowTonerLevel,
            TrackedProperty.Black2TonerLevel,
            TrackedProperty.Magenta2TonerLevel,
            TrackedProperty.Cyan2TonerLevel,
            TrackedProperty.Yellow2TonerLevel,
            TrackedProperty.AnyTonerLevelPrediction,
            TrackedProperty.BlackTonerLevelPrediction,
            TrackedProperty.MagentaTonerLevelPrediction,
            TrackedProperty.CyanTonerLevelPrediction,
            TrackedProperty.YellowTonerLevelPrediction,
            TrackedProperty.Black2TonerLevelPrediction,
            TrackedProperty.Magenta2TonerLevelPrediction,
            TrackedProperty.Cyan2TonerLevelPrediction,
            TrackedProperty.Yellow2TonerLevelPrediction
        };

        /// <summary>
        /// A new comparator is built for each Compare call, because the base Compare asks for it
        /// every time both values are present.
        /// </summary>
        protected override IComparer GetComparer()
        {
            return new NumericComparator();
        }

        /// <summary>
        /// The converter is shared with StringDescriptor, and the two descriptors differ only in
        /// their comparer, so whether values are ordered as numbers or as text depends on the
        /// comparator alone.
        /// </summary>
        protected override IPropertyValueConverter GetValueConverter()
        {
            return new GenericConverter();
        }
    }
}
