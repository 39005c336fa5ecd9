/*
 * Holds what a send task needs: the file or text to send, the port choice, whether it is an IPP
 * message, a path, and the id of the reserved task it runs under.
 */
using OBROVIK.Utility.DomainModel.TaskManager;

namespace OBROVIK.Utility.DomainModel.TcpSendData
{
    public class TcpSendDataInfo : IHasReservedTask
    {
        public string FileName { get; set; }

        public string Text { get; set; }

        public bool IsDefaultPort { get; set; }

        public bool IsIppMessage { get; set; }

        public int? Port { get; set; }

        public string FileId { get; set; }

        public string Path { get; set; }

        public string ReservedTaskId { get; set; }
    }
}
