/*
 * Keeps utility-button property values consistent with the buttons a device has. Validate picks
 * out the properties whose ids appear in AllUtilityButtonsId and copies the string list held by
 * the first one found. It then drops the values tied to button ids missing from the dictionary and
 * writes the trimmed list back into every such property's list in place. The dictionary entries
 * themselves are not replaced; only the lists they hold change.
 */
namespace OBROVIK.AccessDevice.DeviceController
{
    using System.Collections;
    using System.Collections.Generic;
    using System.Linq;

    internal sealed class UtilityButtonHelper
    {
        private static readonly int[] AllUtilityButtonsId =
        {
            30303,
            30304,
            30305,
            30306,
            30307,
            30308,
            30309,
            30310,
            30316
        };

        /// <summary>
        /// Devices support different utility buttons features.
        /// Need to check that control properties contain only values, allowed for hardware device,
        /// and replace others.
        /// </summary>
        /// <param name="allProperties">All properties.</param>
        public static void Validate(Dictionary<KmwsDeviceController.KmwsProperty, object> allProperties)
        {            
            var utilityProperties = new List<KeyValuePair<KmwsDeviceController.KmwsProperty, object>>();
            var existedUtilityKeys = new List<int>();

            // "First" follows the dictionary's enumeration order, which decides whose list becomes
            // the source for all the others.
            foreach (var prop in allProperties)
            {
                if (AllUtilityButtonsId.Contains(prop.Key.ID))
                {
                    utilityProperties.Add(prop);
                    existedUtilityKeys.Add(prop.Key.ID);
                }
            }

            if (utilityProperties.Count > 0)
            {
                // Clone values from the first property.
                List<string> inputValues = GetInputValues(utilityProperties);
                RemoveUnsupportedValues(inputValues, existedUtilityKeys);
                SyncUtilityProperties(utilityProperties, inputValues);
            }
        }

        private static List<string> GetInputValues(
            IList<KeyValuePair<KmwsDeviceController.KmwsProperty, object>> utilityProperties)
        {
            var inputValues = new List<string>();
            // A value that is not a collection yields an empty list, which later clears every
            // utility list. Cast<string> throws InvalidCastException if an element is not a
            // string.
            var collection = utilityProperties[0].Value as ICollection;
            if (collection != null)
            {
                inputValues.AddRange(collection.Cast<string>());
            }

            return inputValues;
        }

        private static void RemoveUnsupportedValues(
            ICollection<string> values, IEnumerable<int> existedId)
        {
            // These are ids in the fixed table but absent from the dictionary. Example: with only
            // 30303 and 30307 present, HELP, LANGUAGE, ACCESSIBILITY, DIGITAL_NOTE, SYSTEM and
            // REFERENCE are removed, while STATUS and PROGRAM stay.
            List<int> notSupportedUnityId = AllUtilityButtonsId.Except(existedId).ToList();

            // The program value is removed only if the device has neither
            // the Program nor the FunctionProgramming button.
            if (notSupportedUnityId.Contains(30307) &&
                notSupportedUnityId.Contains(30316))
            {
                values.Remove("PROGRAM");
            }

            // 30307 and 30316 have no case here because PROGRAM is handled above. Remove drops
            // only the first occurrence, so a duplicated value keeps its later copies.
            foreach (int unityId in notSupportedUnityId)
            {
                // Remove value, associated with ID.
                switch (unityId)
                {
                    case 30303:
                        values.Remove("STATUS");
                        break;

                    case 30304:
                        values.Remove("HELP");
                        break;

                    case 30305:
                        values.Remove("LANGUAGE");
                        break;

                    case 30306:
                        values.Remove("ACCESSIBILITY");
                        break;

                    case 30308:
                        values.Remove("DIGITAL_NOTE");
                        break;

                    case 30309:
                        values.Remove("SYSTEM");
                        break;

                    case 30310:
                        values.Remove("REFERENCE");
                        break;
                }
            }
        }

        private static void SyncUtilityProperties(
            IEnumerable<KeyValuePair<KmwsDeviceController.KmwsProperty, object>> utilityButtonProps,
            List<string> values)
        {
            foreach (var prop in utilityButtonProps)
            {
                // A value that is not an IList is left as is. An array passes this check but
                // throws NotSupportedException on Clear.
                var collection = prop.Value as IList;
                if (collection != null)
                {
                    // The source values were copied into a separate list beforehand, so clearing
                    // the first property's own list here does not lose them.
                    collection.Clear();

                    foreach (var value in values)
                    {
                        collection.Add(value);
                    }
                }
            }
        }
    }
}
