using OBROVIK.Utility.DomainModel.DeviceSettings.Constants;

namespace OBROVIK.AccessDevice.DeviceController.Constants
{
    /// <summary>
    /// Device property ids of the cassette settings that the device settings grids read and write. The
    /// tray groups share their number with the grid that shows them (the setter takes the grid id from it); the
    /// other two are free numbers.
    /// </summary>
    public enum PropertyId
    {
        TrayGroups = (int)DeviceSettingsGridId.CassettesForGroupping,
        InputPaperType = 2106101,
        InputPaperConfirmation
    }
}
