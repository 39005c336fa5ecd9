/*
 * Turns a task's per-device results into the table body of a report and names the report file
 * after the task. The two overrides supply the content table and the file name for the
 * TaskReportGenerator base class, and text goes through its GetLocalized. Each device's operations
 * are reduced to at most one OFF row and one ON row.
 */
using System;
using System.Data;
using System.Linq;
using OBROVIK.DataAccess.Data.Abstract;
using OBROVIK.Manager.Task.Output;
using OBROVIK.Utility.DomainModel.Service;
using OBROVIK.Utility.DomainModel.TaskManager;
using OBROVIK.Utility.Ioc;
using OBROVIK.Utility.Resources;

namespace App.Tasks
{
    internal class DeviceTaskReportGenerator : TaskReportGenerator
    {
        private IFileStorageDataAccess _fileStorageDao = IoC.Instance().Get<IFileStorageDataAccess>();

        internal DeviceTaskReportGenerator(IResourceManager resourceManager) : base(resourceManager)
        {
        }

        /// <summary>
        /// The six string columns get localized headers, and the Rows.Add calls below fill them by
        /// position, so the column order and the argument order must change together.
        /// </summary>
        protected override DataTable CreateContentTable(TaskDetailsResult data)
        {
            DataTable contentTable = new DataTable();
            contentTable.Columns.Add(GetLocalized(StringKey._Model), typeof(string));
            contentTable.Columns.Add(GetLocalized(StringKey._SN), typeof(string));
            contentTable.Columns.Add(GetLocalized(StringKey._IP), typeof(string));
            contentTable.Columns.Add(GetLocalized(StringKey._Operation__Type), typeof(string));
            contentTable.Columns.Add(GetLocalized(StringKey._Status), typeof(string));
            contentTable.Columns.Add(GetLocalized(StringKey._Info), typeof(string));

            // For each device the OFF row is written first and then the ON row, whatever their
            // order in OperationDetails. Only the first operation of each type is used and other
            // types are ignored. For example, [ON, OFF, ON] gives two rows, the OFF one and then
            // the first ON one, and a device with neither type adds no row.
            foreach (DeviceOperationsDetails deviceOperation in data.DeviceOperations)
            {
                var on = deviceOperation.OperationDetails.FirstOrDefault(or => or.OperationType == OperationType.ON);

                var off = deviceOperation.OperationDetails.FirstOrDefault(or => or.OperationType == OperationType.OFF);

                if (off != null)
                {
                    contentTable.Rows.Add(deviceOperation.ModelName, deviceOperation.SerialNumber, deviceOperation.DeviceIp, GetLocalized(off.OperationType), GetLocalized(off.Status), GetLocalized(off.StatusInfo));
                }
                if (on != null)
                {
                    contentTable.Rows.Add(deviceOperation.ModelName, deviceOperation.SerialNumber, deviceOperation.DeviceIp, GetLocalized(on.OperationType), GetLocalized(on.Status), GetLocalized(on.StatusInfo));
                }
            }

            return contentTable;
        }

        /// <summary>
        /// The extension is added straight after the task name, so it must carry its own dot: task
        /// name "Nightly" with ".csv" gives "Nightly.csv". A null or empty extension throws
        /// ArgumentException.
        /// </summary>
        protected override string GetFilename(TaskDetailsResult details, string extension)
        {
            if (string.IsNullOrEmpty(extension))
                throw new ArgumentException("File extension is null or empty");
          
            return details.TaskDetails.TaskName + extension;
        }
    }
}
