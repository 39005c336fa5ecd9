using System.Runtime.Serialization;

namespace OBROVIK.Utility.DomainModel.FirmwareUpgrade
{
    /// <summary>
    /// ServerType has no EnumMember attributes.
    /// </summary>
    [DataContract]
    public enum ServerType
    {
        /// <summary>
        /// None is 0, so a default value means no server.
        /// </summary>
        None = 0,
        Http = 1,
        Ftp = 2,
        Tftp = Ftp,
        // A firmware type no server is started for.
        Unknown = None
    }
}
