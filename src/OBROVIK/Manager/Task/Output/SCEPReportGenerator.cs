/*
 * Builds a report with one row per entry of the task, showing a stored file's name and the outcome
 * of the entry's first operation. The report file is named from the task's overall result and
 * finish time. Each entry's DeviceId is looked up as a unique file id through the file storage
 * data access obtained from IoC. The stored name is shown without its id prefix.
 */
namespace OBROVIK.Manager.Task.Output
{
    using System;
    using System.Data;
    using System.Linq;
    using OBROVIK.DataAccess.Data.Abstract;
    using OBROVIK.DataAccess.Data.FileStorage;
    using OBROVIK.Utility.DomainModel.TaskManager;
    using OBROVIK.Utility.DomainModel.TaskManager.Enum;
    using OBROVIK.Utility.DomainModel.TaskManager.Util;
    using OBROVIK.Utility.Ioc;
    using OBROVIK.Utility.Resources;

    class SCEPReportGenerator : TaskReportGenerator
    {
        #region fields
        private IFileStorageDataAccess fileDataAccess = IoC.Instance().Get<IFileStorageDataAccess>();
        #endregion

        internal SCEPReportGenerator(IResourceManager resourceManager) : base(resourceManager)
        {

        }

        #region Protected methods
        protected override DataTable CreateContentTable(TaskDetailsResult data)
        {
            DataTable result = new DataTable();
            // add columns
            result.Columns.Add(GetLocalized(StringKey.File_Name), typeof(string));
            result.Columns.Add(GetLocalized(StringKey.Execution_Status), typeof(string));
            result.Columns.Add(GetLocalized(StringKey.Status_Information), typeof(string));

            foreach (DeviceOperationsDetails device in data.DeviceOperations)
            {
                // The entry's DeviceId is passed as the unique file id; if no file is found, the
                // name cell is null.
                FileStorageInfo file = fileDataAccess.GetFileStorageInfoByUniqueFileId(device.DeviceId);
                // Removes "<uniqueFileId>_" from the stored name: id "abc" and "abc_root.pem" give
                // "root.pem". Replace removes every occurrence of that text, not only a leading
                // one.
                string fileName = file?.fileName.Replace(file?.uniqueFileId + "_", string.Empty);
                // Only the first operation per entry is shown; an entry with no operations gives
                // empty cells.
                result.Rows.Add(fileName, GetLocalized(device.OperationDetails.FirstOrDefault()?.Status), GetLocalized(device.OperationDetails.FirstOrDefault()?.StatusInfo));
            }
            return result;
        }

        protected override string GetFilename(TaskDetailsResult details, string extension)
        {
           
            // Succeed only when every operation of every entry succeeded; one failure among ten
            // makes it Failed. With no operations at all, All returns true, so the result is
            // Succeed.
            OperationStatus taskStatus = (details.DeviceOperations.SelectMany(op => op.OperationDetails).Select(op => op.Status).All(s => s == OperationStatus.Succeed)) ? OperationStatus.Succeed : OperationStatus.Failed;
            string taskStatusInfo = GetLocalized(taskStatus);

            string finishTime = string.Empty;
            if (details.TaskDetails.FinishTime.HasValue)
            {
                // The day field is not zero-padded, while month, hours, minutes and seconds are.
                finishTime = DateTimeUtil.MilliSecToDateTime(details.TaskDetails.FinishTime.Value).ToString("yyyy-MM-d--HH-mm-ss");
            }       

            // Without a finish time, the extension follows "_Import_CA_" directly.
            return taskStatusInfo + "_Import_CA_" + finishTime + extension;
        }

        #endregion
    }
}
