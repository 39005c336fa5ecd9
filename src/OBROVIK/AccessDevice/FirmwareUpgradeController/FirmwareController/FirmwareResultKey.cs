/*
 * Immutable identity for a firmware result built from an address, a type and an index, with value
 * equality so two keys built from the same values compare equal.
 */
using System;

namespace OBROVIK.AccessDevice.FirmwareUpgradeController.FirmwareController
{
    public class FirmwareResultKey
    {
        public FirmwareResultKey(string address, string type, int index)
        {
            Address = address;
            Type = type;
            Index = index;
        }

        public string Address { get; }
        public string Type { get; }
        public int Index { get; }

        /// <summary>
        /// Any failure counts as "not equal": a null obj or a null Address on the other key throws
        /// NullReferenceException, and another type throws InvalidCastException, so both return
        /// false.
        /// </summary>
        public override bool Equals(object obj)
        {
            try
            {
                var key = (FirmwareResultKey)obj;
                return key.Address.Equals(Address) && key.Type.Equals(Type) && key.Index.Equals(Index);
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// Index is left out, so keys differing only by Index share a hash code, which still agrees
        /// with Equals; a null Type or Address yields 0.
        /// </summary>
        public override int GetHashCode()
        {
            try
            {
                return Type.GetHashCode() + Address.GetHashCode();
            }
            catch (Exception)
            {
                return default(int);
            }
        }
    }
}
