/*
 * XML element carrying a date and time as separate integer fields (second through year, plus wday,
 * yday, is_dst and time_zone) instead of one DateTime value. No range checks or conversions happen
 * here: whatever integers the XML holds are stored as they are, and a missing element leaves its
 * field at 0.
 */
using System.Xml.Serialization;
using OBROVIK.Utility.DomainModel.DeviceRegistrationOBROVIK.TMMSDeviceRegistration.Enum;

namespace OBROVIK.Utility.DomainModel.DeviceRegistrationOBROVIK.TMMSDeviceRegistration
{
    public class DateTimeInfo
    {
        [XmlElement("second")]
        public int Second  { get; set; }
        [XmlElement("minute")]
        public int Minute { get; set; }
        [XmlElement("hour")]
        public int Hour { get; set; }
        [XmlElement("day")]
        public int Day { get; set; }
        [XmlElement("month")]
        public int Month { get; set; }
        [XmlElement("year")]
        public int Year { get; set; }
        [XmlElement("wday")]
        public int WDay { get; set; }
        [XmlElement("yday")]
        public int YDay { get; set; }
        [XmlElement("is_dst")]
        public int Is_DST { get; set; }
        [XmlElement("time_zone")]
        public int TimeZone { get; set; }
    }
}
