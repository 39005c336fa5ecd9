using System;
using System.Collections;

namespace OBROVIK.Utility.DomainModel.RuleManager.PropertyTracking.Descriptors.Comparators
{
    internal class NumberComparator : IComparer
    {
        public int Compare(object x, object y)
        {
            var first = Convert.ToDouble(x);
            var second = Convert.ToDouble(y);
            return first.CompareTo(second);
        }
    }
}
