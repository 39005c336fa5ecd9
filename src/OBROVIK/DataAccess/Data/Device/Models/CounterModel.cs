/*
 * Adds a database row identity to the shared device counter domain type.
 */
using OBROVIK.Utility.DomainModel.Device;

namespace OBROVIK.DataAccess.Data.Device.Models
{
    public class CounterModel : DeviceCounters
    {
        public int Id { get; set; }
    }
}
