/*
 * Maps keys to values and back through one dictionary that each subclass fills in Init. A miss in
 * either direction either throws KeyNotFoundException or returns the default key or value, as
 * chosen in the constructor.
 */
using System.Collections.Generic;
using System.Linq;

namespace OBROVIK.Utility.Common.Common
{
    /// <summary>
    /// Two-way map between keys and values that subclasses fill in Init. A key or value that is not
    /// mapped either throws or falls back to the default pair.
    /// </summary>
    public abstract class BaseMapConverter<TKey, TValue>
    {
        protected readonly Dictionary<TKey, TValue> Map = new Dictionary<TKey, TValue>();

        private readonly TKey _defaultKey;
        private readonly TValue _defaultValue;
        private readonly bool _throwExceptionIfNotFound;

        protected BaseMapConverter(TKey defaultKey, TValue defaultValue, bool throwExceptionIfNotFound)
        {
            _defaultKey = defaultKey;
            _defaultValue = defaultValue;
            _throwExceptionIfNotFound = throwExceptionIfNotFound;
            // Init runs inside the base constructor, before the subclass constructor body, so it
            // cannot rely on fields that the subclass sets there.
            Init();
        }

        protected abstract void Init();

        public bool ContainsKey(TKey key)
        {
            return Map.ContainsKey(key);
        }

        public TValue GetValue(TKey key)
        {
            // A key that is found is returned even when the converter is set to throw on misses.
            if (Map.TryGetValue(key, out TValue value))
            {
                return value;
            }

            if (_throwExceptionIfNotFound)
            {
                throw new KeyNotFoundException($"{GetType().Name}: key {key} is not mapped.");
            }

            return _defaultValue;
        }

        public TKey GetKey(TValue value)
        {
            // Reverse lookup scans every pair. When several keys share a value, the first one the
            // dictionary enumerates is returned.
            foreach (var pair in Map.Where(pair => EqualityComparer<TValue>.Default.Equals(pair.Value, value)))
            {
                return pair.Key;
            }

            if (_throwExceptionIfNotFound)
            {
                throw new KeyNotFoundException($"{GetType().Name}: value {value} is not mapped.");
            }

            return _defaultKey;
        }
    }
}
