using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using OBROVIK.Utility.Common.Email.Abstract;
using OBROVIK.Utility.DomainModel.Attributes;
using OBROVIK.Utility.DomainModel.Search;
using OBROVIK.Utility.Ioc;

namespace OBROVIK.Utility.Common.Filters
{
    /// <summary>
    /// Matches and sorts the values of an enumeration by their localized names.
    /// </summary>
    public class EnumerationFilterHelper<T> where T : struct, IConvertible
    {
        private readonly IReadOnlyDictionary<T, string> _localizedNames;

        public EnumerationFilterHelper(string userLanguage)
            : this(IoC.Instance().Get<ILocalizer>().Get(userLanguage))
        {
        }

        public EnumerationFilterHelper(ILanguageLocalizer localizer)
        {
            if (!typeof(T).GetTypeInfo().IsEnum)
            {
                throw new ArgumentException($"EnumerationFilterHelper: Passed type [{typeof(T)}] is not a enum.");
            }

            _localizedNames = typeof(T).GetFields(BindingFlags.Static | BindingFlags.Public)
                .GroupBy(field => (T)field.GetValue(null))
                .ToDictionary(group => group.Key, group => Localize(group.First(), localizer));
        }

        /// <summary>
        /// Returns the numeric values of the enumeration members whose localized name contains the text.
        /// </summary>
        public List<int> GetSearchValues(string value)
        {
            string search = value ?? string.Empty;

            return _localizedNames
                .Where(kv => kv.Value.IndexOf(search, StringComparison.CurrentCultureIgnoreCase) >= 0)
                .Select(kv => Convert.ToInt32(kv.Key, CultureInfo.InvariantCulture))
                .ToList();
        }

        /// <summary>
        /// Maps each enumeration member to its position in the order of the localized names.
        /// </summary>
        public Dictionary<T, int> GetOrders()
        {
            var orders = new Dictionary<T, int>();
            int position = 0;
            foreach (var kv in _localizedNames.OrderBy(kv => kv.Value, StringComparer.CurrentCultureIgnoreCase))
            {
                orders.Add(kv.Key, position++);
            }

            return orders;
        }

        /// <summary>
        /// Creates one equality filter on the column for each enumeration member whose localized name contains the text.
        /// </summary>
        public List<Filter<TColumn>> CreateEnumFilters<TColumn>(TColumn column, string value)
        {
            return GetSearchValues(value)
                .Select(enumValue => new Filter<TColumn>
                {
                    Property = column,
                    Condition = Condition.Equal,
                    Value = enumValue.ToString(CultureInfo.InvariantCulture)
                })
                .ToList();
        }

        private static string Localize(FieldInfo field, ILanguageLocalizer localizer)
        {
            var attribute = field.GetCustomAttribute<LocalizationKeyAttribute>(false);
            return attribute == null || localizer == null
                ? field.Name
                : localizer.Localize(attribute.Key.ToUpper());
        }
    }
}
