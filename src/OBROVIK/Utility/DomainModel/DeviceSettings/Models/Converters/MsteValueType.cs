namespace OBROVIK.Utility.DomainModel.DeviceSettings.Models.Converters
{
    /// <summary>
    /// Which value of a map entry is written to an MSTE file: the UI value (a string), the API value
    /// (a number) or the MSTE value (a boolean).
    /// </summary>
    public enum MsteValueType
    {
        Ui = 0,
        Api = 1,
        Mste = 2,
        String = Ui,
        Number = Api,
        Boolean = Mste
    }
}
