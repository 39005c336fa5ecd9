/*
 * Exposes the IDs of related properties and accepts their results keyed by property ID.
 */
using System.Collections.Generic;

namespace OBROVIK.AccessDevice.DeviceController
{
    interface ISubjection
    {
        Dictionary<int, RequestResult> RelatedProps { set; }

        List<int> RelatedPropIDs { get; }
    }
}
