namespace OBROVIK.Utility.DomainModel.Device.OptionalsFunctions
{
    /// <summary>
    /// Licence under which an optional function is activated.
    /// </summary>
    public enum LicenseType
    {
        Perpetual = 0,
        Permanent = Perpetual
    }
}
