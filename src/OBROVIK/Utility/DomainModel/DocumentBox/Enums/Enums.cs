/*
 * Enumerations for document boxes: box kinds, box property identifiers numbered 0 to 15, and owner
 * kinds Off, Local or Network.
 */
namespace OBROVIK.Utility.DomainModel.DocumentBox.Enums
{
    public enum BoxType
    {
        CustomBox = 1,
        /// <summary>
        /// Values follow on from CustomBox = 1, so FaxBox is 2, FaxPollingBox 3 and SubAddress 4.
        /// </summary>
        FaxBox,
        FaxPollingBox,
        SubAddress
    }

    public enum DocumentBoxProperties
    {
        BoxNumber = 0,
        BoxName = 1,
        BoxType = 2,
        BoxOwner = 3,
        BoxOwnerType = 4,
        BoxPermission = 5,
        BoxPassword = 6,
        BoxPasswordRequired = 7,
        BoxUsage = 8,
        BoxCapacity = 9,
        BoxFileDeletion = 10,
        OverWrite = 11,
        SubAddress = 12,
        BoxDeleteAfterPrint = 13,
        BoxDeleteAfterPrintSpecified = 14,
        NWDomain = 15
    }

    public enum OwnerType
    { 
        Off = 0,
        Local = 1,
        Network = 2
    }
}
