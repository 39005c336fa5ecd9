using System;
using System.Collections.Generic;
using System.Linq;
using OBROVIK.Utility.DomainModel.SystemConfiguration.Enums;

namespace OBROVIK.DataAccess.Data.Helpers
{
    /// <summary>
    /// Keeps the number of bound parameters per command under per-engine limits. Subclasses build
    /// the real text in GetSelectUnlimitedQuery.
    /// </summary>
    public abstract class BaseUnlimitedHelper
    {
        /// <summary>
        /// Cap used for every engine other than Firebird.
        /// </summary>
        internal const int MaximumParametersNumberValue = 2000;
        /// <summary>
        /// Cap used when the database is Firebird; it is much lower than the general cap.
        /// </summary>
        public const int MaximumParametersNumberFirebird = 200;
        /// <summary>
        /// Separate Firebird cap for batch inserts; nothing in this class reads it.
        /// </summary>
        internal static readonly int BatchInsertMaximumParametersNumberFirebird = 66;

        /// <summary>
        /// Builds a query whose replaceable parameters are expanded from the given items. The text
        /// and how it handles an empty sequence are left to the subclass.
        /// </summary>
        public abstract string GetSelectUnlimitedQuery<T>(
            IEnumerable<T> parameters,
            string query,
            params string[] replaceableParameters) where T : class;

        /// <summary>
        /// Returns 200 for Firebird and 2000 for any other DatabaseName.
        /// </summary>
        internal static int MaximumParametersNumber(DatabaseName dbtype)
        {
            return dbtype == DatabaseName.FIREBIRD
                ? MaximumParametersNumberFirebird
                : MaximumParametersNumberValue;
        }

        /// <summary>
        /// True only when count is strictly below the engine cap divided by division, using integer
        /// division. For example, Firebird with division 3 gives 200 / 3 = 66, so 65 passes and 66
        /// fails. SQL Server with division 4 gives 500. A division of 0 throws
        /// DivideByZeroException. addedParameters counts the query's other parameters beside the list.
        /// </summary>
        internal static bool IsQueryWithParametersAllowed(DatabaseName dbtype, int count, int division = 1, int addedParameters = 0)
        {
            return dbtype == DatabaseName.FIREBIRD
                ? count + addedParameters < (MaximumParametersNumberFirebird / division)
                : count + addedParameters < (MaximumParametersNumberValue / division);
        }

        /// <summary>
        /// Entry point for a flat list of scalar values that replace one named placeholder.
        /// </summary>
        public string GetUnlimitedQuery<T>(IEnumerable<T> parameters, string query, string replaceableParameter)
        {
            // Only CLR primitives and string pass. decimal, DateTime, Guid and enums are not
            // primitive, so they fall through to the exception.
            if (typeof(T).IsPrimitive || typeof(T) == typeof(string))
            {
                // Wraps each value in an object with a Value property so the reference-type-only
                // overload can take it. The sequence is not enumerated here.
                var p = parameters.Select(x => new { Value = x });
                return GetSelectUnlimitedQuery(p, query, new[] { replaceableParameter });
            }

            // The parameter name is passed as the exception message, not as ParamName.
            throw new ArgumentException(nameof(parameters));
        }
    }
}
