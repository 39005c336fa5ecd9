/*
 * Collects sub-operation results plus a string-to-string map of additional parameters, without
 * data-contract attributes.
 */
using System.Collections.Generic;

namespace OBROVIK.Utility.DomainModel.TaskManager
{
    public class OperationDetailedJSONResult
    {
        public IEnumerable<SubOperationDetailedJSONResult> SubOperation { get; set; }

        public Dictionary<string, string> AdditionalParams{ get; set; }
    }
}
