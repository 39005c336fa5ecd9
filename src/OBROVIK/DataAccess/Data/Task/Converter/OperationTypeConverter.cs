/*
 * Assigns each operation kind the task category it belongs to, as an extension method on
 * OperationType. Kinds that share a category are stacked on one return, and two groups are matched
 * by value range rather than by name. Kinds with no category, whether listed or not, yield null.
 */
using System;
using OBROVIK.Utility.DomainModel.Service;
using OBROVIK.Utility.DomainModel.TaskManager.Enum;

namespace OBROVIK.DataAccess.Data.Task.Converter;

internal static class OperationTypeConverter
{
    /// <summary>
    /// Callers can write type.ToTaskType(). The nullable result means they must handle null for
    /// operations that belong to no task category.
    /// </summary>
    public static TaskType? ToTaskType(this OperationType type)
    {
        // Stacked case labels share the next return. A constant that appears twice, or that is
        // already covered by an earlier range, makes the compiler reject the switch as already
        // handled.
        switch (type)
        {
            case OperationType.GenerateJsonFile:
            case OperationType.LockDatabase:
            case OperationType.GenerateSilkRoadValidDirectoryName:
            case OperationType.Udsp:
            case OperationType.DatabaseSizeReduction:
            case OperationType.AutolineLoader:
                return TaskType.Backup;
            case OperationType.RequestContent:
            case OperationType.ContentResponse:
                return TaskType.Cms;
            case OperationType.EdiTransportReportAlarm:
                return TaskType.Edi;
            case OperationType.GenerateFermiFiles:
                return TaskType.Fermi;
            case OperationType.CategorizeAndExportCustomReport:
            case OperationType.CharacterizeAndExportCustomReport:
            case OperationType.CreateDirectoryInGrootFolder:
            case OperationType.ExportAdministratorReport:
            case OperationType.GenerateCustomDashboardFilters:
            case OperationType.GetTemplateForCustomReport:
                return TaskType.Report;
            case OperationType.UploadAndImportFile:
            case OperationType.UploadFileForgot:
            case OperationType.UploadForDownload:
            case OperationType.UploadForFileGateway:
            case OperationType.UploadHpSquare:
            case OperationType.UploadOutboundFeedbackFile:
            case OperationType.UploadOutboundFeedbackInventoryFile:
            case OperationType.UploadProcessedLogsqpFile:
            case OperationType.UploadReceipt:
            case OperationType.UploadVendorItemsReceivedLog:
            case OperationType.UploadShipmentFile:
            case OperationType.UploadPriceFile:
            case OperationType.UploadReturnFile:
                return TaskType.Import;
            case OperationType.SoapRequests:
            case OperationType.DeilverySoapRequests:
                return TaskType.Sap;
            case OperationType.InventoryPackageReorder:
            case OperationType.ReorderInventoryCallDiscrepancy:
            case OperationType.GenerateFeedbackDisparityReport:
            case OperationType.GenerateSmForcedCheckInReport:
            // This relational pattern compares the enum's underlying numeric values. Every member
            // whose value lies between GenerateStockAgingReport and GenerateStockValuationReport,
            // both included, maps to GeneralReport. A member added inside that numeric span joins
            // this category without being named, and renumbering either bound changes which
            // members match.
            case >= OperationType.GenerateStockAgingReport and <= OperationType.GenerateStockValuationReport:
                return TaskType.GeneralReport;
            case OperationType.ProcessDepartmentUsageSummary:
            case OperationType.ProcessMasterTransfer:
            case OperationType.ProcessCopyItemPriceList:
            case OperationType.ProcessInventoryReturn:
            case OperationType.ProcessWriteOff:
                return TaskType.ObjectMaintenance;
            case OperationType.LabelPrink:
            case OperationType.SilkRoadPackageRelease:
                return TaskType.Lp;
            case OperationType.RestSales:
            case OperationType.RestTransactions:
            case OperationType.RestCustomers:
            case OperationType.RestItems:
            case OperationType.RestPrices:
            case OperationType.RestStores:
            case OperationType.RestEmployees:
            case OperationType.RestInventory:
            case OperationType.RestPromotions:
                return TaskType.SilkRoad;
            case OperationType.EstatementFileGeneration:
                return TaskType.Estatement;
            case OperationType.GenerateKenticoInstantSearchIndex:
                return TaskType.KenticoInstantSearch;
            case OperationType.BulkInstallationCreation:
                return TaskType.Installation;
            case OperationType.PalettizationGeneration:
                return TaskType.STOCKING_PALETTIZATION;
            case OperationType.SendScheduledNotification:
                return TaskType.Notification;
            // The same range rule applies here. Any member whose value falls from
            // ExportWarehouseOrders through ExportWarehouseStock, inclusive, maps to
            // WarehouseSync.
            case >= OperationType.ExportWarehouseOrders and <= OperationType.ExportWarehouseStock:
                return TaskType.WarehouseSync;
            // These two kinds return null just as unlisted kinds do. Naming them makes explicit
            // that they have no task category.
            case OperationType.LogesticHoursAppraisalCalculation:
            case OperationType.RunMassReport:
                return null;
            // Any other value, including an integer cast to OperationType that matches no named
            // member, gives null rather than throwing.
            default:
                return null;
        }
    }
}
