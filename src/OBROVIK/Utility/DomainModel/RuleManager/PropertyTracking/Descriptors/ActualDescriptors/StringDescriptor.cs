/*
 * Ties the firmware-version properties and EnhancementPackage to ordinal string comparison and to
 * the GenericConverter shared with NumericDescriptor.
 */
using OBROVIK.Utility.DomainModel.RuleManager.PropertyTracking.Descriptors.Converters;
using OBROVIK.Utility.DomainModel.RuleManager.PropertyTracking.Descriptors.Converters.Abstract;
using System;
using System.Collections;
using System.Collections.Generic;

namespace OBROVIK.Utility.DomainModel.RuleManager.PropertyTracking.Descriptors.ActualDescriptors
{
    /// <summary>
    /// Descriptor for the firmware versions, compared as exact strings.
    /// </summary>
    public class StringDescriptor : Abstract.TrackedPropertyDescriptor
    {
        public override IEnumerable<TrackedProperty> TrackedProperties => new[]
        {
            TrackedProperty.SystemFirmware,
            TrackedProperty.ScannerFirmware,
            TrackedProperty.FaxFirmwarePort1,
            TrackedProperty.FaxFirmwarePort2,
            TrackedProperty.PanelFirmware,
            TrackedProperty.NicFirmware,
            TrackedProperty.HyPasFirmware,
            TrackedProperty.BrowserFirmware,
            TrackedProperty.EngineFirmware,
            TrackedProperty.EnhancementPackage
        };

        /// <summary>
        /// Ordinal comparison is case-sensitive and culture-independent, so "1.0a" and "1.0A"
        /// differ, and "10.0" sorts before "9.0" because characters are compared one at a time, not
        /// as version numbers.
        /// </summary>
        protected override IComparer GetComparer()
        {
            return StringComparer.Ordinal;
        }

        protected override IPropertyValueConverter GetValueConverter()
        {
            return new GenericConverter();
        }
    }
}
