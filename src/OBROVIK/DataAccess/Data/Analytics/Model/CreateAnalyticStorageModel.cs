/*
 * Input for an analytics insert: the serialized JSON payload and its model type, with no id or
 * mask.
 */
using OBROVIK.DataAccess.Data.Analytics.Model.Enum;
using Newtonsoft.Json;

#nullable disable

namespace OBROVIK.DataAccess.Data.Analytics.Model
{
    public class CreateAnalyticStorageModel
    {
        public string DataModelJson { get; set; }
        public DataModelType DataModelType { get; set; }

    }
}
