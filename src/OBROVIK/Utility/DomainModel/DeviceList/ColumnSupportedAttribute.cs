/*
 * Attaches to one enum field the feature sets under which that column is supported;
 * ColumnTypesExtensions collects these by reflection into its lookup table.
 */
using System;
using OBROVIK.Utility.DomainModel.FeatureSupport;

namespace OBROVIK.Utility.DomainModel.DeviceList
{
    [AttributeUsage(AttributeTargets.Field, AllowMultiple = false)]
    public class ColumnSupportedAttribute : Attribute
    {
        private readonly FeatureSet[] _featureSet;
        public FeatureSet[] FeatureSet { get { return _featureSet; } }

        public ColumnSupportedAttribute(params FeatureSet[] featureSet)
        {
            _featureSet = featureSet;
        }
    }
}
