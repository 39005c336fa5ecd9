/*
 * Reports the device slots still to be enrolled, as a read-only collection, and how many
 * certificates were enrolled.
 */
using System.Collections.Generic;


namespace OBROVIK.Utility.DomainModel.SCEPCertificates
{
    public class SCEPCheckEnrollCounters
    {
        public IReadOnlyCollection<CertificateSlot> SlotsToBeEnrolled { get; set; }

        public int EnrolledCertificates { get; set; }
    }
}
