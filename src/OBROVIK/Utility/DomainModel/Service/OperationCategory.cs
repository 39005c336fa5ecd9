/*
 * Values are implicit, from HyPAS = 0 to Job = 27, so an unset value reads as HyPAS and inserting
 * a member anywhere but the end shifts every value after it.
 */
namespace OBROVIK.Utility.DomainModel.Service
{
    public enum OperationCategory
    {
        HyPAS,
        DeviceProperties,
        DeviceSettings,
        AddressBook,
        FirmwareUpgrade,
        Export,
        Discovery,
        Restart,
        Polling,
        Notifications,
        Certificate,
        RemoteMaintenance,
        Reports,
        Import,
        Users,
        DocumentBox,
        TcpSendData,
        SCEP,
        BackupRestore,
        RemoteServicesSettings,
        DeviceList,
        DataCleaner,
        CloudAccess,
        JobAccounting,
        MediaGroup,
        SizeList,
        AddressBookIndividual,
        Job
    }
}
