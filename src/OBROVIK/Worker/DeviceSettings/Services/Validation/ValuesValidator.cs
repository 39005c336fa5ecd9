/*
 * Validates device setting values by reading the constraints resource once and parsing it lazily,
 * then combining it with the properties the device reports. GetDeviceConstraints and
 * GetAdvancedConstraints turn raw JSON constraints into typed per-property constraint objects,
 * since their numbers may arrive as int, double or string. GetPropertyConstraints looks up one id
 * and prefers the settings section. The multi-value Validate walks a whole value set and sends
 * plain properties and grid cells to the single-value Validate, which checks read-only state,
 * supported lists, emptiness, length and then type-specific parsing and ranges.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Net;
using System.Net.Mail;
using Newtonsoft.Json;
using OBROVIK.Utility.DomainModel.DeviceSettings.Constants;
using OBROVIK.Utility.DomainModel.DeviceSettings.Models.Constants;
using OBROVIK.Utility.DomainModel.DeviceSettings.Models.Constraints;
using OBROVIK.Utility.DomainModel.DeviceSettings.Models.Properties;
using OBROVIK.Utility.DomainModel.DeviceSettings.Models.Values;
using OBROVIK.Worker.DeviceSettings.Services.PropertiesInfo.Abstract;
using OBROVIK.Worker.DeviceSettings.Services.Validation.Abstract;

namespace OBROVIK.Worker.DeviceSettings.Services.Validation
{
    /// <summary>
    /// Checks setting values against what the device supports and against the constraints of Conf/Constraints.json
    /// ("Properties" for the settings, "AdvancedSettings" for the advanced ones, each by property id). A refused
    /// value gets DeviceSettingError.Invalid.
    /// </summary>
    public class ValuesValidator : IValuesValidator
    {
        /// <summary>
        /// Both sections come from the same resource text; each Lazy deserializes its own section
        /// on first use and keeps the result.
        /// </summary>
        private readonly Lazy<ConstraintsFile> properties;
        private readonly Lazy<AdvancedConstraintsFile> advanced;

        public ValuesValidator()
        {
            // The resource is read once in the constructor; when it is null, both lazies yield
            // null and the accessors below fall back to empty dictionaries.
            var text = ResourceManager.GetConstrains();
            properties = new Lazy<ConstraintsFile>(() => text == null ? null : JsonConvert.DeserializeObject<ConstraintsFile>(text.Value));
            advanced = new Lazy<AdvancedConstraintsFile>(() => text == null ? null : JsonConvert.DeserializeObject<AdvancedConstraintsFile>(text.Value));
        }

        /// <summary>
        /// A new empty dictionary is returned on each access when the file or its section is
        /// missing, so lookups find nothing instead of throwing.
        /// </summary>
        private Dictionary<int, PropertyConstraints> PropertiesConstraints =>
            properties.Value?.Properties ?? new Dictionary<int, PropertyConstraints>();

        private Dictionary<int, AdvancedConstraints> AdvancedSettingsConstraints =>
            advanced.Value?.AdvancedSettings ?? new Dictionary<int, AdvancedConstraints>();

        /// <summary>
        /// Only supported ids that have an entry in the settings section produce a result; others
        /// are skipped, so an empty id list gives an empty dictionary.
        /// </summary>
        public Dictionary<int, DevicePropertyConstraints> GetDeviceConstraints(IDeviceControllerAdapter deviceController, string modelName, IEnumerable<int> supportedPropertyIds)
        {
            var result = new Dictionary<int, DevicePropertyConstraints>();
            foreach (var id in supportedPropertyIds)
            {
                if (!PropertiesConstraints.TryGetValue(id, out var constraints))
                {
                    continue;
                }

                // Of the conditions given for a value, the one for this model (or for every model) applies.
                var values = constraints.Values?.ToDictionary(value => value.Key, value => value.Value
                    .Where(condition => IsForModel(condition.For, modelName))
                    .Select(condition => new DeviceValueConstraints(condition.Visible, condition.Selected))
                    .FirstOrDefault())
                    .Where(value => value.Value != null)
                    .ToDictionary(value => value.Key, value => value.Value);

                result[id] = new DevicePropertyConstraints(values, constraints.Type, ToInt(constraints.Min), ToInt(constraints.Max),
                    ToDouble(constraints.Step), ToInt(constraints.MaxLength), ToInt(constraints.MinLength), constraints.NotEmpty,
                    constraints.Enabled, ToInt(constraints.NumberOfDigits));
            }

            return result;
        }

        public Dictionary<int, DeviceAdvancedConstraints> GetAdvancedConstraints()
        {
            // Every advanced entry is converted, whether or not the device supports it, with the
            // same numeric handling; advanced constraints carry no value lists and no Enabled
            // flag.
            return AdvancedSettingsConstraints.ToDictionary(pair => pair.Key, pair => new DeviceAdvancedConstraints(pair.Value.Type,
                ToInt(pair.Value.Min), ToInt(pair.Value.Max), ToDouble(pair.Value.Step), ToInt(pair.Value.MaxLength),
                ToInt(pair.Value.MinLength), pair.Value.NotEmpty, ToInt(pair.Value.NumberOfDigits)));
        }

        public AdvancedConstraints GetPropertyConstraints(int propertyId)
        {
            // An id present in both sections resolves to the settings entry, which the return type
            // accepts because PropertyConstraints is assignable to AdvancedConstraints.
            if (PropertiesConstraints.TryGetValue(propertyId, out var constraints))
            {
                return constraints;
            }

            // Null when neither section has the id.
            return AdvancedSettingsConstraints.TryGetValue(propertyId, out var advancedConstraints) ? advancedConstraints : null;
        }

        /// <summary>
        /// A setting the device does not support is refused, as is each refused value of a list or of a grid row.
        /// </summary>
        public bool Validate(DeviceSettingsValues values, DeviceSettingsDeviceInfo deviceInfo, out List<KeyValuePair<int, DeviceSettingError>> errors)
        {
            var found = new List<KeyValuePair<int, DeviceSettingError>>();
            foreach (var value in values)
            {
                // Each key is tried first as a plain property and then as a grid id; a key that is
                // neither yields one Invalid error for that key.
                if (deviceInfo.AllProperties.TryGetValue(value.Key, out var property))
                {
                    // A value is either a single string or a string collection for list settings;
                    // a value of any other type yields no items, so no error is recorded for it.
                    var items = value.Value is string single ? new[] { single } : value.Value as IEnumerable<string>;
                    foreach (var item in items ?? Enumerable.Empty<string>())
                    {
                        if (!Validate(item, property, values, out var error))
                        {
                            found.Add(new KeyValuePair<int, DeviceSettingError>(value.Key, error));
                        }
                    }
                }
                else if (deviceInfo.SupportedGrids.TryGetValue((DeviceSettingsGridId)value.Key, out var grid))
                {
                    // Grid values are rows of nested value sets. Only string cells are checked,
                    // each against its own row as context, and errors are reported under the grid
                    // id, not the column id.
                    foreach (var row in value.Value as IEnumerable<DeviceSettingsValues> ?? Enumerable.Empty<DeviceSettingsValues>())
                    {
                        foreach (var cell in row.Where(cell => cell.Value is string))
                        {
                            // An unknown column leaves column null, which the single-value
                            // Validate refuses as Invalid.
                            grid.Properties.TryGetValue(cell.Key, out var column);
                            if (!Validate((string)cell.Value, column, row, out var error))
                            {
                                found.Add(new KeyValuePair<int, DeviceSettingError>(value.Key, error));
                            }
                        }
                    }
                }
                else
                {
                    found.Add(new KeyValuePair<int, DeviceSettingError>(value.Key, DeviceSettingError.Invalid));
                }
            }

            errors = found;
            // True only when nothing was collected; errors is assigned in every case and is empty
            // on success.
            return !found.Any();
        }

        public bool Validate(string uiValue, DeviceSettingInfo property, DeviceSettingsValues allValues, out DeviceSettingError error)
        {
            // Invalid is preset so every false return below carries it; the caller above reads
            // error only when false is returned.
            error = DeviceSettingError.Invalid;
            // A missing or read-only property accepts no value at all.
            if (property == null || property.ReadOnly)
            {
                return false;
            }

            // A property with a list of supported values takes only those.
            var supported = (property as DeviceCommonSettingInfo)?.SupportedParameters ?? (property as DeviceAdvancedSettingInfo)?.SupportedParameters;
            // Applied only when the property info marks a values list and the setting has
            // supported parameters; for example, with supported values "A" and "B", "C" is
            // refused.
            if ((property.PropertyInfo as CommonPropertyInfo)?.SPContainsValuesList == true && supported != null && !supported.Contains(uiValue))
            {
                return false;
            }

            var constraints = property.Constraints;
            // Without constraints, any value that got past the checks above is valid.
            if (constraints == null)
            {
                return true;
            }

            if (string.IsNullOrEmpty(uiValue))
            {
                // An empty or null value skips the length and type checks and is valid unless
                // NotEmpty is set.
                return !constraints.NotEmpty;
            }

            // Lengths count UTF-16 chars and a missing bound is ignored, so MinLength 3 without
            // MaxLength accepts "abc" and anything longer.
            if ((constraints.MinLength.HasValue && uiValue.Length < constraints.MinLength) ||
                (constraints.MaxLength.HasValue && uiValue.Length > constraints.MaxLength))
            {
                return false;
            }

            return IsValidForType(uiValue, constraints);
        }

        private static bool IsValidForType(string uiValue, DeviceAdvancedConstraints constraints)
        {
            switch (constraints.Type)
            {
                // NumberStyles.None admits digits only, with no sign, whitespace or separators, so
                // "-1", " 5" and "1,000" fail; the parsed number is then range-checked as a
                // double.
                case DeviceSettingsConstants.PropertyConstraintTypeUint:
                case DeviceSettingsConstants.PropertyConstraintTypeUintString:
                    return uint.TryParse(uiValue, NumberStyles.None, CultureInfo.InvariantCulture, out var number) && IsInRange(number, constraints);
                case DeviceSettingsConstants.PropertyConstraintTypeDecimal:
                    // The Float style with the invariant culture takes a dot as the decimal
                    // separator and allows a sign and an exponent, so "2.5" and "1e3" pass while
                    // "2,5" fails.
                    return double.TryParse(uiValue, NumberStyles.Float, CultureInfo.InvariantCulture, out var @decimal) && IsInRange(@decimal, constraints);
                case DeviceSettingsConstants.PropertyConstraintTypeEmail:
                    return MailAddress.TryCreate(uiValue, out _);
                case DeviceSettingsConstants.PropertyConstraintTypeIPv4Address:
                case DeviceSettingsConstants.PropertyConstraintTypeIPv4SubnetMask:
                    return uiValue.Split('.').Length == 4 && IPAddress.TryParse(uiValue, out _);
                case DeviceSettingsConstants.PropertyConstraintTypeTime:
                    // Two-digit hours and minutes separated by a colon, for example "09:30"; hours
                    // above 23 fail.
                    return TimeSpan.TryParseExact(uiValue, "hh\\:mm", CultureInfo.InvariantCulture, out _);
                default:
                    // Other types have no format rule beyond the emptiness and length checks.
                    return true;
            }
        }

        /// <summary>
        /// Within Min and Max, and a whole number of steps above Min (or zero) when a step is given.
        /// </summary>
        private static bool IsInRange(double value, DeviceAdvancedConstraints constraints)
        {
            // Both bounds are inclusive.
            if ((constraints.Min.HasValue && value < constraints.Min) || (constraints.Max.HasValue && value > constraints.Max))
            {
                return false;
            }

            if (constraints.Step.HasValue && constraints.Step > 0)
            {
                // Steps are counted from Min, or from zero when there is no Min. With Min 1 and
                // Step 0.5, 2.5 gives 3 steps and passes, while 2.2 gives 2.4 and fails; the 1e-9
                // tolerance absorbs floating-point rounding.
                var steps = (value - (constraints.Min ?? 0)) / constraints.Step.Value;
                return Math.Abs(steps - Math.Round(steps)) < 1e-9;
            }

            return true;
        }

        private static bool IsForModel(object condition, string modelName)
        {
            // A condition applies when it is null (all models), when it is a string equal to the
            // model name, or when it is an object array containing that name; a condition of any
            // other type does not match.
            return condition == null ||
                   (condition as string) == modelName ||
                   (condition as object[])?.Contains(modelName) == true;
        }

        private static int? ToInt(object value)
        {
            // Int is kept as is, double is truncated toward zero (7.9 gives 7), and a string is
            // parsed with int.TryParse; anything else, including null or an unparsable string,
            // gives null.
            return value is int number ? number : value is double @double ? (int)@double :
                   value is string text && int.TryParse(text, out var parsed) ? parsed : (int?)null;
        }

        private static double? ToDouble(object value)
        {
            // Like ToInt but keeps fractions; strings are parsed with the invariant culture, so
            // "0.5" gives 0.5.
            return value is int number ? number : value is double @double ? @double :
                   value is string text && double.TryParse(text, NumberStyles.Float, CultureInfo.InvariantCulture, out var parsed) ? parsed : (double?)null;
        }
    }
}
