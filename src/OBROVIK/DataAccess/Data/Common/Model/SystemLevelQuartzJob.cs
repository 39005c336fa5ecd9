/*
 * Holds one system-level Quartz job row as filled by CommonConverter.ReadJob and as passed to
 * AddSystemLevelQuartzJob, where a null or empty Host selects the insert without a host column.
 */
using System;

namespace OBROVIK.DataAccess.Data.Common.Model
{
    public class SystemLevelQuartzJob
    {
        
        private string host;
        
        private SystemLevelQuartzJobType quartzJobType;
        
        private string quartzJobId;
        
        /// <summary>
        /// Nullable because the timestamp column may be NULL, in which case ReadJob leaves it
        /// unset.
        /// </summary>
        private Nullable<DateTime> timestamp;

        public string Host {
            get {
                return this.host;
            }
            set {
                this.host = value;
            }
        }

        public SystemLevelQuartzJobType QuartzJobType {
            get {
                return this.quartzJobType;
            }
            set {
                this.quartzJobType = value;
            }
        }

        public string QuartzJobID {
            get {
                return this.quartzJobId;
            }
            set {
                this.quartzJobId = value;
            }
        }

        public Nullable<DateTime> Timestamp {
            get {
                return this.timestamp;
            }
            set {
                this.timestamp = value;
            }
        }
    }
}
