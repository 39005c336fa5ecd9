/*
 * Extension method that maps an OperationType to the TaskType shown for it. A few registration and
 * log operations are matched directly first, so the direct and gateway variants of registering or
 * unregistering a device share one task type. Every other operation is resolved by reading the
 * CategoryAttribute on its enum field through reflection and mapping that category. An operation
 * without a recognised category yields null.
 */
using System.Reflection;
using OBROVIK.Utility.DomainModel.Service;
using OBROVIK.Utility.DomainModel.Service.Attributes;
using OBROVIK.Utility.DomainModel.TaskManager.Enum;

namespace OBROVIK.DataAccess.Data.Task.Converter
{
    /// <summary>
    /// Maps an operation to the task type shown for it, by the operation's Category attribute;
    /// null when the operation has no task type of its own.
    /// </summary>
    internal static class OperationTaskTypeConverter
    {
        public static TaskType? ToTaskType(this OperationType type)
        {
            // These explicit cases are checked before any Category attribute, so they win even if
            // those enum fields also carry one.
            switch (type)
            {
                case OperationType.RegisterDevice:
                case OperationType.GatewayRegisterDevice:
                    return TaskType.RegisterDevice;
                case OperationType.UnregisterDevice:
                case OperationType.GatewayUnregisterDevice:
                    return TaskType.UnregisterDevice;
                case OperationType.PostGWLogs:
                    return TaskType.PostGWLogs;
            }

            // For a value that is not a named member of the enum (for example, an integer cast to
            // OperationType), ToString gives digits, GetField returns null and the category
            // becomes null. A field without the attribute also gives null. Both cases fall to the
            // default branch.
            var category = typeof(OperationType).GetField(type.ToString())?.GetCustomAttribute<CategoryAttribute>()?.Category;

            switch (category)
            {
                case OperationCategory.HyPAS:
                    return TaskType.HyPAS;
                case OperationCategory.DeviceSettings:
                    return TaskType.DeviceSettings;
                case OperationCategory.AddressBook:
                    return TaskType.AddressBook;
                case OperationCategory.FirmwareUpgrade:
                    return TaskType.FirmwareUpgrade;
                case OperationCategory.Discovery:
                    return TaskType.Discovery;
                case OperationCategory.Restart:
                    return TaskType.DeviceRestart;
                case OperationCategory.Polling:
                    return TaskType.Polling;
                case OperationCategory.Notifications:
                    return TaskType.Notifications;
                case OperationCategory.Certificate:
                    return TaskType.Certificate;
                case OperationCategory.Reports:
                    return TaskType.Reports;
                case OperationCategory.Import:
                    return TaskType.ImportKna;
                case OperationCategory.Users:
                    return TaskType.DeviceUser;
                case OperationCategory.DocumentBox:
                    return TaskType.DocumentBox;
                case OperationCategory.TcpSendData:
                    return TaskType.SendData;
                case OperationCategory.SCEP:
                    return TaskType.SCEPImport;
                case OperationCategory.BackupRestore:
                    return TaskType.BackupRestoreDatabase;
                case OperationCategory.RemoteServicesSettings:
                    return TaskType.RemoteServicesSettings;
                case OperationCategory.DeviceList:
                    return TaskType.DeviceList;
                case OperationCategory.CloudAccess:
                    return TaskType.CloudAccess;
                case OperationCategory.JobAccounting:
                    return TaskType.JobAccounting;
                // Two categories, MediaGroup and SizeList, both map to the single MediaCatalog
                // task type.
                case OperationCategory.MediaGroup:
                case OperationCategory.SizeList:
                    return TaskType.MediaCatalog;
                case OperationCategory.AddressBookIndividual:
                    return TaskType.AddressBookIndividual;
                case OperationCategory.Job:
                    return TaskType.Job;
                // Reached for a null category and for any category not listed above, so the caller
                // receives no task type.
                default:
                    return null;
            }
        }
    }
}
