/*
 * Plain holder for three lifetime counters as nullable 64-bit values; null stays distinct from
 * zero.
 */
namespace OBROVIK.Utility.DomainModel.Device {

    public class DeviceLifeCounters {

        #region Properties
        public long? LifeCountTotal { get; set; }
        public long? ColorLifeCountTotal { get; set; }
        public long? TotalTotal { get; set; } 
        #endregion Properties

    }

}
