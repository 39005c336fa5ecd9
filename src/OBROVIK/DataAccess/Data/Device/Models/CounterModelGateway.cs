/*
 * Extends the gateway counter domain type with a row identity and a ValueUpdated timestamp.
 */
using System;
using OBROVIK.Utility.DomainModel.Device;

namespace OBROVIK.DataAccess.Data.Device.Models
{
    public class CounterModelGateway : DeviceCountersGateway
    {
        public int Id { get; set; }
        public DateTime ValueUpdated { get; set; }
    }
}
