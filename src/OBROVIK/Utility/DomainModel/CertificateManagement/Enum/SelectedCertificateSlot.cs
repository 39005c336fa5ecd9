namespace OBROVIK.Utility.DomainModel.CertificateManagement.Enum
{
    /// <summary>
    /// Slot chosen for an imported certificate; AutomaticSlotSelection lets the device choose.
    /// </summary>
    public enum SelectedCertificateSlot
    {
        AutomaticSlotSelection
    }
}
