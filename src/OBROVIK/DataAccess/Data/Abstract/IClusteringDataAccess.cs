/*
 * Contract for the registry of instances identified by string ids, covering listing, lookup by id,
 * registration, halting and report-time updates.
 */
using OBROVIK.Utility.DomainModel.Clustering;
using System.Collections.Generic;

namespace OBROVIK.DataAccess.Data.Abstract
{
    public interface IClusteringDataAccess
    {
        IEnumerable<InstanceInfo> GetInstanceList();

        IEnumerable<InstanceInfo> GetInstanceInfo(IEnumerable<string> instanceIds);

        /// <summary>
        /// The restart parameter defaults to false, so a call that omits it passes false.
        /// </summary>
        bool HaltInstance(IEnumerable<string> instanceIds, bool restart = false);

        void AddInstance(InstanceInfo info);

        bool UpdateLastReportTime(string instanceId);
    }
}
