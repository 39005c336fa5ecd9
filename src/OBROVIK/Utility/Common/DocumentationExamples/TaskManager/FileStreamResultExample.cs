/*
 * Produces a sample CSV download for the API docs, holding a task summary section, a device
 * section, and the header of an operation section, with a blank line between sections. Every value
 * is wrapped in double quotes and every row ends with CRLF. The finished text is returned as an
 * in-memory file stream.
 */
namespace OBROVIK.Utility.Common.DocumentationExamples.TaskManager
{
    using Microsoft.AspNetCore.Mvc;
    using OBROVIK.Utility.DomainModel.TaskManager;
    using OBROVIK.Utility.DomainModel.TaskManager.Enum;
    using Swashbuckle.AspNetCore.Filters;
    using System.IO;
    using System.Text;
    using System.Linq;
    using System.Collections.Generic;

    public class FileStreamResultExample : IProvideExamples
    {
        public object GetExamples()
        {
            StringBuilder taskResultsCsvData = new StringBuilder();
            taskResultsCsvData.Append("TaskName,TaskStatus\r\n");
            taskResultsCsvData.AppendFormat("\"{0}\",", "example task");
            Status status = Status.Succeed;
            taskResultsCsvData.AppendFormat("\"{0}\"\r\n", status.ToString());
            taskResultsCsvData.AppendFormat("\r\n");
            List<DeviceInfoTaskResultDownload> records = new List<DeviceInfoTaskResultDownload>();
            records.Add(new DeviceInfoTaskResultDownload
            {
                IPAddress = "10.0.0.1",
                ModelName = "ExampleModel",
                SerialNumber = "SN0001",
                Status = OperationStatus.Succeed
            });

            // The list holds one record here, so the device section is always written.
            if (records.ToList().Count() > 0)
            {
                taskResultsCsvData.Append("ModelName,Serial Number,IP Address,TaskStatus\r\n");

                foreach (DeviceInfoTaskResultDownload record in records)
                {
                    taskResultsCsvData.AppendFormat("\"{0}\",", record.ModelName);
                    taskResultsCsvData.AppendFormat("\"{0}\",", record.SerialNumber);
                    taskResultsCsvData.AppendFormat("\"{0}\",", record.IPAddress);
                    OperationStatus operationStatus = record.Status;
                    taskResultsCsvData.AppendFormat("\"{0}\"\r\n", operationStatus.ToString());
                }

                taskResultsCsvData.AppendFormat("\r\n");

                // Only the header of the operation section is written, because the sample has no
                // operation rows to put under it.
                taskResultsCsvData.Append("ModelName,Serial Number,IP Address,OperationName,OperationStatus,OldValue,NewValue\r\n");
            }
            // ASCII encoding turns any non-ASCII character into '?'. The stream is offered as a
            // binary download named TaskResult.csv.
            var result = new FileStreamResult(new MemoryStream(Encoding.ASCII.GetBytes(taskResultsCsvData.ToString())), "application/octet-stream")
            {
                FileDownloadName = "TaskResult.csv"
            };
            return result;
        }
    }
}
