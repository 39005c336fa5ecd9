/*
 * One stored analytics row as read back: id, JSON payload, model type, the delivery bitmask set so
 * far, and a timestamp held as long.
 */
using OBROVIK.DataAccess.Data.Analytics.Model.Enum;

#nullable disable

namespace OBROVIK.DataAccess.Data.Analytics.Model
{
    public class DataStorageModel
    {
        public int StorageModelId { get; set; }
        public string DataModelJson { get; set; }
        public DataModelType DataModelType { get; set; }
        public long CurrentAffinityMask { get; set; }
        public long DataTimestamp { get; set; }
    }
}
