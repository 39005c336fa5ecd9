using System;
using System.Globalization;


namespace OBROVIK.AccessDevice.DeviceController.Types
{
    /// <summary>
    /// EnergySavingTimer
    /// </summary>
    public sealed class EnergySavingTimer : BaseDeviceControllerType
    {
        /// <summary>
        /// Day and time in UI must be stored in this format
        /// </summary>
        private string UIdateFormat = "H:mm";

        /// <summary>
        /// DayOfTheWeek
        /// </summary>
        private string _dayOfTheWeek;

        /// <summary>
        /// OnTimerEnabled
        /// </summary>
        private bool? _onTimerEnabled;

        /// <summary>
        /// OnTimerTime
        /// </summary>
        private string _onTimerTime;

        /// <summary>
        /// OffTimerEnabled
        /// </summary>
        private bool? _offTimerEnabled;

        /// <summary>
        /// OffTimerTime
        /// </summary>
        private string _offTimerTime;

        /// <summary>
        /// DayOfTheWeek
        /// </summary>
        public string DayOfTheWeek 
        {
            get { return _dayOfTheWeek; }
            set { _dayOfTheWeek = value; }
        }

        /// <summary>
        /// OnTimerEnabled
        /// </summary>
        public bool? OnTimerEnabled 
        {
            get { return _onTimerEnabled; }
            set { _onTimerEnabled = value; }
        }

        /// <summary>
        /// OnTimerTime
        /// </summary>
        public string OnTimerTime 
        {
            get { return _onTimerTime; }
            set { _onTimerTime = value; }
        }

        /// <summary>
        /// OffTimerEnabled
        /// </summary>
        public bool? OffTimerEnabled 
        {
            get { return _offTimerEnabled; }
            set { _offTimerEnabled = value; }
        }

        /// <summary>
        /// OffTimerTime
        /// </summary>
        public string OffTimerTime 
        {
            get { return _offTimerTime; }
            set { _offTimerTime = value; }
        }

        /// <summary>
        /// Method returns the result of comparsion
        /// </summary>
        /// <param name="obj">EnergySavingTimer</param>
        /// <returns>
        /// true if equals
        /// flase if not
        /// </returns>
        public override bool Equals(object obj)
        {
            bool tmp = false;

            if (obj is EnergySavingTimer)
            {
                EnergySavingTimer decryptedProperties = (EnergySavingTimer)obj;

                // Null day and times on obj are wildcards, but nulls on this side are not, so
                // a.Equals(b) can differ from b.Equals(a). The enabled flags treat null as false,
                // so null and false match.
                tmp = (decryptedProperties.DayOfTheWeek == null || decryptedProperties.DayOfTheWeek == this.DayOfTheWeek) &&
                      (castTimerStateToBool(decryptedProperties.OnTimerEnabled) == castTimerStateToBool(this.OnTimerEnabled)) &&
                      (decryptedProperties.OnTimerTime == null || compareTime(decryptedProperties.OnTimerTime, this.OnTimerTime)) &&
                      (castTimerStateToBool(decryptedProperties.OffTimerEnabled) == castTimerStateToBool(this.OffTimerEnabled)) &&
                      (decryptedProperties.OffTimerTime == null || compareTime(decryptedProperties.OffTimerTime, this.OffTimerTime));
            }

            return tmp;
        }

        /// <summary>
        /// Method returns the result of comparsion
        /// </summary>
        /// <param name="timeUI">time setting in UI</param>
        /// <param name="timeDevice">time setting on Device</param>
        /// <returns>
        /// true if equals
        /// false if not
        /// </returns>
        private bool compareTime(string timeUI, string timeDevice)
        {
            try
            {
                // Both sides are parsed with the same "H:mm" format. That format carries no date,
                // so only hour and minute decide the result.
                DateTime tmpUIdate = DateTime.ParseExact(timeUI, UIdateFormat, new CultureInfo("en"));

                DateTime tmpDevicedate = DateTime.ParseExact(timeDevice, UIdateFormat, new CultureInfo("en"));

                return tmpUIdate.Equals(tmpDevicedate);
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// Method returns bool value from timer state
        /// </summary>
        /// <param name="st"></param>
        /// <returns>
        /// true if timer enabled
        /// false  if timer disabled
        /// </returns>
        private bool castTimerStateToBool(bool? st)
        {
            // Null counts as disabled.
            return st.HasValue && (bool)st == true;
        }

        protected override void Init()
        {
            // These strings must match the property names exactly for reflection to save and load
            // them.
            savePropertiesNames.Add("DayOfTheWeek");
            savePropertiesNames.Add("OnTimerEnabled");
            savePropertiesNames.Add("OnTimerTime");
            savePropertiesNames.Add("OffTimerEnabled");
            savePropertiesNames.Add("OffTimerTime");
        }
    }
}
