using System.Collections.Generic;

namespace OBROVIK.Worker.Export.Helpers.ExportWorkers
{
    /// <summary>
    /// An exported table: its name, the application that made it, the header and the rows, each
    /// row holding one cell per header column.
    /// </summary>
    public class ExportModel
    {
        public string Name { get; set; }

        public string ApplicationName { get; set; }

        public List<string> Header { get; set; }

        public List<List<string>> Data { get; set; }
    }
}
