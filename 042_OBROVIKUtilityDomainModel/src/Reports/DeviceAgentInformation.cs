namespace OBROVIK.Utility.DomainModel.Reports
{
    /// <summary>
    /// Network address information of the device a report row describes.
    /// </summary>
    public class DeviceAgentInformation
    {
    }
}
