namespace OBROVIK.Utility.DomainModel.Device
{
    using System;
    using OBROVIK.Utility.DomainModel.Gateway;

    /// <summary>
    /// Toner levels of one device with the replacement prediction of each colour. Levels and
    /// names come from DeviceConsumables; a null value means the device did not report it.
    /// </summary>
    public class Toners : DeviceConsumables
    {
        /// <summary>
        /// The UTC time the levels were stored.
        /// </summary>
        public DateTime Added { get; set; }

        /// <summary>
        /// Whole days left until the toner is predicted to be empty.
        /// </summary>
        public int? BlackExchangePredictedDay { get; set; }
        public int? CyanExchangePredictedDay { get; set; }
        public int? MagentaExchangePredictedDay { get; set; }
        public int? YellowExchangePredictedDay { get; set; }

        /// <summary>
        /// The date the toner is predicted to be empty.
        /// </summary>
        public DateTime? BlackExchangePredictedDate { get; set; }
        public DateTime? CyanExchangePredictedDate { get; set; }
        public DateTime? MagentaExchangePredictedDate { get; set; }
        public DateTime? YellowExchangePredictedDate { get; set; }

        /// <summary>
        /// The date the toner level is predicted to become low.
        /// </summary>
        public DateTime? BlackDateOfLow { get; set; }
        public DateTime? CyanDateOfLow { get; set; }
        public DateTime? MagentaDateOfLow { get; set; }
        public DateTime? YellowDateOfLow { get; set; }

        /// <summary>
        /// Pages from a full toner until it is empty.
        /// </summary>
        public int BlackPagesToEmpty { get; set; }
        public int CyanPagesToEmpty { get; set; }
        public int MagentaPagesToEmpty { get; set; }
        public int YellowPagesToEmpty { get; set; }

        /// <summary>
        /// The date the toner was last replaced.
        /// </summary>
        public DateTime? BlackTonerLastChange { get; set; }
        public DateTime? CyanTonerLastChange { get; set; }
        public DateTime? MagentaTonerLastChange { get; set; }
        public DateTime? YellowTonerLastChange { get; set; }

        /// <summary>
        /// The index of the toner in the device's consumables list.
        /// </summary>
        public int? BlackTonerIndex { get; set; }
        public int? CyanTonerIndex { get; set; }
        public int? MagentaTonerIndex { get; set; }
        public int? YellowTonerIndex { get; set; }
    }
}
