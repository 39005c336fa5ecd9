/*
 * Base for a scenario that collects entries keyed by int id and hands them to UpdateEntriesInDb.
 * AddEntry throws on a duplicate id, and GetEntries returns the live dictionary, not a copy.
 */
namespace OBROVIK.Utility.Common.UpdateDBLocalization.Abstract
{
    public abstract class UpdateDbScenarioStrategy<T>
    {
        private readonly IDictionary<int, T> _updateEntries;

        public UpdateDbScenarioStrategy()
        {
            _updateEntries = new Dictionary<int, T>();
        }

        public void AddEntry(int id, T value)
        {
            UpdateEntries.Add(id, value);
        }

        public virtual IDictionary<int, T> GetEntries()
        {
            return UpdateEntries;
        }

        public virtual bool IsScenarioAvailable()
        {
            return true;
        }

        protected IDictionary<int, T> UpdateEntries => _updateEntries;
        public abstract Action<IDictionary<int, T>> UpdateEntriesInDb { get; }
    }
}
