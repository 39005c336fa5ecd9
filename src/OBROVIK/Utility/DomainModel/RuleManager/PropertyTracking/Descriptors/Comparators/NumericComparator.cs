/*
 * Orders two objects by numeric value, converting each to double so mixed numeric types and
 * numeric strings compare consistently.
 */
using System;
using System.Collections;

namespace OBROVIK.Utility.DomainModel.RuleManager.PropertyTracking.Descriptors.Comparators
{
    internal class NumericComparator : IComparer
    {
        public int Compare(object x, object y)
        {
            double c = Convert.ToDouble(x);
            double d = Convert.ToDouble(y);
            return c.CompareTo(d);
        }
    }
}
