/*
 * Defines the identity of a device setting property. PropertyMapEntry holds the front-end id, the
 * device-side support id, the API category and the UI category and section, and PropertyInfo adds
 * a value converter. Equality and hashing use exactly those five fields. Merge relies on that
 * equality: it accepts only an equal entry and returns the current instance unchanged. Two
 * PropertyInfo objects that differ only in their converters therefore compare equal and merge
 * without error.
 */
using OBROVIK.Utility.DomainModel.DeviceSettings.Constants;
using OBROVIK.Utility.DomainModel.DeviceSettings.Models.Abstract;
using OBROVIK.Utility.DomainModel.DeviceSettings.Models.Converters;
using System;

namespace OBROVIK.Utility.DomainModel.DeviceSettings.Models.Properties
{
    public abstract class PropertyMapEntry : IMergeDeviceSettings<PropertyMapEntry>
    {
        public PropertyMapEntry(int id, int supportId, DeviceSettingsCategory apiCategory, DeviceSettingsUICategory uiCategory, DeviceSettingsUISection uiSection)
        {
            Id = id;
            SupportId = supportId;
            ApiCategory = apiCategory;
            UICategory = uiCategory;
            UISection = uiSection;
        }

        public bool Is { get; private set; }

        /// <summary>
        /// Имя свойства настройки, передаваемое на фронт
        /// </summary>
        /// <remarks>
        /// Так же является основным идентификатором свойства
        /// Предполагается что имена должны совпадать во всех девайсах
        /// </remarks>
        public int Id { get; private set; }

        /// <summary>
        /// Имя свойства настройки для запросов на устройство
        /// </summary>
        /// <remarks>
        /// Расходится для линеек устройств.
        /// </remarks>
        public int SupportId { get; private set; }

        /// <summary>
        /// Категория свойства на таком же формате как в апи
        /// </summary>
        public DeviceSettingsCategory ApiCategory { get; private set; }

        /// <summary>
        /// Категория UI (State или Advanced)
        /// </summary>
        public DeviceSettingsUICategory UICategory { get; private set; }

        /// <summary>
        /// UI секция
        /// </summary>
        public DeviceSettingsUISection UISection { get; private set; }

        /// <summary>
        /// An entry that is equal by Equals returns this. Anything else, including null, throws
        /// InvalidOperationException whose message contains both entries' ToString text.
        /// </summary>
        public PropertyMapEntry Merge(PropertyMapEntry mergeElement)
        {
            if (!Equals(mergeElement))
            {
                throw new InvalidOperationException($"Can't merge current PropertyMapEntry - {this} with new {mergeElement}");
            }

            return this;
        }

        /// <summary>
        /// Feeds the Merge exception message, so the differing field values can be seen side by
        /// side.
        /// </summary>
        public override string ToString()
        {
            return $"Id - {Id}, SupportedId - {SupportId}, ApiCategory - {ApiCategory}, UICategory - {UICategory}, UIsection - {UISection}";
        }

        /// <summary>
        /// Any PropertyMapEntry subtype with the same five fields counts as equal; the concrete
        /// type and PropertyInfo.Converter are not compared.
        /// </summary>
        public override bool Equals(object obj)
        {
            var propertyMapEntry = obj as PropertyMapEntry;
            if (propertyMapEntry == null)
            {
                return false;
            }

            return ApiCategory == propertyMapEntry.ApiCategory
                && Id == propertyMapEntry.Id
                && SupportId == propertyMapEntry.SupportId
                && UICategory == propertyMapEntry.UICategory
                && UISection == propertyMapEntry.UISection;
        }

        /// <summary>
        /// XORs exactly the fields that Equals compares, so entries that are equal always produce
        /// the same hash.
        /// </summary>
        public override int GetHashCode()
        {
            return ApiCategory.GetHashCode()
                ^ Id.GetHashCode()
                ^ SupportId.GetHashCode()
                ^ UICategory.GetHashCode()
                ^ UISection.GetHashCode();
        }
    }

    /// <summary>
    /// Adds a converter to the entry; the converter is stored as given without a null check.
    /// </summary>
    public abstract class PropertyInfo : PropertyMapEntry
    {
        public PropertyInfo(int id, int supportId, DeviceSettingsCategory apiCategory, DeviceSettingsUICategory uiCategory, DeviceSettingsUISection uiSection, ConverterInfo converter)
            : base(id, supportId, apiCategory, uiCategory, uiSection)
        {
            Converter = converter;
        }

        public ConverterInfo Converter { get; private set; }
    }
}
