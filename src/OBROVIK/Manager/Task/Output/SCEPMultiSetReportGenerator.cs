/*
 * Builds the report table for a task in which each device may carry a cloud and a local SCEP
 * change operation, and names the report file after the task. Both methods override hooks of
 * TaskReportGenerator. CreateContentTable sets up six columns with headers localized through
 * GetLocalized. It then turns each device's matching operations into rows whose cells are
 * localized the same way. GetFilename only checks and appends the extension.
 */
namespace OBROVIK.Manager.Task.Output
{
    using System;
    using System.Data;
    using System.Linq;
    using OBROVIK.DataAccess.Data.Abstract;
    using OBROVIK.DataAccess.Data.FileStorage;
    using OBROVIK.Utility.DomainModel.Service;
    using OBROVIK.Utility.DomainModel.TaskManager;
    using OBROVIK.Utility.DomainModel.TaskManager.Enum;
    using OBROVIK.Utility.Ioc;
    using OBROVIK.Utility.Resources;

    class SCEPMultiSetReportGenerator : TaskReportGenerator
    {
        #region fields
        private IFileStorageDataAccess fileDataAccess = IoC.Instance().Get<IFileStorageDataAccess>();
        #endregion

        internal SCEPMultiSetReportGenerator(IResourceManager resourceManager) : base(resourceManager)
        {

        }

        #region Protected methods
        protected override DataTable CreateContentTable(TaskDetailsResult data)
        {
            DataTable result = new DataTable();
            // add columns
            result.Columns.Add(GetLocalized(StringKey.ModelName), typeof(string));
            result.Columns.Add(GetLocalized(StringKey.SerialNumber), typeof(string));
            result.Columns.Add(GetLocalized(StringKey.DeviceIP), typeof(string));
            result.Columns.Add(GetLocalized(StringKey.Change_SCEP_Operation_Type), typeof(string));
            result.Columns.Add(GetLocalized(StringKey.Execution_Status), typeof(string));
            result.Columns.Add(GetLocalized(StringKey.Status_Info), typeof(string));


            // Each device yields at most two rows, the cloud row before the local row, and a
            // device with neither type yields none. Only the first operation of each type counts,
            // so ops [Local, Cloud, Cloud] give two rows taken from the first Cloud and the Local.
            foreach (DeviceOperationsDetails device in data.DeviceOperations)
            {
                var changeLocalOp = device.OperationDetails.FirstOrDefault(o => o.OperationType == OperationType.Change_SCEP_Local);
                var SCEPOp = device.OperationDetails.FirstOrDefault(o => o.OperationType == OperationType.Change_SCEP_Cloud);

                if (SCEPOp != null)
                { 
                    // Cell values are positional and must follow the column order added above.
                    result.Rows.Add(
                     device.ModelName,
                     device.SerialNumber,
                     device.DeviceIp,
                     GetLocalized(SCEPOp.OperationType),
                     GetLocalized(SCEPOp.Status),
                     GetLocalized(SCEPOp.StatusInfo));
                }
                if (changeLocalOp != null)
                {
                    result.Rows.Add(
                     device.ModelName,
                     device.SerialNumber,
                     device.DeviceIp,
                     GetLocalized(changeLocalOp.OperationType),
                     GetLocalized(changeLocalOp.Status),
                     GetLocalized(changeLocalOp.StatusInfo));
                }

            }
            return result;
        }

        protected override string GetFilename(TaskDetailsResult details, string extension)
        {
            // An empty or null extension is rejected before any name is built.
            if (String.IsNullOrEmpty(extension))
                throw new ArgumentException("File extension is null or empty");

            // The extension is appended unchanged with no separator, so a dot must be part of it:
            // "Weekly" and ".csv" give "Weekly.csv".
            return details.TaskDetails.TaskName + extension;
        }

        #endregion
    }
}
