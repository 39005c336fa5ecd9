/*
 * Turns a string into an enumeration value, accepting both member names and localized texts.
 * GetEnumerationValue splits the input on ", " and maps each piece to a member name with
 * GetEnumValueStringRepresentation. It then joins the names back for Enum.TryParse, so flag
 * combinations work. Localized texts are matched against each member's LocalizationKeyAttribute
 * key, upper-cased and passed to a localizer. The first localizer that matches is stored and used
 * alone for every later lookup on the same instance.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Reflection;
using System.Linq;
using OBROVIK.Utility.Common.Email.Abstract;
using OBROVIK.Utility.DomainModel.Attributes;
using OBROVIK.Utility.Ioc;
using OBROVIK.Utility.Common.CSV;

namespace OBROVIK.Utility.Common.Common
{
    /// <summary>
    /// Locates and localizes enumeration values.
    /// </summary>
    [SuppressMessage("ReSharper", "UseStringInterpolation")]
    public class EnumerationLocalizer : Parser
    {
        /// <summary>
        /// Snapshot of the localizers, taken once in the constructor.
        /// </summary>
        private readonly IReadOnlyCollection<ILanguageLocalizer> _availableLocalizers;
        /// <summary>
        /// Null until the first localized match; after that it stays set for this instance, even
        /// across enum types.
        /// </summary>
        private ILanguageLocalizer _useLocalizer;

        /// <summary>
        /// Creates a new instance of <see cref="EnumerationLocalizer"/>
        /// </summary>
        public EnumerationLocalizer()
        {
            // The localizer service is resolved eagerly, so constructing this class needs the
            // container set up.
            var localizer = IoC.Instance().Get<ILocalizer>();
            _availableLocalizers = localizer.GetAllLocalizers();
        }

        /// <summary>
        /// Returns the value of the given enumeration.
        /// </summary>
        /// <typeparam name="T">The type of the enumeration.</typeparam>
        /// <param name="input">The enumeration value as localized string.</param>
        /// <returns>The enumeration value of the given localized string.</returns>
        /// <exception cref="ArgumentException">
        /// Thrown when the given input does not represent an enumeration
        /// value of the specified type.
        /// </exception>
        public T GetEnumerationValue<T>(string input) where T : struct
        {
            if (typeof(T).GetTypeInfo().IsEnum == false)
            {
                throw new ArgumentException($"GetEnumerationValue: Passed type [{typeof(T)}] is not a enum.");
            }

            // Empty input gives no pieces, so TryParse receives an empty string and an
            // ArgumentException follows; EnumValuesSeparation comes from the Parser base class.
            var splittedEnumParams = input.Split(new string[] { EnumValuesSeparation }, StringSplitOptions.RemoveEmptyEntries);

            var parensedEnumParams = new System.Text.StringBuilder();

            for (int i = 0; i < splittedEnumParams.Length; i++)
            {
                string parens = GetEnumValueStringRepresentation<T>(splittedEnumParams[i]);
                parensedEnumParams.Append(parens);
                if (i < splittedEnumParams.Length - 1)
                {
                    parensedEnumParams.Append(EnumValuesSeparation);
                }
            }

            T returnVal;

            // Example: for input "A, x", where A is a member name and x is the localized text of
            // member B, the rebuilt string is "A, B", which TryParse combines into one value.
            if (!Enum.TryParse(parensedEnumParams.ToString(), out returnVal))
            {
                throw new ArgumentException($"GetEnumerationValue: Enumeration value {parensedEnumParams} can not be parsed as a value of type [{typeof(T)}]");
            }

            return returnVal;
        }

        /// <summary>
        /// Returns all <see cref="LocalizationKeyAttribute"/> mapped to their eunumeration value.
        /// </summary>
        /// <returns>Mapping of each enumeration value to its corresponding <see cref="LocalizationKeyAttribute"/>.</returns>
        private Dictionary<TEnum, LocalizationKeyAttribute> GetLocalizableEnumerationInfo<TEnum>() where TEnum : struct
        {
            // The public static fields of an enum type are its members, so each field name can be
            // parsed back to its value.
            var fis = typeof(TEnum).GetFields(BindingFlags.Static | BindingFlags.Public);

            var retVal = new Dictionary<TEnum, LocalizationKeyAttribute>();

            foreach (var fi in fis)
            {
                var value = (TEnum)Enum.Parse(typeof(TEnum), fi.Name);
                var attribute = fi.GetCustomAttribute<LocalizationKeyAttribute>(false);
                if (attribute != null)
                {
                    // Only members carrying the attribute are mapped; two attributed members with
                    // the same underlying value would make Add throw.
                    retVal.Add(value, attribute);
                }
            }

            return retVal;
        }

        private string GetEnumValueStringRepresentation<TEnum>(string input) where TEnum : struct
        {
            // IsDefined with a string compares member names case-sensitively, so "1" or a name in
            // different casing goes on to the localized lookup.
            if (Enum.IsDefined(typeof(TEnum), input))
            {
                //value is already enum
                return input;
            }

            if (_useLocalizer == null)
            {
                var enumInfo = GetLocalizableEnumerationInfo<TEnum>();

                foreach (var l in _availableLocalizers)
                {
                    foreach (var kv in enumInfo)
                    {
                        // Localizers are tried in collection order and members in field order; the
                        // first pair whose text equals the input wins.
                        if (input == l.Localize(kv.Value.Key.ToUpper()))
                        {
                            _useLocalizer = l;
                            var returnId = kv.Key;
                            return returnId.ToString();
                        }
                    }
                }
            }
            else
            {
                foreach (var kv in GetLocalizableEnumerationInfo<TEnum>())
                {
                    // Once a localizer is chosen, text in another localizer's language no longer
                    // matches and ends in the exception below.
                    if (input == _useLocalizer.Localize(kv.Value.Key.ToUpper()))
                    {
                        var returnId = kv.Key;
                        return returnId.ToString();
                    }
                }
            }

            throw new ArgumentException($"GetEnumValueStringRepresentation: Enumeration value {input} can not be parsed as a value of type [{typeof(TEnum)}]");
        }
    }
}
