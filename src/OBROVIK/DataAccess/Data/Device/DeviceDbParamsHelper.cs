namespace OBROVIK.DataAccess.Data.Device
{
    using System;
    using global::System.Collections.Generic;
    using global::System.Data;
    using global::System.Linq;
    using OBROVIK.DataAccess.Data.Device.Helpers;
    using OBROVIK.DataAccess.DbController.Controller;
    using OBROVIK.Utility.Common.Common;
    using OBROVIK.Utility.DomainModel.Device.Enums;
    using OBROVIK.Utility.DomainModel.DeviceList;
    using OBROVIK.Utility.DomainModel.Search;

    /// <summary>
    /// This file contains helper methods to create parameters for data command building
    /// </summary>
    internal class DeviceDbParamsHelper
    {
        /// <summary>
        /// Creates the view folder insert parameters.
        /// </summary>
        /// <param name="dbController">Db controller object</param>
        /// <param name="folderName">View folder name</param>
        /// <param name="isCustom">if set to <c>true</c> [view folder is custom]</param>
        /// <returns>Array of parameters required for view folder</returns>
        internal static IDbDataParameter[] CreateViewFolderInsertParams(
           IDbController dbController,
           string folderName,
           bool isCustom)
        {
            return new IDbDataParameter[]
                    {
                        dbController.CreateParameter("folderName", folderName),
                        dbController.CreateParameter("isCustom", isCustom ? 1 : 0),
                    };
        }

        /// <summary>
        /// Creates the view folder update name parameters
        /// </summary>
        /// <param name="dbController">Db controller object</param>
        /// <param name="folderName">View folder name</param>
        /// <param name="folderId">View folder id</param>
        /// <returns>Array of parameters required for view folder update to name</returns>
        internal static IDbDataParameter[] CreateViewFolderUpdateNameParams(
           IDbController dbController,
           string folderName,
           int folderId)
        {
            return new IDbDataParameter[]
                    {
                        dbController.CreateParameter("folderName", folderName),
                        dbController.CreateParameter("folderId", folderId),
                    };
        }

        /// <summary>
        /// Creates the view folder delete parameters
        /// </summary>
        /// <param name="dbController">Db controller object</param>
        /// <param name="folderId">View folder id</param>
        /// <returns>Array of parameters required for view folder delete</returns>
        internal static IDbDataParameter[] CreateViewFolderDeleteParams(
            IDbController dbController,
            int folderId)
        {
            return new IDbDataParameter[]
                    {
                        dbController.CreateParameter("folderId", folderId),
                    };
        }

        /// <summary>
        /// Creates the view insert parameters.
        /// </summary>
        /// <param name="dbController">Db controller</param>
        /// <param name="viewName">Name of the view</param>
        /// <param name="constraint">Constraint for the view in JSON format</param>
        /// <param name="folderId">folder name </param>
        /// <returns>Parameters required for view data insert</returns>
        internal static IDbDataParameter[] CreateViewInsertParams(
           IDbController dbController,
           string viewName,
           string constraint,
           string folderId)
        {
            return new IDbDataParameter[]
                    {
                       dbController.CreateParameter("viewName", viewName),
                       dbController.CreateParameter("constraintsJson", constraint),
                       dbController.CreateParameter("folderId", folderId) // folder name or id.
                    };
        }

        /// <summary>
        /// Creates the view edit parameters.
        /// </summary>
        /// <param name="dbController">Db controller</param>
        /// <param name="viewName">Name of the view</param>
        /// <param name="constraint">Constraint for the view in JSON format</param>
        /// <param name="folderId">folder id </param>
        /// <param name="viewId">View Id to be updated</param>
        /// <returns>Parameters required for view data update</returns>
        internal static IDbDataParameter[] CreateViewEditParams(
            IDbController dbController,
            string viewName,
            string constraint,
            string folderId,
            int viewId)
        {
            return new IDbDataParameter[]
                    {
                        dbController.CreateParameter("viewName", viewName),
                        dbController.CreateParameter("constraintsJson", constraint),
                        dbController.CreateParameter("folderId", folderId),
                        dbController.CreateParameter("viewId", viewId),
                    };
        }

        /// <summary>
        /// Creates the view parameters.
        /// </summary>
        /// <param name="dbController">Db controller object</param>
        /// <param name="viewId">View id</param>
        /// <returns>Paramaters required to perform operation using view id</returns>
        internal static IDbDataParameter[] CreateViewIdParams(IDbController dbController, int viewId)
        {
            return new IDbDataParameter[]
            {
                dbController.CreateParameter("viewId", viewId),
            };
        }

        /// <summary>
        /// Creates device parameters for viewing
        /// </summary>
        /// <param name="dbController">Db controller instance</param>
        /// <param name="filters">List of filters to be applied on data grid</param>
        /// <param name="deviceId">Device Id</param>
        /// <returns>Array of parameters</returns>
        public static IDbDataParameter[] CreateDynamicViewParams(IDbController dbController, IEnumerable<Filter<ColumnsTypes>> filters, string deviceId = null)
        {
            var paramList = new List<IDbDataParameter>();
            var index = 0;

            // The shared index numbers the parameters filter0, filter1, … in filter order. The
            // query text must use the same numbering, so every branch below has to advance it
            // exactly as the query builder does.
            foreach (var filter in filters)
            {
                // Any-error status filters add no parameter and do not advance the index. The next
                // filter therefore reuses the same number.
                if (DeviceSearchExtensions.IsStatusAnyErrorFilter(filter))
                {
                    continue;
                }

                // check if the property needs a custom constraint and build it.
                // Add it to the params and move to the next filter.
                if (CustomConstraintBuilder.SupportedCustomConstraintColumns.Contains(filter.Property))
                {
                    // The custom builder advances the index itself through ref. Because of that,
                    // the shared increment at the end of the else block is not applied on this
                    // path.
                    paramList.AddRange(CustomConstraintBuilder.CreateCustomSearchQueryParameters(dbController, filter, "filter", ref index));
                }
                else
                {
                    // This is the lower-cased default used by the Equals, NumberGreaterThan,
                    // and NumberLessThan cases unless a column rule replaces it. Other
                    // cases rebuild the value from the raw filter value.
                    string value = filter.Value.ToLowerInvariant();

                    switch (filter.Condition)
                    {
                        case Condition.Like: // contains value also known as Contains
                        case Condition.NotLike: // does not contain value also known as Not Contains
                            // LIKE pattern with wildcards on both sides. For example, "Printer"
                            // becomes "%printer%".
                            value = "%" + filter.Value.ToLowerInvariant() + "%";
                            paramList.Add(dbController.CreateParameter(string.Format("filter{0}", index), value));
                            break;
                        case Condition.StartWith: // starts with also known as Begins with
                            value = filter.Value.ToLowerInvariant() + "%";
                            paramList.Add(dbController.CreateParameter(string.Format("filter{0}", index), value));
                            break;
                        case Condition.EndWith: // ends with also known as Ends with
                            value = "%" + filter.Value.ToLowerInvariant();
                            paramList.Add(dbController.CreateParameter(string.Format("filter{0}", index), value));
                            break;
                        case Condition.Between: // between also known as Range
                        case Condition.NotBetween: // not between also known as NotRange
                            var range = filter.Value.Split('-');
                            if (range.Length != 2)
                            {
                                throw new ArgumentException("Invalid range value " + filter.Value);
                            }

                            // Both bounds go through the address converter, whatever the column.
                            // This lets address ranges compare in the converted form.
                            value = IpHelper.GetConvertedIpAddress(range[0].Trim());
                            paramList.Add(dbController.CreateParameter(string.Format("filter{0}", index), value));

                            value = IpHelper.GetConvertedIpAddress(range[1].Trim());
                            // A range uses two parameter numbers. With index 3, the bounds become
                            // filter3 and filter4, and the shared increment then moves on to 5.
                            index++;
                            paramList.Add(dbController.CreateParameter(string.Format("filter{0}", index), value));
                            break;
                        case Condition.Equals: // equals also known as Exactly
                        case Condition.NotEquals: // not equals also known as DoesNot
                            // Yes/no columns store 1 or 0. Only "Yes" in any case maps to "1";
                            // every other text, including "true", maps to "0".
                            if (ColumnIdToDbNameConverter.BooleanColumns.Contains(filter.Property))
                            {
                                value = filter.Value.Equals("Yes", StringComparison.OrdinalIgnoreCase) ? "1" : "0";
                            }

                            if (filter.Property == ColumnsTypes.ManagementStatus)
                            {
                                // Status names are matched case-insensitively to the enum and sent
                                // as its integer. An unknown name falls back to "0" instead of
                                // throwing.
                                value = Enum.TryParse(filter.Value, true, out ManagementStatus status) ? ((int)status).ToString() : "0";
                            }

                            if (filter.Property == ColumnsTypes.Status)
                            {
                                value = Enum.TryParse(filter.Value, true, out DeviceStatus status) ? ((int)status).ToString() : "0";
                            }

                            // The address check runs last, so for the address column it overrides
                            // any earlier value. It uses the raw, not lower-cased, text.
                            if (filter.Property == ColumnsTypes.IPAddress)
                            {
                                // On the address column, Equals is a prefix pattern. For example,
                                // "10.0.0" becomes "10.0.0%".
                                value = filter.Value + "%"; // starts with
                            }

                            paramList.Add(dbController.CreateParameter(string.Format("filter{0}", index), value));
                            break;
                        case Condition.NumberGreaterThan:
                            // Address columns keep the lower-cased text and compare as strings.
                            // All other columns must parse as a 64-bit integer.
                            if (filter.Property == ColumnsTypes.IPAddress || filter.Property == ColumnsTypes.MACaddress)
                            {
                                paramList.Add(dbController.CreateParameter(string.Format("filter{0}", index), value));
                            }
                            else
                            {
                                // long.Parse throws FormatException for non-numeric text and
                                // OverflowException beyond the long range. The error escapes to
                                // the caller and no parameters are returned.
                                paramList.Add(dbController.CreateParameter(string.Format("filter{0}", index), long.Parse(value)));
                            }

                            break;
                        case Condition.NumberLessThan:
                            if (filter.Property == ColumnsTypes.IPAddress)
                            {
                                // The address column gets a fixed suffix ending in a wildcard
                                // appended to the raw value.
                                value = filter.Value + ":6%";
                                paramList.Add(dbController.CreateParameter(string.Format("filter{0}", index), value));
                            }
                            else if (filter.Property == ColumnsTypes.MACaddress)
                            {
                                paramList.Add(dbController.CreateParameter(string.Format("filter{0}", index), value));
                            }
                            else
                            {
                                paramList.Add(dbController.CreateParameter(string.Format("filter{0}", index), long.Parse(value)));
                            }

                            break;
                    }

                    // Runs for every non-custom filter, even when its condition matched no case
                    // and added no parameter. That condition's number is then skipped.
                    index++;
                }
            }

            // deviceId is added after all numbered filters and only when it is not null. Passing
            // null leaves the parameter out entirely.
            if (deviceId != null)
            {
                paramList.Add(dbController.CreateParameter("deviceId", deviceId));
            }

            return paramList.ToArray();
        }

        /// <summary>
        /// Creates the search parameters for the given list of filters
        /// </summary>
        /// <param name="dbController">The database controller to create parameters</param>
        /// <param name="filters">List of filters for which the search parameters must be created</param>
        /// <returns>Returns an array of search parameters</returns>
        public static IDbDataParameter[] CreateSearchParameters(IDbController dbController, IEnumerable<Filter<SearchColumnTypes>> filters)
        {
            // Parameters here are numbered searchFilter0, searchFilter1, …, separate from the
            // filter{n} names used for dynamic views.
            var paramList = new List<IDbDataParameter>();
            var index = 0;

            foreach (var filter in filters)
            {
                // check if the property needs a custom constraint and build it.
                // Add it to the params and move to the next filter.
                if (CustomConstraintBuilder.SupportedCustomConstraintColumns.Contains(filter.Property.GetColumn()))
                {
                    // The custom builder takes a Filter<ColumnsTypes>, so the search filter is
                    // copied into that shape with the mapped column.
                    var columnsTypesFilter = new Filter<ColumnsTypes>
                    {
                        Condition = filter.Condition,
                        Property = filter.Property.GetColumn(),
                        Value = filter.Value,
                    };

                    // The "searchFilter" prefix keeps the names in line with the other search
                    // parameters. The builder advances the index through ref.
                    paramList.AddRange(CustomConstraintBuilder.CreateCustomSearchQueryParameters(dbController, columnsTypesFilter, "searchFilter", ref index));
                }
                else
                {
                    // ToLower uses the current culture here, unlike the invariant lower-casing
                    // used for dynamic views.
                    string value = filter.Value.ToLower();

                    switch (filter.Condition)
                    {
                        case Condition.Like: // contains value also known as Contains
                        case Condition.NotLike: // does not contain value also known as Not Contains
                            value = "%" + filter.Value.ToLower() + "%";
                            paramList.Add(dbController.CreateParameter(string.Format("searchFilter{0}", index), value));
                            break;
                        case Condition.StartWith: // starts with also known as Begins with
                            value = filter.Value.ToLower() + "%";
                            paramList.Add(dbController.CreateParameter(string.Format("searchFilter{0}", index), value));
                            break;
                        case Condition.EndWith: // ends with also known as Ends with
                            value = "%" + filter.Value.ToLower();
                            paramList.Add(dbController.CreateParameter(string.Format("searchFilter{0}", index), value));
                            break;
                        case Condition.Between: // between also known as Range
                        case Condition.NotBetween: // not between also known as NotRange
                            // Same single-hyphen rule as for views. A value without exactly two
                            // parts throws ArgumentException.
                            var range = filter.Value.Split('-');
                            if (range.Length != 2)
                            {
                                throw new ArgumentException("Invalid range value " + filter.Value);
                            }

                            value = IpHelper.GetConvertedIpAddress(range[0].Trim());
                            paramList.Add(dbController.CreateParameter(string.Format("searchFilter{0}", index), value));

                            value = IpHelper.GetConvertedIpAddress(range[1].Trim());
                            // The upper bound takes the next number, so a range consumes two
                            // searchFilter indices.
                            index++;
                            paramList.Add(dbController.CreateParameter(string.Format("searchFilter{0}", index), value));
                            break;
                        case Condition.Equals: // equals also known as Exactly
                        case Condition.NotEquals: // not equals also known as DoesNot
                            if (ColumnIdToDbNameConverter.BooleanColumns.Contains(filter.Property.GetColumn()))
                            {
                                // Only "Yes", in any case, becomes "1"; anything else becomes "0".
                                value = filter.Value.Equals("Yes", StringComparison.OrdinalIgnoreCase) ? "1" : "0";
                            }

                            if (filter.Property.GetColumn() == ColumnsTypes.ManagementStatus)
                            {
                                // An unknown management status name falls back to "0".
                                value = Enum.TryParse(filter.Value, true, out ManagementStatus status) ? ((int)status).ToString() : "0";
                            }

                            if (filter.Property.GetColumn() == ColumnsTypes.IPAddress)
                            {
                                // The address column overrides earlier rules with a prefix pattern
                                // on the raw value.
                                value = filter.Value + "%"; // starts with
                            }

                            paramList.Add(dbController.CreateParameter(string.Format("searchFilter{0}", index), value));
                            break;
                        case Condition.NumberGreaterThan:
                            if (filter.Property.GetColumn() == ColumnsTypes.IPAddress || filter.Property.GetColumn() == ColumnsTypes.MACaddress)
                            {
                                paramList.Add(dbController.CreateParameter(string.Format("searchFilter{0}", index), value));
                            }
                            else
                            {
                                // Non-address columns must hold integer text; otherwise long.Parse
                                // throws.
                                paramList.Add(dbController.CreateParameter(string.Format("searchFilter{0}", index), long.Parse(value)));
                            }

                            break;
                        case Condition.NumberLessThan:
                            if (filter.Property.GetColumn() == ColumnsTypes.IPAddress)
                            {
                                // Same fixed wildcard suffix as in the view parameters, applied to
                                // the raw address text.
                                value = filter.Value + ":6%";
                                paramList.Add(dbController.CreateParameter(string.Format("searchFilter{0}", index), value));
                            }
                            else if (filter.Property.GetColumn() == ColumnsTypes.MACaddress)
                            {
                                paramList.Add(dbController.CreateParameter(string.Format("searchFilter{0}", index), value));
                            }
                            else
                            {
                                paramList.Add(dbController.CreateParameter(string.Format("searchFilter{0}", index), long.Parse(value)));
                            }

                            break;
                    }

                    // Advances once per non-custom filter, including conditions that added no
                    // parameter.
                    index++;
                }
            }

            return paramList.ToArray();
        }

        /// <summary>
        /// Creates parameters for getting devices from multiple device ids as IN clause
        /// </summary>
        /// <param name="dbController">Db controller</param>
        /// <param name="deviceIds">List of device IDs</param>
        /// <returns>Array of parameters containing device where clause values</returns>
        public static IDbDataParameter[] CreateDevicesParams(IDbController dbController, IEnumerable<string> deviceIds)
        {
            // Produces device0, device1, … for an IN list, one per id in enumeration order. An
            // empty sequence yields an empty array. Duplicate ids each get their own parameter.
            var paramList = new List<IDbDataParameter>();
            var index = 0;
            foreach (var deviceId in deviceIds)
            {
                paramList.Add(dbController.CreateParameter(string.Format("device{0}", index), deviceId));
                index++;
            }

            return paramList.ToArray();
        }

        /// <summary>
        /// Creates the device columns query parameters.
        /// </summary>
        /// <param name="dbController">Database controller.</param>
        /// <param name="deviceId">The device id.</param>
        /// <returns>Returns device column query parameters.</returns>
        internal static IDbDataParameter[] CreateDeviceColumnsParams(IDbController dbController, string deviceId)
        {
            return new IDbDataParameter[]
                {
                    dbController.CreateParameter("deviceId", deviceId),
                };
        }
    }
}
