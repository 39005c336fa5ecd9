/*
 * Values start at 1, so default(InstanceStatus), which is 0, matches no named member.
 */
using System;

namespace OBROVIK.Utility.DomainModel.Clustering.Enum
{
    public enum InstanceStatus
    {
        Running = 1,
        ExperiencingDelays = 2,
        NotResponding = 3
    }
}
