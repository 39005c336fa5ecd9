/*
 * Declares one SQL text per system-information operation as an abstract read-only property, so
 * each database engine can supply its own dialect behind a common type. Most member names follow
 * the constants in Queries and QueriesFirebird, but the two expiry-flag members are named
 * differently from their constants. This class shares its name with the configuration
 * QueryProvider, and only the namespace tells the two apart.
 */
using OBROVIK.DataAccess.DbController.Abstract;

namespace OBROVIK.DataAccess.Data.System.SystemQuery
{
    public abstract class QueryProvider : IQueryProviderType
    {
        public abstract string _getSystemInformation { get; }
        public abstract string _insertIdentityInformation { get; }
        public abstract string _updateIdentityInformation { get; }
        public abstract string _initSystemInformation { get; }
        public abstract string _updateEula { get; }
        public abstract string _updatePrivacyPolicy { get; }
        public abstract string _updateGdpr { get; }
        public abstract string _isGdprAcceptedExplicitly { get; }
        public abstract string _initRules { get; }
        public abstract string _initRulesFailed { get; }
        public abstract string _insertProxySettings { get; }
        public abstract string _updateProxySettings { get; }
        public abstract string _updateProxySettingsNoPw { get; }
        public abstract string _getProxySettings { get; }
        public abstract string _deleteProxySettings { get; }
        public abstract string _updateDatabaseInformation { get; }
        public abstract string UpdateObrovikStartTime { get; }
        public abstract string GetObrovikStartTime { get; }
        public abstract string _updateExpiryEmail { get; }
        public abstract string _updateExpiryNotification { get; }
        public abstract string _getIsFirstLogin { get; }
        public abstract string _setIsFirstLogin { get; }
    }
}
