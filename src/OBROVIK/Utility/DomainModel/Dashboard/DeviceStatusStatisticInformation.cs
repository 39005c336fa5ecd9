/*
 * Carries thirteen per-status device counts under the camelCase names set in DataMember, and
 * renders them as one comma-separated line through ToString.
 */
using System.Runtime.Serialization;
using System.Text;

namespace OBROVIK.Utility.DomainModel.Dashboard
{
    /// <summary>
    /// Only members marked DataMember are serialized; with DataContractSerializer, a key missing
    /// from the input leaves its int at 0, since no member sets IsRequired.
    /// </summary>
    [DataContract(Name = "deviceStatusStatisticInformation")]
    public sealed class DeviceStatusStatisticInformation
    {
        [DataMember(Name = "paperJam")]
        public int PaperJam { get; set; }

        [DataMember(Name = "coverOpen")]
        public int CoverOpen { get; set; }

        [DataMember(Name = "addToner")]
        public int AddToner { get; set; }

        [DataMember(Name = "addPaper")]
        public int AddPaper { get; set; }

        [DataMember(Name = "offline")]
        public int Offline { get; set; }

        [DataMember(Name = "needsAttention")]
        public int NeedsAttention { get; set; }

        [DataMember(Name = "lowToner")]
        public int LowToner { get; set; }

        [DataMember(Name = "lowPaper")]
        public int LowPaper { get; set; }

        [DataMember(Name = "ready")]
        public int Ready { get; set; }

        [DataMember(Name = "printing")]
        public int Printing { get; set; }

        [DataMember(Name = "callForService")]
        public int CallForService { get; set; }

        [DataMember(Name = "notConnected")]
        public int NotConnected { get; set; }

        [DataMember(Name = "deepSleep")]
        public int DeepSleep { get; set; }

        /// <summary>
        /// Builds the text field by field in declaration order; with PaperJam=3 and every other
        /// count 0, the result begins " PaperJam=3, CoverOpen=0," and ends " DeepSleep=0".
        /// </summary>
        public override string ToString()
        {
            var str = new StringBuilder();
           // Each entry starts with a space, so the whole string has a leading space, and every
           // entry except the last ends with a comma.
           str.AppendFormat(" PaperJam={0},", PaperJam);
           str.AppendFormat(" CoverOpen={0},", CoverOpen);
           str.AppendFormat(" AddToner={0},", AddToner);
           str.AppendFormat(" AddPaper={0},", AddPaper);
           str.AppendFormat(" Offline={0},", Offline);
           str.AppendFormat(" NeedsAttention={0},", NeedsAttention);
           str.AppendFormat(" LowToner={0},", LowToner);
           str.AppendFormat(" LowPaper={0},", LowPaper);
           str.AppendFormat(" Ready={0},", Ready);
           str.AppendFormat(" Printing={0},", Printing);
           str.AppendFormat(" CallForService={0},", CallForService);
           str.AppendFormat(" NotConnected={0},", NotConnected);
           str.AppendFormat(" DeepSleep={0}", DeepSleep);
            return str.ToString();
        }
    }
}
