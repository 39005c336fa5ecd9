/*
 * Defines the set of SQL texts each database provider must supply, so a caller can take every
 * statement from one provider without handling the dialect itself. Two members are methods because
 * their text grows with the number of boxes passed.
 */
using OBROVIK.DataAccess.DbController.Abstract;

using UtilityDocumentBox = OBROVIK.Utility.DomainModel.DocumentBox;

namespace OBROVIK.DataAccess.Data.DocumentBox.Queries
{
    internal abstract class QueryProvider : IQueryProviderType
    {
        #region Public Properties

        public abstract string DeleteBoxes { get; }

        public abstract string DeleteDomains { get; }

        public abstract string InsertDomain { get;  }

        public abstract string InsertBox { get; }

        public abstract string InsertDeviceInfo { get; }

        public abstract string SelectBoxesByType { get; }

        public abstract string SelectDomains { get; }

        public abstract string DeleteDeviceInfo { get; }

        public abstract string UpdateBox { get; }

        public abstract string SelectDeviceInfo { get; }

        public abstract string SelectBox { get; }

        #endregion Public Properties

        #region Public Methods

        public abstract string SelectBoxes(UtilityDocumentBox.LockedDocumentBox[] documentBoxes);

        public abstract string SelectBoxesByDeviceId { get; }       

        /// <summary>
        /// Also sized by the array; the result shape differs by provider, box numbers on Firebird
        /// and a count on MS SQL.
        /// </summary>
        public abstract string SelectForUpdate(UtilityDocumentBox.DocumentBox[] documentBoxes);

        #endregion Public Methods       
    }    
}
