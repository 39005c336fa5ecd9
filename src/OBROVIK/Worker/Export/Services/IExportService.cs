/*
 * Service contract the export controller calls to export a view, export devices with chosen
 * columns and generate a report from a template; the controller sets a template's generation
 * status after a failed generation.
 */
using OBROVIK.Worker.Base.Models;
using OBROVIK.Utility.DomainModel.DeviceList;
using OBROVIK.Utility.DomainModel.Reports.Templates.Enums;
using System.Collections.Generic;

namespace OBROVIK.Worker.Export.Services
{
    public interface IExportService
    {
        OperationExecutionResult ExportView(ExportViewParams exportViewParams);
        OperationExecutionResult GenerateReport(int templateId, string createdBy, string clientLocale);
        void UpdateTemplateStatus(int templateId, GenerationStatus status);
        OperationExecutionResult ExportDevicesWithColumnsView(ExportDevicesWithColumns parameters, IEnumerable<string> deviceIds);
    }
}
