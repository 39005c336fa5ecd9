/*
 * Compares two versions of a model object property by property and yields a change record for each
 * tracked property whose value differs. Subclasses supply a map from each tracked property to a
 * delegate that reads its value, and a descriptor factory decides which properties are handled and
 * how values are compared and turned into strings.
 */
using System;
using System.Collections.Generic;
using OBROVIK.Utility.DomainModel.Polling;
using OBROVIK.Utility.DomainModel.RuleManager.PropertyTracking.Descriptors;
using OBROVIK.Utility.DomainModel.RuleManager.PropertyTracking.Descriptors.Abstract;
using OBROVIK.Utility.DomainModel.TaskManager.Util;

namespace OBROVIK.Utility.DomainModel.RuleManager.PropertyTracking.Extractors.Abstract
{
    public abstract class TrackedPropertiesExtractor<TObject>
    {
        protected delegate object PropertyValueExtractor(TObject modelObject);

        /// <summary>
        /// Runs lazily as an iterator, so nothing is read and no factory is created until the
        /// result is enumerated, and each enumeration repeats the work with fresh timestamps.
        /// </summary>
        public IEnumerable<PropertyChangedInfo> ExtractChangedProperties(TObject oldModelObject, TObject newModelObject)
        {
            var propertyDescriptorFactory = GetPropertyDescriptorFactory();
            foreach (var trackedProperty in GetTrackedPropertiesCanExtract())
            {
                var property = trackedProperty.Key;
                var extractProperty = trackedProperty.Value;

                if (!propertyDescriptorFactory.IsDescriptorDefined(property))
                    continue;

                object oldValue = null, newValue = null;
                if (oldModelObject != null)
                {
                    oldValue = extractProperty(oldModelObject);
                }
                if (newModelObject != null)
                {
                    newValue = extractProperty(newModelObject);
                }
                
                // A null new value is skipped, so a cleared property or a null new object yields
                // no record, while a null old object with a new value is reported when the
                // descriptor finds them different.
                if (newValue == null) continue;

                var descriptor = propertyDescriptorFactory.GetPropertyDescriptor(property);
                if (descriptor.Compare(oldValue, newValue) == 0)
                    continue;

                yield return ConstructPropertyChangedInfo(property, descriptor.ConvertToString(oldValue), descriptor.ConvertToString(newValue));
            }
        }

        protected virtual PropertyChangedInfo ConstructPropertyChangedInfo(TrackedProperty trackedProperty, string oldValue, string newValue)
        {
            // A null old value string is stored as empty, and the timestamp is UTC milliseconds
            // taken when the record is built, not when the change happened.
            return new PropertyChangedInfo
            {
                NewValue = newValue,
                OldValue = oldValue ?? string.Empty,
                Property = trackedProperty,
                Timestamp = DateTimeUtil.DateTimeToMilliSec(DateTime.UtcNow)
            };
        }

        protected abstract IDictionary<TrackedProperty, PropertyValueExtractor> GetTrackedPropertiesCanExtract();
        
        /// <summary>
        /// Internal and virtual, so a subclass in the same assembly can supply another factory.
        /// </summary>
        internal virtual ITrackedPropertyDescriptorFactory GetPropertyDescriptorFactory()
        {
            return new TrackedPropertyDescriptorFactory();
        }
    }
}
