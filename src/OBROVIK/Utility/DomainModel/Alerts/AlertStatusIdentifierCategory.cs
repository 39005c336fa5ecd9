/*
 * Pairs an alert status identifier string with an integer category.
 */
namespace OBROVIK.Utility.DomainModel.Alerts
{
    public class AlertStatusIdentifierCategory
    {
        public string StatusIdentifier { get; set; }

        public int Category { get; set; }
    }
}
