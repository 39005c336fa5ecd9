/*
 * Mutable pair of counts: enrolled devices and deleted certificates.
 */
namespace OBROVIK.Utility.DomainModel.SCEPCertificates
{
    public class SCEPUnenrollCounters
    {
        public int EnrolledDevices { get; set; }
        public int DeletedCertificates { get; set; }
    }
}
