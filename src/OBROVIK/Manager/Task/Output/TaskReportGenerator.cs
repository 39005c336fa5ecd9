/*
 * Turns a task's details into a downloadable CSV report and its file name. Generate settles the
 * culture, then calls the overridable steps in a fixed order: header table, content table,
 * document, file name. The extension returned by the document step feeds the file name. Subclasses
 * must supply the content table and may replace the other steps. The shared GetLocalized helpers
 * translate enum values, resource keys and dates through the resource manager in the current
 * Culture.
 */
using System;
using System.Data;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using OBROVIK.Utility.DomainModel.TaskManager;
using OBROVIK.Utility.DomainModel.TaskManager.Enum;
using OBROVIK.Utility.DomainModel.TaskManager.Util;
using OBROVIK.Utility.Resources;

namespace OBROVIK.Manager.Task.Output
{
    public abstract class TaskReportGenerator
    {
        private CultureInfo culture;
        private IResourceManager resourceManager;

        protected IResourceManager ResourceManager
        {
            get
            {
                return this.resourceManager;
            }

            private set
            {
                this.resourceManager = value;
            }
        }

        /// <summary>
        /// Culture used by all localization; when it is null at Generate time it is set to
        /// CultureInfo.CurrentCulture and keeps that value for later calls.
        /// </summary>
        public CultureInfo Culture
        {
            get
            {
                return this.culture;
            }

            set
            {
                this.culture = value;
            }
        }

        protected TaskReportGenerator(IResourceManager resourceManager)
        {
            // A null resource manager fails here rather than at the first localized lookup.
            this.ResourceManager = resourceManager ?? throw new ArgumentException("Resource manager is null");
        }

        public (MemoryStream doc, string filename) Generate(TaskDetailsResult details)
        {            
            this.Culture = this.Culture ?? CultureInfo.CurrentCulture;

            // The culture default is applied before this check, so it stays set even when the call
            // throws.
            if (details == null)
            {
                throw new ArgumentNullException("Task details result is null");
            }

            var header = this.CreateHeaderTable(details);
            var content = this.CreateContentTable(details);
            (MemoryStream doc, string extension) = this.CreateDoc(header, content);
            // The file name is chosen last because it needs the extension returned by CreateDoc.
            string filename = this.GetFilename(details, extension);

            return (doc, filename);
        }

        protected abstract DataTable CreateContentTable(TaskDetailsResult data);

        protected virtual DataTable CreateHeaderTable(TaskDetailsResult data)
        {
            DataTable table = new DataTable();

            table.Columns.Add(GetLocalized(StringKey.Name), typeof(string));
            table.Columns.Add(GetLocalized(StringKey.StatusInfo), typeof(string));
            table.Columns.Add(GetLocalized(StringKey.Created), typeof(string));
            table.Columns.Add(GetLocalized(StringKey.Finished), typeof(string));
            table.Columns.Add(GetLocalized(StringKey.Author), typeof(string));

            var taskMain = data.TaskDetails;

            // StatusId must have a value, since its Value is read unconditionally and cast to
            // OperationStatus; absent start or finish times leave those cells null, which the CSV
            // writer prints as empty quotes.
            table.Rows.Add(
                taskMain.TaskName,
                GetLocalized((OperationStatus)data.TaskDetails.StatusId.Value),
                taskMain.StartTime.HasValue ? GetLocalized(DateTimeUtil.MilliSecToDateTime(taskMain.StartTime.Value)) : null,
                taskMain.FinishTime.HasValue ? GetLocalized(DateTimeUtil.MilliSecToDateTime(taskMain.FinishTime.Value)) : null,
                taskMain.CreatedBy);

            return table;
        }

        protected virtual (MemoryStream doc, string extension) CreateDoc(DataTable header, DataTable content)
        {
            string separator = ",";
            var sb = new StringBuilder();
            // columns holds the number of rows to write; the header table built here has one row.
            int columns = header.Rows.Count;

            // Header detail

            sb.AppendLine(string.Join(separator, header.Columns.Cast<DataColumn>().Select(b => "\"" + b.ColumnName + "\"")));

            for (int i = 0; i < columns; i++)
            {
                // Every value is wrapped in double quotes; DBNull cells print as "" because their
                // string form is empty.
                sb.AppendLine(string.Join(separator, header.Rows[i].ItemArray.Select(b => $"\"{b}\"")));
            }

            // A blank line separates the header section from the content section.
            sb.AppendLine();

            // Content detail

            columns = content.Rows.Count;

            sb.AppendLine(string.Join(separator, content.Columns.Cast<DataColumn>().Select(b => "\"" + b.ColumnName + "\"")));

            for (int i = 0; i < columns; i++)
            {
                sb.AppendLine(string.Join(separator, content.Rows[i].ItemArray.Select(b => $"\"{b}\"")));
            }

            // Encoding.UTF8.GetBytes emits no byte order mark, so it is added separately below.
            var data = Encoding.UTF8.GetBytes(sb.ToString());

            // Set BOM to start of data
            data = Encoding.UTF8.GetPreamble().Concat(data).ToArray();

            return (new MemoryStream(data), ".csv");
        }

        protected virtual string GetFilename(TaskDetailsResult details, string extension)
        {
            // The base rule is task name plus extension, e.g. "Import" and ".csv" give
            // "Import.csv"; an empty extension is rejected first.
            if (string.IsNullOrEmpty(extension))
            {
                throw new ArgumentException("File extension is null or empty");
            }

            var filename = details.TaskDetails.TaskName + extension;
            return filename;
        }

        protected string GetLocalized(DateTime date)
        {
            // Converts to local time, then formats with the report culture's default date and time
            // pattern.
            return date.ToLocalTime().ToString(this.Culture);
        }

        protected string GetLocalized(Enum enumeration)
        {
            if (enumeration == null)
            {
                return string.Empty;
            }

            string key = enumeration.ToString();

            // Any enum member named Empty, in any casing, maps to the StringKey.Empty resource.
            if (key.ToLower() == "empty")
            {
                return GetLocalized(StringKey.Empty);
            }
       
            // try get by enum name
            if (Enum.TryParse<StringKey>(key, out StringKey localize))
            {
                // Only names matching a StringKey member are localized, e.g.
                // OperationStatus.Failed resolves if StringKey defines Failed; this generic
                // TryParse matches case-sensitively.
                return GetLocalized(localize);
            }


            // Names with no resource key fall back to the raw enum name.
            return key;
        }

        protected string GetLocalized(StringKey key)
        {
            return this.ResourceManager.GetString(key, this.Culture);
        }
    }
}
