/*
 * Flat record of one numbered group on a device, with its name, subname and member count.
 */
namespace OBROVIK.Utility.DomainModel.AddressBook
{
    public class DeviceGroups
    {
        public string DeviceId { get; set; }
        public int Number { get; set; }
        public string Name { get; set; }
        public string Subname { get; set; }
        public int MemberCount { get; set; }
    }
}
