/*
 * Supplies the import-specific parts of a task report to the base generator's Generate flow: a
 * three-column content table with one row per device operation, and a file name built from the
 * overall outcome and the finish time. Row identifiers come from file storage records looked up by
 * each operation's DeviceId, and the base class turns both tables into the CSV document.
 */
using System;
using System.Data;
using System.Linq;
using OBROVIK.Utility.DomainModel.TaskManager;
using OBROVIK.Utility.DomainModel.TaskManager.Enum;
using OBROVIK.Utility.DomainModel.TaskManager.Util;
using OBROVIK.Utility.Resources;

namespace App.Tasks
{
    internal class CaImportReportGenerator : OBROVIK.Manager.Task.Output.TaskReportGenerator
    {
        /// <summary>
        /// Resolved from the IoC container each time a generator instance is created.
        /// </summary>
        private OBROVIK.DataAccess.Data.Abstract.IFileStorageDataAccess fileStorageDataAccess = OBROVIK.Utility.Ioc.IoC.Instance().Get<OBROVIK.DataAccess.Data.Abstract.IFileStorageDataAccess>();

        internal CaImportReportGenerator(IResourceManager resourceManager) : base(resourceManager)
        {
        }

        protected override DataTable CreateContentTable(TaskDetailsResult data)
        {
            DataTable table = new DataTable();
            table.Columns.Add(GetLocalized(StringKey.AssetDevice), typeof(string));
            table.Columns.Add(GetLocalized(StringKey.Status), typeof(string));
            table.Columns.Add(GetLocalized(StringKey.StatusInfo), typeof(string));

            foreach (var deviceOperation in data.DeviceOperations)
            {
                var file = fileStorageDataAccess.GetFileStorageInfoByUniqueFileId(deviceOperation.DeviceId);
                // Removes the uniqueFileId followed by an underscore from the stored name, e.g.
                // "abc_report.csv" with id "abc" gives "report.csv"; with no file record the cell
                // is null.
                var id = file?.fileName.Replace(file?.uniqueFileId + "_", string.Empty);

                // Only the first operation detail is reported; with no details the Status cell
                // becomes an empty string through the null case of GetLocalized.
                table.Rows.Add(id, GetLocalized(deviceOperation.OperationDetails.FirstOrDefault()?.Status), GetLocalized(deviceOperation.OperationDetails.FirstOrDefault()?.StatusInfo));
            }

            return table;
        }

        protected override string GetFilename(TaskDetailsResult details, string extension)
        {
            // The file is labelled Succeed only when every detail of every device succeeded; with
            // no details at all, All returns true, so it is labelled Succeed.
            OperationStatus status = details.DeviceOperations.SelectMany(d => d.OperationDetails)
            .Select(d => d.Status)
            .All(d => d == OperationStatus.Succeed) ? OperationStatus.Succeed : OperationStatus.Failed;

            var localizedStatus = GetLocalized(status);

            var finishTime = string.Empty;

            if (details.TaskDetails.FinishTime.HasValue)
            {
                finishTime = DateTimeUtil.MilliSecToDateTime(details.TaskDetails.FinishTime.Value).ToString("yyyy-MM-d--HH-mm-ss");
            }

            // Without a finish time the name ends in "_Import_CA_" followed directly by the
            // extension.
            return localizedStatus + "_Import_CA_" + finishTime + extension;
        }
    }
}
