/*
 * Reads and writes a device's document boxes, its domains and its quota row, using SQL text from a
 * query provider created once from the settings. Most public methods open their own controller
 * through CreateController and dispose it when they return. UpdateDeviceInfo can instead run on a
 * controller the caller passes in. The multi-statement writes run inside one transaction and call
 * Commit only after every statement has run. Single-row reads throw InvalidOperationException
 * unless exactly one row matches. The device-wide UpdateBoxes overload deletes all boxes and
 * domains before inserting the given ones, so afterwards the stored set is exactly what was
 * passed.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using OBROVIK.DataAccess.Data.Abstract;
using OBROVIK.DataAccess.Data.DocumentBox.Converters;
using OBROVIK.DataAccess.Data.DocumentBox.Helpers;
using OBROVIK.DataAccess.Data.DocumentBox.Queries;
using OBROVIK.DataAccess.DbController;
using OBROVIK.DataAccess.DbController.Common;
using OBROVIK.DataAccess.DbController.Controller;
using OBROVIK.Utility.DomainModel.DocumentBox;
using OBROVIK.Utility.DomainModel.DocumentBox.Enums;
using DocumentBoxDomain = OBROVIK.Utility.DomainModel.DocumentBox;

namespace OBROVIK.DataAccess.Data.DocumentBox
{
    public class DocumentBoxDataAccess : BaseDataAccess, IDocumentBoxDataAccess
    {
        /// <summary>
        /// Holds the SQL text for the configured database. It is set in the constructor and shared
        /// by every method.
        /// </summary>
        private readonly QueryProvider _queries;

        public DocumentBoxDataAccess()
        {
            // The settings go to the factory so it can return the provider that matches the
            // configured database. All queries below are then taken from that one instance.
            _queries = DatabaseFactory.CreateQueryProvider<QueryProvider, MsSqlQueryProvider, FirebirdQueryProvider>(this.Settings);
        }

        /// <summary>
        /// Replaces rather than merges. Both delete statements run even when the collections are
        /// empty, so passing empty boxes and domains clears the device. If any statement throws,
        /// Commit is not reached.
        /// </summary>
        public void UpdateBoxes(string deviceId, IReadOnlyCollection<DocumentBoxDomain.DocumentBox> boxes, IEnumerable<string> domains)
        {
            using (var controller = CreateController())
            {
                controller.BeginTransaction();

                // A new parameter array is built for each command instead of reusing the previous
                // one. Keep that pattern when adding statements.
                var param = DocumentBoxDbParamsHelper.CreateDeviceParameters(controller, deviceId).ToArray();
                controller.ExecuteNonQuery(_queries.DeleteBoxes, param);

                param = DocumentBoxDbParamsHelper.CreateDeviceParameters(controller, deviceId).ToArray();
                controller.ExecuteNonQuery(_queries.DeleteDomains, param);

                // Each entry is inserted as given, so duplicates in the input lead to repeated
                // inserts for the same device.
                foreach (string domain in domains)
                {
                    param = DocumentBoxDbParamsHelper.CreateDomainParameters(controller, deviceId, domain).ToArray();
                    controller.ExecuteNonQuery(_queries.InsertDomain, param);
                }

                foreach (DocumentBoxDomain.DocumentBox item in boxes)
                {
                    param = DocumentBoxDbParamsHelper.CreateBoxParameters(controller, deviceId, item).ToArray();
                    controller.ExecuteNonQuery(_queries.InsertBox, param);
                }

                // Commit runs only after both deletes and all inserts have succeeded.
                controller.Commit();
            }
        }

        /// <summary>
        /// Without a controller, this opens and disposes its own. With one, it uses the caller's
        /// controller and leaves disposal to the caller.
        /// </summary>
        public void UpdateDeviceInfo(string deviceId, int maxQuota, IDbController dbController = null)
        {
            if (dbController == null)
            {
                using (var controller = CreateController())
                {
                    UpdateDeviceInfo(controller, deviceId, maxQuota);
                }

                return;
            }

            UpdateDeviceInfo(dbController, deviceId, maxQuota);
        }

        /// <summary>
        /// Deletes and then inserts, which leaves a single info row per device. GetMaxQuota depends
        /// on that, because it throws unless exactly one row exists.
        /// </summary>
        private void UpdateDeviceInfo(IDbController controller, string deviceId, int maxQuota)
        { 
            controller.BeginTransaction();

            var param = DocumentBoxDbParamsHelper.CreateDeviceParameters(controller, deviceId).ToArray();
            controller.ExecuteNonQuery(_queries.DeleteDeviceInfo, param);

            param = DocumentBoxDbParamsHelper.CreateDeviceInfoParameters(controller, deviceId, maxQuota).ToArray();
            controller.ExecuteNonQuery(_queries.InsertDeviceInfo, param);

            controller.Commit();
        }

        /// <summary>
        /// SelectMultiple maps each row through GetBoxByType and returns the results as
        /// DocumentBoxBase values.
        /// </summary>
        public IReadOnlyCollection<DocumentBoxBase> GetBoxes(string deviceId, BoxType boxType)
        {
            using (var controller = CreateController())
            {
                var parameters = DocumentBoxDbParamsHelper.CreateGetBoxesByTypeParameters(controller, deviceId, boxType).ToArray();

                return controller.SelectMultiple(_queries.SelectBoxesByType, parameters, DocumentBoxConverter.GetBoxByType);
            }
        }

        public IReadOnlyCollection<string> GetDomains(string deviceId)
        {
            using (var controller = CreateController())
            {
                var parameters = DocumentBoxDbParamsHelper.CreateDeviceParameters(controller, deviceId).ToArray();

                return controller.SelectMultiple(_queries.SelectDomains, parameters, DocumentBoxConverter.GetDomain);
            }
        }

        /// <summary>
        /// Throws both for zero rows and for several rows. For example, a device never passed to
        /// UpdateDeviceInfo has no row, so this throws instead of returning a default.
        /// </summary>
        public int GetMaxQuota(string deviceId)
        {
            using (var controller = CreateController())
            {
                var parameters = DocumentBoxDbParamsHelper.CreateDeviceParameters(controller, deviceId).ToArray();
                List<int> quotaList = controller.SelectMultiple(_queries.SelectDeviceInfo, parameters, DocumentBoxConverter.GetBoxMaxQuota);

                if (quotaList.Count != 1)
                {
                    throw new InvalidOperationException($"Box max qouta is not specified for {deviceId} device.");
                }

                return quotaList[0];
            }
        }

        /// <summary>
        /// The device id, number and type together select the box. Anything other than exactly one
        /// match throws.
        /// </summary>
        public DocumentBoxDomain.DocumentBox GetBox(string deviceId, int number, BoxType type)
        {
            using (var controller = CreateController())
            {
                var parameters = DocumentBoxDbParamsHelper.CreateBoxKeyParameters(controller, deviceId, number, type).ToArray();

                

                var box = controller.SelectMultiple(_queries.SelectBox, parameters, DocumentBoxConverter.GetBox);

                if (box.Count != 1)
                {
                    throw new InvalidOperationException($"Box number {number} with type {type} for {deviceId} device");
                }

                return box[0];
            }
        }

        /// <summary>
        /// Select hands the whole reader to GetBoxesDetails, which builds the full collection
        /// itself, unlike the per-row mapping of SelectMultiple.
        /// </summary>
        public IReadOnlyCollection<DocumentBoxDomain.DocumentBox> GetBoxesDetails(string deviceId)
        {
            using (IDbController controller = CreateController())
            {
                var param = DocumentBoxDbParamsHelper.CreateDeviceParameters(controller, deviceId).ToArray();

                return controller.Select(_queries.SelectBoxesByDeviceId, param, DocumentBoxConverter.GetBoxesDetails);
            }
        }

        public IReadOnlyCollection<DocumentBoxDomain.DocumentBox> GetBoxesDetails(string deviceId, IEnumerable<LockedDocumentBox> documentBoxes)
        {
            using (IDbController controller = CreateController())
            {
                // The input is materialized once, so the same array feeds both the parameters and
                // the generated query text. Their placeholders must line up, and enumerating a
                // lazy sequence twice might give different items.
                LockedDocumentBox[] lockedDocumentBoxArray = documentBoxes.ToArray();

                var param = DocumentBoxDbParamsHelper.CreateBoxesDetailsParameters(controller, deviceId, lockedDocumentBoxArray).ToArray();
                string query = this._queries.SelectBoxes(lockedDocumentBoxArray);

                return controller.Select(query, param, DocumentBoxConverter.GetBoxesDetails);
            }
        }
   
        /// <summary>
        /// Runs without a transaction, and the affected-row count is not checked, so a box with no
        /// matching row is left as it is without any error.
        /// </summary>
        public void UpdateBox(string deviceId, DocumentBoxDomain.DocumentBox box)
        {
            using (IDbController controller = CreateController())
            {
                var param = DocumentBoxDbParamsHelper.CreateBoxParameters(controller, deviceId, box).ToArray();
                controller.ExecuteNonQuery(this._queries.UpdateBox, param);
            }
        }

        /// <summary>
        /// Updates the existing rows in place inside one transaction. Domains and boxes that are
        /// not listed are left untouched.
        /// </summary>
        public void UpdateBoxes(string deviceId, IReadOnlyCollection<DocumentBoxDomain.DocumentBox> boxes)
        {
            using (IDbController controller = CreateController())
            {
                controller.BeginTransaction();

                var param = DocumentBoxDbParamsHelper.CreateBoxesDetailsParameters(controller, deviceId, boxes.ToList()).ToArray();
                // The returned values are discarded. The call matters only for running inside the
                // open transaction before any of the updates.
                controller.SelectMultiple(this._queries.SelectForUpdate(boxes.ToArray()), param, reader => reader.GetValue(0));

                foreach (DocumentBoxDomain.DocumentBox box in boxes)
                {
                    param = DocumentBoxDbParamsHelper.CreateBoxParameters(controller, deviceId, box).ToArray();
                    controller.ExecuteNonQuery(this._queries.UpdateBox, param);
                }

                controller.Commit();
            }
        }

        /// <summary>
        /// Every call creates a new controller from the inherited settings and connection string.
        /// The caller owns it and must dispose it.
        /// </summary>
        private IDbController CreateController()
        {
            return DatabaseFactory.CreateController(this.Settings, this.ConnectionString);
        }


    }
}
