/*
 * Names every map view SQL statement as an abstract property, so the MS SQL and Firebird
 * subclasses must each supply text for all eleven.
 */
namespace OBROVIK.DataAccess.Data.MapView.Query
{
    using DbController.Abstract;

    internal abstract class QueryProvider : IQueryProviderType
    {
        internal abstract string InsertMap { get; }

        internal abstract string SelectBackgroundId { get; }

        internal abstract string SelectMapsBaseInfo { get; }

        internal abstract string SelectDevicePositions { get; }

        /// <summary>
        /// Implementations must insert the position when it is missing and overwrite it when
        /// present.
        /// </summary>
        internal abstract string InsertOrUpdateDevice { get; }

        internal abstract string UpdateDevice { get; }

        internal abstract string SelectMapOptions { get; }

        internal abstract string UpdateMapOptions { get; }

        internal abstract string UpdateBackground { get; }

        internal abstract string DeleteMap { get; }

        internal abstract string DeleteDevices { get; }
    }
}
