/*
 * Chooses the report generator for a task type; only the two listed types are supported, and any
 * other type throws ArgumentException with the type name as its parameter name.
 */
using System;
using OBROVIK.Utility.DomainModel.TaskManager.Enum;
using OBROVIK.Utility.Resources;

namespace OBROVIK.Manager.Task.Output
{
    public static class TaskReportGeneratorFactory
    {
        public static TaskReportGenerator Create(TaskType type, IResourceManager resourceManager)
        {
            switch (type)
            {
                case TaskType.AmInventoryImport:
                    return new App.Tasks.DeviceTaskReportGenerator(resourceManager);
                case TaskType.DeviceCollectionAssetTransfer:
                    return new App.Tasks.CaImportReportGenerator(resourceManager);
                default:
                    throw new ArgumentException("Unsupported task type", type.ToString());
            }
        }
    }
}
