/*
 * Assigns each worker request a fixed integer priority from its OperationType. There are three
 * tiers: the listed interactive report, table and query operations get 10000, the listed
 * scheduled, batch, spool and data-source-structure operations get 100, and every other operation
 * type gets 1000. The request-level method only reads the operation type, so any two requests with
 * the same type always get equal priority.
 */
using OBROVIK.Utility.DomainModel.Service;
using OBROVIK.Worker.Base.RequestProcessing.Model;

namespace OBROVIK.Worker.Base.RequestProcessing.Helpers
{
    static class WorkerRequestExtensions
    {
        /// <summary>
        /// The request must not be null, because its OperationType is read directly.
        /// </summary>
        public static int GetRequestPriority(this WorkerRequest request)
        {
            return GetOperationPriority(request.OperationType);
        }

        public static int GetOperationPriority(this OperationType operationType)
        {
            switch (operationType)
            {
                case OperationType.RunReport:
                case OperationType.RunReportWithAttachment:
                case OperationType.RunExcelReport:
                case OperationType.RunExcelReportWithIntervals:
                case OperationType.RunHtmlReport:
                case OperationType.RunHtmlReportWithIntervals:
                case OperationType.RunDynamicDataReport:
                case OperationType.GetAvailableReportsForTableLinking:
                case OperationType.GetAvailableReportTables:
                case OperationType.DeleteReport:
                case OperationType.RefreshReportTables:
                case OperationType.GetQueryPatternTest:
                case OperationType.GetReportRunsByCondition:
                    {
                        // Highest of the three values returned.
                        return 10000;
                    }
                
                case OperationType.RunScheduledReport:
                case OperationType.RunBatchReport:
                case OperationType.RunSpoolReportWithAttachment:
                case OperationType.ExportSpoolReport:
                case OperationType.RunSpoolReport:
                case OperationType.GetDataSourceStructure:
                    {
                        // Lowest of the three values returned.
                        return 100;
                    }
                
                default:
                    {
                        // Any operation type not named in the cases above lands in this middle
                        // tier.
                        return 1000;
                    }
            }
        }
    }
}
