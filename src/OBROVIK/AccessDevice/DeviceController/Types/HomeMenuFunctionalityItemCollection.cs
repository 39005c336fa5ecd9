/*
 * Provides a generic shallow-copy base and a list of home-menu functionality items.
 * Prototype<T>.Clone returns a MemberwiseClone cast to T and leaves DeepCopy to subclasses.
 * FunctionalityItemCollection can be built from any untyped sequence, keeping only
 * HomeMenuMainFunctionalityAreaItem entries. Compare looks only at items whose Registered flag is
 * set, while ToString lists every item.
 */
using System;
using System.Text;
using System.Collections;
using System.Linq;
using System.Collections.Generic;

namespace OBROVIK.AccessDevice.DeviceController.Types
{
    public abstract class Prototype<T>
    {
        public T Clone ()
        {
            return (T)this.MemberwiseClone ();
        }

        public abstract T DeepCopy ();
    }

    /// <summary>
    /// Represents a collection of shortcut/ functionality data
    /// </summary>
    public sealed class FunctionalityItemCollection : List<HomeMenuMainFunctionalityAreaItem>
    {
        /// <summary>
        /// Starts at OriginalMaximumNumber (40); the setter applies no bounds.
        /// </summary>
        private int _totalCount = OriginalMaximumNumber;
        public const int OriginalMaximumNumber = 40;
        public int TotalCount
        {
            get => this._totalCount;
            set => this._totalCount = value;
        }

        public List<string> IsFieryAvailable { get; set; }

        public FunctionalityItemCollection() : base()
        {

        }

        /// <summary>
        /// Null elements and elements of any other type are skipped without error, and a null list
        /// gives an empty collection.
        /// </summary>
        public FunctionalityItemCollection(IEnumerable list) : this()
        {
            this.Clear();
            if (list != null)
            {
                foreach (object obj in list)
                {
                    HomeMenuMainFunctionalityAreaItem item = obj as HomeMenuMainFunctionalityAreaItem;
                    if (item != null)
                    {
                        this.Add(item);

                    }
                }
            }
        }

        public static explicit operator FunctionalityItemCollection(ArrayList list)
        {
            return new FunctionalityItemCollection(list);
        }

        public List<HomeMenuMainFunctionalityAreaItem> GetRegisteredItems()
        {
            return this.Where(item => item.Registered).ToList();
        }

        /// <summary>
        /// Compare quick menu items
        /// </summary>
        public static bool Compare (FunctionalityItemCollection firstCollection, FunctionalityItemCollection secondCollection)
        {
            // Two nulls are equal and exactly one null is not; otherwise only registered items are
            // compared.
            if (firstCollection == null && secondCollection == null)
            {
                return true;
            }
            else if (firstCollection == null || secondCollection == null)
            {
                return false;
            }

            bool result = true;
            var firstQmRegisteredItems = firstCollection.GetRegisteredItems();
            var secondQmRegisteredItems = secondCollection.GetRegisteredItems();

            if (firstQmRegisteredItems.Count != secondQmRegisteredItems.Count)
            {
                return false;
            }

            // Order is ignored and matches are not paired off: each registered item of the first
            // must Equal some registered item of the second. So with equal counts, registered [A,
            // A] against [A, B] gives true, but [A, B] against [A, A] gives false.
            for (int i=0; i< firstQmRegisteredItems.Count; i++)
            {
                bool hasSameElement = false;
                for (int j = 0; j < secondQmRegisteredItems.Count; j++)
                {
                    if (firstQmRegisteredItems[i].Equals(secondQmRegisteredItems[j]))
                    {
                        hasSameElement = true;
                    }
                }

                if (!hasSameElement)
                {
                    result = false;
                    break;
                }
            }
            return result;
        }

        public override string ToString ()
        {
            var sb = new StringBuilder ();
            foreach (HomeMenuMainFunctionalityAreaItem item in this) {
                sb.AppendFormat ("[{0}]", item);
                sb.Append ("; ");
            }

            // Removes the trailing "; " after the last item, so two items give "[a]; [b]"; an
            // empty collection returns an empty string.
            if (sb.Length > ("; ").Length) {
                sb.Remove (sb.Length - ("; ").Length, ("; ").Length);
            }
            return sb.ToString ();

        }
    }
}
