namespace OBROVIK.Utility.DomainModel.RemoteMaintenance.Communication
{
    /// <summary>
    /// Digital note of a GetDigitalNoteResponse.
    /// </summary>
    public class DIGITAL_NOTE_ENTRY
    {
    }
}
