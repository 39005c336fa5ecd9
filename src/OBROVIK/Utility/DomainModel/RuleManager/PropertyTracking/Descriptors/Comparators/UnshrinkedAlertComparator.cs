/*
 * Tests two alert lists for equality rather than ordering them. Each operand is turned into JSON
 * holding its decoded alert codes and read back, and then the two sequences are compared element
 * by element.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using OBROVIK.Utility.DomainModel.Device.Alerts.Enum;
using OBROVIK.Utility.DomainModel.RuleManager.PropertyTracking.Descriptors.Converters;

namespace OBROVIK.Utility.DomainModel.RuleManager.PropertyTracking.Descriptors.Comparators
{
    public class UnshrinkedAlertComparator : IComparer
    {
        public int Compare(object x, object y)
        {
            var first = GetAlert(x);
            var second = GetAlert(y);
            if (first  != null && second != null)
            {
                // Order matters: the same codes in a different order give 1, and 1 is returned for
                // any difference, whichever operand comes first.
                return first.SequenceEqual(second) ? 0 : 1;
            }
            else if (first != null || second != null)
            {
                // Exactly one side is null; the result is 1 whichever side it is.
                return 1;
            }

            return 0;
        }

        private IEnumerable<DecodedAlert> GetAlert(object value)
        {
            var converter = new UnshrinkedAlertConverter();
            var str = converter.ConvertToString(value);
            return (IEnumerable<DecodedAlert>)converter.ConvertFromString(str);
        }
    }
}
