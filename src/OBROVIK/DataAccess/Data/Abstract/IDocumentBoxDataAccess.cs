/*
 * Declares storage for a device's document boxes. It covers bulk and single-box updates, reading
 * boxes by type or number, reading the device's domains and maximum quota, and detailed reads. One
 * detailed read can be narrowed by a set of locked boxes. A local alias makes DocumentBox refer to
 * the domain-model type.
 */
using OBROVIK.DataAccess.DbController.Controller;
using OBROVIK.Utility.DomainModel.DocumentBox;
using System.Collections.Generic;
using OBROVIK.Utility.DomainModel.DocumentBox.Enums;

namespace OBROVIK.DataAccess.Data.Abstract
{
    using DocumentBox = OBROVIK.Utility.DomainModel.DocumentBox.DocumentBox;

    public interface IDocumentBoxDataAccess
    {
        /// <summary>
        /// Overload that also takes domains; the two-argument UpdateBoxes at the end of the
        /// interface takes only the boxes.
        /// </summary>
        void UpdateBoxes(string deviceId, IReadOnlyCollection<DocumentBox> boxes, IEnumerable<string> domains);
        /// <summary>
        /// The controller parameter defaults to null, so callers may omit it or pass their own
        /// IDbController.
        /// </summary>
        void UpdateDeviceInfo(string deviceId, int maxQuota, IDbController controller = null);
        IReadOnlyCollection<DocumentBoxBase> GetBoxes(string deviceId, BoxType boxType);
        IReadOnlyCollection<string> GetDomains(string deviceId);
        int GetMaxQuota(string deviceId);
        DocumentBox GetBox(string deviceId, int number, BoxType type);
        IReadOnlyCollection<DocumentBox> GetBoxesDetails(string deviceId);
        /// <summary>
        /// Narrows the detailed read using the given LockedDocumentBox items.
        /// </summary>
        IReadOnlyCollection<DocumentBox> GetBoxesDetails(string deviceId, IEnumerable<LockedDocumentBox> documentBoxes);

        void UpdateBox(string deviceId, DocumentBox box);

        void UpdateBoxes(string deviceId, IReadOnlyCollection<DocumentBox> boxes);

    }
}
