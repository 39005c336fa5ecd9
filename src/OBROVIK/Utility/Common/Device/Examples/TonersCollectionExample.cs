using System;
using System.Collections.Generic;
using OBROVIK.Utility.Common.DocumentationExamples;
using OBROVIK.Utility.DomainModel.Device;

namespace OBROVIK.Utility.Common.Device.Examples
{
    /// <summary>
    /// Sample of the toner log of one device (GET devices/{deviceId}/toners/log).
    /// </summary>
    public sealed class TonersCollectionExample : IProvideExamples
    {
        public object GetExamples()
        {
            return new List<Toners>
            {
                new Toners { Added = new DateTime(2020, 1, 1, 0, 0, 0, DateTimeKind.Utc), Black = 80, BlackTonerName = "Toner Black" }
            };
        }
    }
}
