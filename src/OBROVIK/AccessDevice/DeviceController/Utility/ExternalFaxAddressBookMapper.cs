/*
 * Translates names like the other mapper but for books 5 to 8, with fallbacks toward the standard
 * names; for example, an enabled book with an empty device name is listed and resolved by its
 * standard name. SetParameters rebuilds the table from parallel state and name lists, with
 * position i belonging to standard name i. "ON" keeps the device name and any other state stores
 * null. The machine address book name passes through both conversions unchanged.
 */
namespace OBROVIK.AccessDevice.DeviceController.Utility
{
    using System.Collections;
    using System.Collections.Generic;
    using System.Linq;

    public sealed class ExternalFaxAddressBookMapper
    {
        public const string MachineAddressBook = "Machine address book";
        public const string ExternalBook5 = "External address book 5";
        public const string ExternalBook6 = "External address book 6";
        public const string ExternalBook7 = "External address book 7";
        public const string ExternalBook8 = "External address book 8";

        private readonly List<ExternalBookRecord> _externalAddressBookNameMapper = new List<ExternalBookRecord>();

        private sealed class ExternalBookRecord
        {
            public string StandardName { get; set; }
            public string OriginalName { get; set; }
        }

        private readonly List<string> _standardNames = new List<string>();

        public ExternalFaxAddressBookMapper() : this(null, null)
        {
        }

        public ExternalFaxAddressBookMapper(ArrayList states, ArrayList names)
        {
            _standardNames.AddRange(new[] { ExternalBook5, ExternalBook6, ExternalBook7, ExternalBook8 });
            this.SetParameters(states, names);
        }

        #region API
        /// <summary>
        /// Clears first, and null or unequal lists leave the table empty. Null pairs are skipped
        /// but keep later positions aligned, and a fifth entry throws ArgumentOutOfRangeException.
        /// </summary>
        public void SetParameters(ArrayList states, ArrayList names)
        {
            _externalAddressBookNameMapper.Clear();
            if ((states != null) && (names != null) && (states.Count == names.Count))
            {
                for (int i = 0; i < states.Count; i++)
                {
                    if ((states[i] != null) && (names[i] != null))
                    {
                        var record = new ExternalBookRecord();
                        record.StandardName = _standardNames[i];
                        record.OriginalName = states[i].ToString().Equals("ON") ? names[i].ToString() : null;
                        _externalAddressBookNameMapper.Add(record);
                    }
                }
            }
        }

        public List<string> GetEnabledExternalAddressBookOriginalNames()
        {
            List<string> list = new List<string>();
            foreach (var record in _externalAddressBookNameMapper)
            {
                if (record.OriginalName != null)
                {
                    // This sits inside the null check, so only an empty name of an enabled book is
                    // swapped for its standard name.
                    if (string.IsNullOrEmpty(record.OriginalName))
                    {
                        list.Add(record.StandardName);
                    }
                    else
                    {
                        list.Add(record.OriginalName);
                    }
                }
            }
            return list;
        }

        public string ConvertToStandardName(string originalName)
        {
            string result = null;
            if (MachineAddressBook.Equals(originalName))
            {
                return originalName;
            }
            foreach (var record in _externalAddressBookNameMapper.Where(record => (record.OriginalName != null) && record.OriginalName.Equals(originalName)))
            {
                result = record.StandardName;
                break;
            }
            // Fallback: the standard name of any book in the table is returned as is, even when
            // that book is off, because this loop does not look at OriginalName. Example: states
            // [ON, OFF] with names ["", "Fax"] make "External address book 6" resolve to itself
            // and "" resolve to "External address book 5".
            if (result == null)
            {
                foreach (var record in _externalAddressBookNameMapper.Where(record => record.StandardName.Equals(originalName)))
                {
                    result = originalName;
                }
            }
            return result;
        }

        public string ConvertToOriginalName(string standardName)
        {
            string result = null;
            if (MachineAddressBook.Equals(standardName))
            {
                return standardName;
            }
            // There is no break, so the last matching record wins. A null or empty device name,
            // which includes any book that is off, yields the standard name. Null is returned only
            // for names not in the table.
            foreach (var record in _externalAddressBookNameMapper.Where(record => record.StandardName.Equals(standardName)))
            {
                result = record.OriginalName;
                if (string.IsNullOrEmpty(result))
                {
                    result = standardName;
                }
            }
            return result;
        }
        #endregion
    }
}
