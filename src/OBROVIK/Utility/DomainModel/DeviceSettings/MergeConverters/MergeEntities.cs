/*
 * Merges constraint values from two sources. A condition is an object[] whose first element is an
 * operation string. Two conditions with the same operation are unioned in one of two ways: by
 * joining the trailing entries of a shared integer id, or by pairing sub-conditions by id and
 * merging each pair recursively. The MergeIntegerValues overloads combine optional numbers with a
 * caller's function and fall back to whichever side has a value.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Linq;

namespace OBROVIK.Utility.DomainModel.DeviceSettings.MergeConverters
{
    public static class MergeEntities
    {
        /// <summary>
        /// union representation condition1 and condition resolving constants
        /// </summary>
        public static object MergeConditionConstraints(object condition1, object condition2)
        {
            if (condition1 == null && condition2 == null)
            {
                return null;
            }

            object[] condition1Arr = (object[])condition1;
            object[] condition2Arr = (object[])condition2;

            // The casts succeed on null, so when a condition is missing on one side the other is
            // returned as is.
            if (condition1Arr == null || condition2Arr == null)
            {
                return condition1 ?? condition2;
            }

            string condition1Operation = condition1Arr[0] as string;
            string condition2Operation = condition2Arr[0] as string;

            // When the operations differ, an "or" or "and" condition wins, with condition1 checked
            // first; "or" against "and" returns condition1, and any other pair throws.
            if (condition1Operation != condition2Operation)
            {
                if (condition1Operation == orCondition || condition1Operation == andCondition)
                {
                    return condition1;
                }

                if (condition2Operation == orCondition || condition2Operation == andCondition)
                {
                    return condition2;
                }

                throw new ArgumentException($"Invalid condition arguments for merge opearions: Operations - {condition1Operation}, {condition2Operation}.");
            }

            var newConditionParts = new List<object>() { condition1Operation };

            var slave1Id = condition1Arr[1];
            var slave2Id = condition2Arr[1];
            // An int second element marks a leaf. The ids must match; the trailing entries are
            // then concatenated and de-duplicated in order, so [op, 4, 1, 2] and [op, 4, 2, 3]
            // give [op, 4, 1, 2, 3].
            if (slave1Id is int && slave2Id is int)
            {
                int slaveId = Convert.ToInt32(slave1Id);
                int slave2IdInt = Convert.ToInt32(slave2Id);
                if (slaveId != slave2IdInt)
                {
                    throw new ArgumentException($"Invalid condition arguments for merge opearions: Identifiers - {slaveId}, {slave2IdInt}.");
                }

                IEnumerable<object> conditionMasters = condition1Arr.Skip(2);
                IEnumerable<object> condition2Masters = condition2Arr.Skip(2);

                IEnumerable<object> union = conditionMasters.Concat(condition2Masters).Distinct();

                newConditionParts.Add(slaveId);
                newConditionParts.AddRange(union);
            }
            else
            if (slave1Id is object[] && slave2Id is object[])
            {
                IEnumerable<object[]> condition1Slaves = condition1Arr.Skip(1).Cast<object[]>();
                IEnumerable<object[]> condition2Slaves = condition2Arr.Skip(1).Cast<object[]>();

                // Sub-conditions are paired by their own second element. The inner join drops an
                // id present on one side only and gives one merged entry per matching pair.
                var conditionTuples = condition1Slaves.Join(condition2Slaves, obj1 => obj1[1], obj2 => obj2[1], (obj1, obj2) => new Tuple<object, object>(obj1, obj2));

                foreach (var tuple in conditionTuples)
                {
                    var newSlaveCondition = MergeConditionConstraints(tuple.Item1, tuple.Item2);
                    newConditionParts.Add(newSlaveCondition);
                }
            }
            else
            {
                throw new ArgumentException($"Invalid condition arguments for merge opearions: Secind values - {slave1Id}, {slave2Id}.");
            }

            return newConditionParts.ToArray();
        }

        /// <summary>
        /// union integer avlues
        /// </summary>
        public static int? MergeIntegerValues(int? val1, int? val2, Func<int, int, int> mergeFunction)
        {
            if (val1.HasValue && val2.HasValue)
            {
                // With both values present the function decides, so Math.Min(3, 5) gives 3;
                // otherwise the non-null value, or null, is returned.
                return mergeFunction(val1.Value, val2.Value);
            }

            return val1 ?? val2;
        }

        /// <summary>
        /// Same rule for doubles; DevicePropertyConstraints uses it for Step.
        /// </summary>
        public static double? MergeIntegerValues(double? val1, double? val2, Func<double, double, double> mergeFunction)
        {
            if (val1.HasValue && val2.HasValue)
            {
                return mergeFunction(val1.Value, val2.Value);
            }

            return val1 ?? val2;
        }

        private static string orCondition = "or";
        private static string andCondition = "and";
    }
}
