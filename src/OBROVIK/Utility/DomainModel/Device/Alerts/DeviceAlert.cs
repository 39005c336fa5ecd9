/*
 * Equals and GetHashCode work over one shared set of fields, so the same condition read in two
 * polls gives equal objects and equal hashes. That lets these alerts be matched in hash sets, in
 * dictionaries or by Contains. ToString gives a short text of the identifying fields.
 */
using System;
using System.Runtime.Serialization;
using OBROVIK.Utility.DomainModel.Device.Alerts.Enum;

namespace OBROVIK.Utility.DomainModel.Device.Alerts
{
    /// <summary>
    /// One alert of a device, current or completed. Two alerts are equal when the device reports
    /// the same condition: code, decoded code, description, group, index, location and levels;
    /// times, counters and the completed flag are left out.
    /// </summary>
    [DataContract(Name = "deviceAlert")]
    public class DeviceAlert
    {
        [DataMember(Name = "code")]
        public AlertCode Code { get; set; }

        [DataMember(Name = "decodedCode")]
        public DecodedAlert DecodedCode { get; set; }

        [DataMember(Name = "alertMessageParameter")]
        public string AlertMessageParameter { get; set; }

        [DataMember(Name = "description")]
        public string Description { get; set; }

        [DataMember(Name = "group")]
        public AlertGroup Group { get; set; }

        [DataMember(Name = "groupIndex")]
        public int GroupIndex { get; set; }

        [DataMember(Name = "location")]
        public int Location { get; set; }

        [DataMember(Name = "severityLevel")]
        public AlertSeverityLevel SeverityLevel { get; set; }

        [DataMember(Name = "trainingLevel")]
        public AlertTrainingLevel TrainingLevel { get; set; }

        [DataMember(Name = "isCompleted")]
        public bool IsCompleted { get; set; }

        [DataMember(Name = "receiveTime")]
        public DateTime ReceiveTime { get; set; }

        [DataMember(Name = "endTime")]
        public DateTime? EndTime { get; set; }

        [DataMember(Name = "totalPageCount")]
        public long? TotalPageCount { get; set; }

        [DataMember(Name = "sysUpTime")]
        public int? SysUpTime { get; set; }

        public override bool Equals(object obj)
        {
            // The as cast yields null for null and for any object that is not a DeviceAlert, so
            // both return false. An instance of a derived type still compares by these fields
            // alone.
            var other = obj as DeviceAlert;
            if (other == null)
            {
                return false;
            }

            // A null Description and an empty one count as equal; otherwise string.Equals compares
            // ordinally and case-sensitively. AlertMessageParameter is not compared, so two alerts
            // that differ only in it are equal.
            return Code == other.Code
                && DecodedCode == other.DecodedCode
                && string.Equals(Description ?? string.Empty, other.Description ?? string.Empty)
                && Group == other.Group
                && GroupIndex == other.GroupIndex
                && Location == other.Location
                && SeverityLevel == other.SeverityLevel
                && TrainingLevel == other.TrainingLevel;
        }

        public override int GetHashCode()
        {
            // Hashes exactly the fields Equals compares, with the same null-to-empty step on
            // Description, so equal alerts always hash alike. HashCode.Combine is seeded per
            // process, so a hash must not be stored or compared across runs. These fields are
            // settable, so leave them unchanged while the alert is a hash key.
            return HashCode.Combine(Code, DecodedCode, Description ?? string.Empty, Group, GroupIndex, Location, SeverityLevel, TrainingLevel);
        }

        public override string ToString()
        {
            // Description, levels and times are left out, and IsCompleted is included even though
            // Equals ignores it.
            return $"Code - {Code}, DecodedCode - {DecodedCode}, Group - {Group}, GroupIndex - {GroupIndex}, Location - {Location}, IsCompleted - {IsCompleted}";
        }
    }
}
