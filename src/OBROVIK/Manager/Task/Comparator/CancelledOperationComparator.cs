using System;
using System.Collections.Generic;
using OBROVIK.Utility.DomainModel.Service;
using OBROVIK.Utility.DomainModel.TaskManager;

namespace OBROVIK.Manager.Task.Comparator
{
    /// <summary>
    /// Matches an expected (target, operation type) pair of a task with an operation row already
    /// stored for it: the same target and the same operation type.
    /// </summary>
    public class CancelledOperationComparator : IEqualityComparer<Tuple<OperationTarget, OperationType>>
    {
        public bool Equals(Tuple<OperationTarget, OperationType> x, Tuple<OperationTarget, OperationType> y)
        {
            return x.Item2 == y.Item2 && string.Equals(x.Item1?.Target, y.Item1?.Target);
        }

        public int GetHashCode(Tuple<OperationTarget, OperationType> obj)
        {
            return HashCode.Combine(obj.Item1?.Target, obj.Item2);
        }
    }
}
