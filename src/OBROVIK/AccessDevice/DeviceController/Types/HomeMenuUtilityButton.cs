/*
 * Declares string identifiers for home-menu utility buttons, plus static helpers that compare two
 * untyped lists of items and join items into a comma-separated string.
 */
using System;
using System.Text;
using System.Linq;
using System.Collections;
using System.Collections.Generic;

namespace OBROVIK.AccessDevice.DeviceController.Types
{
    public sealed class HomeMenuUtilityButton
    {
        public HomeMenuUtilityButton()
        {

        }

        #region Category Types
        public const string STATUS = "STATUS";
        public const string HELP = "HELP";
        public const string LANGUAGE = "LANGUAGE";
        /// <summary>
        /// Several names differ from their values (UNIVERSAL_MODE is "ACCESSIBILITY", SYSTEM_MENU
        /// is "SYSTEM", DEVICE_INFORMATION is "REFERENCE"), so matching must use the value, not the
        /// constant name.
        /// </summary>
        public const string UNIVERSAL_MODE = "ACCESSIBILITY";
        #endregion

        #region Category System Condition Types
        public const string PROGRAM = "PROGRAM";
        public const string DIGITAL_NOTE = "DIGITAL_NOTE";
        public const string SYSTEM_MENU = "SYSTEM";
        #endregion

        #region Category Device Information Type
        public const string DEVICE_INFORMATION = "REFERENCE";
        #endregion

        #region Category
        public const string WIFI_DIRECT = "WIFI_DIRECT"; 
        #endregion

        #region PAPER_CONFIRMATION
        public const string PAPER_CONFIRMATION = "PAPER_CONFIRMATION";
        #endregion
    }

    public sealed class HomeMenuUtilityButtonComparison 
    {
        public static bool Compare(IList firstCollection, IList secondCollection)
        {
            if (firstCollection == null && secondCollection == null)
            {
                return true;
            }
            else if (firstCollection == null || secondCollection == null)
            {
                return false;
            }

            // Counts must match first; then each item of the first list must be found by
            // secondCollection.Contains, which uses the items' Equals. Order is ignored and
            // duplicates are not paired, so [A, A] against [A, B] gives true while [A, B] against
            // [A, A] gives false.
            bool result = firstCollection.Count == secondCollection.Count;
            
            if (result)
            {
                foreach (var item in firstCollection)
                {
                    result &= secondCollection.Contains(item);
                    if (!result)
                    {
                        break;
                    }
                }
            }
            return result;
        }

        #region GetEnumeratedItemsString
        public static string GetEnumeratedItemsString(IEnumerable<object> enumerable)
        {
            object[] enumeratedItems = enumerable.ToArray();
            StringBuilder sb = new StringBuilder();

            foreach (var item in enumeratedItems)
            {
                sb.AppendFormat("{0}{1}", item, ", ");
            }
            // Any() guards the trim, so an empty sequence returns an empty string; otherwise the
            // trailing ", " is removed, giving "a, b" for two items.
            if (enumeratedItems.Any())
            {
                sb.Remove(sb.Length - ", ".Length, ", ".Length);
            }

            return sb.ToString();
        }
        #endregion
    }
}
