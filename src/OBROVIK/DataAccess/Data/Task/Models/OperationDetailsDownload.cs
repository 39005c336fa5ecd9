/*
 * Row shape for operation details to download, with type codes as ints and status as text.
 */
namespace OBROVIK.DataAccess.Data.Task.Models
{
    public class OperationDetailsDownload
    {
        public string target { get; set; }
        public int operation_type { get; set; }
        public string status { get; set; }
        public int targetType { get; set; }
    }
}
