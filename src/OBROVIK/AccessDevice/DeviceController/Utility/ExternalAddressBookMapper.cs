/*
 * Translates between the names a device reports for up to four external address books and the
 * fixed names "External address book 1" to "4". SetParameters rebuilds the table from two parallel
 * lists: position i belongs to standard name i, and a state of "ON" marks that book as enabled.
 * The conversions look up that table, and the machine address book name passes through both ways
 * unchanged.
 */
namespace OBROVIK.AccessDevice.DeviceController.Utility
{
    using System.Collections;
    using System.Collections.Generic;
    using System.Linq;

    public sealed class ExternalAddressBookMapper
    {
        public const string MachineAddressBook = "Machine address book";
        public const string ExternalBook1 = "External address book 1";
        public const string ExternalBook2 = "External address book 2";
        public const string ExternalBook3 = "External address book 3";
        public const string ExternalBook4 = "External address book 4";

        /// <summary>
        /// One record per non-null state/name pair; OriginalName is null when the book is off.
        /// </summary>
        private readonly List<ExternalBookRecord> _externalAddressBookNameMapper = new List<ExternalBookRecord>();

        private sealed class ExternalBookRecord
        {
            public string StandardName { get; set; }
            public string OriginalName { get; set; }
        }

        private readonly List<string> _standardNames = new List<string>();

        public ExternalAddressBookMapper() : this(null, null)
        {
        }

        public ExternalAddressBookMapper(ArrayList states, ArrayList names)
        {
            _standardNames.AddRange(new[] {ExternalBook1, ExternalBook2, ExternalBook3, ExternalBook4});
            this.SetParameters(states, names);
        }

        #region API
        /// <summary>
        /// Earlier records are always cleared first, and null lists or lists of different length
        /// leave the table empty. A null pair is skipped but still uses up its index, so later
        /// books keep their positions. More than four entries index past the standard names and
        /// throw ArgumentOutOfRangeException.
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
                        // Example: states [ON, OFF] and names ["Sales", "Home"] give (book 1,
                        // "Sales") and (book 2, null); the state text is compared
                        // case-sensitively.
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
                    list.Add(record.OriginalName);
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
            return result;
        }

        public string ConvertToOriginalName(string standardName)
        {
            string result = null;
            if (MachineAddressBook.Equals(standardName))
            {
                return standardName;
            }
            // A book that is off returns null, as does a name not in the table.
            foreach (var record in _externalAddressBookNameMapper.Where(record => record.StandardName.Equals(standardName)))
            {
                result = record.OriginalName;
                break;
            }
            return result;
        } 
        #endregion
    }
}
