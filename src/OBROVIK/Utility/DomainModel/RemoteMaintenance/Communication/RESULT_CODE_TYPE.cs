namespace OBROVIK.Utility.DomainModel.RemoteMaintenance.Communication
{
    /// <summary>
    /// Result code of a GetDigitalNoteResponse.
    /// </summary>
    public enum RESULT_CODE_TYPE
    {
    }
}
