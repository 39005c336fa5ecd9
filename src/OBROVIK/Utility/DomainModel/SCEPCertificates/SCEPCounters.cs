/*
 * Counts certificates by state; nothing here keeps Total equal to the sum of the other three.
 */
namespace OBROVIK.Utility.DomainModel.SCEPCertificates
{
    public class SCEPCounters
    {
        public int Active { get; set; }
        public int Inactive { get; set; }
        public int Expired { get; set; }
        public int Total { get; set; }
    }
}
