using System;
using System.Collections.Generic;
using System.Linq;
using OBROVIK.Utility.Common.Filters;
using OBROVIK.Utility.DomainModel.Device;
using OBROVIK.Utility.DomainModel.Device.Enums;
using OBROVIK.Utility.DomainModel.DeviceList;
using OBROVIK.Utility.DomainModel.Search;
using OBROVIK.Utility.Ioc;

namespace OBROVIK.DataAccess.Data.Device.Helpers
{
    public static class DeviceSearchExtensions
    {
        /// <summary>
        /// Determines if the status filter is "Any error". Any error means
        /// ANY status representing an error.
        /// </summary>
        /// <param name="filter"></param>
        /// <returns></returns>
        public static bool IsStatusAnyErrorFilter(this Filter<ColumnsTypes> filter)
        {
            if (filter.Property == ColumnsTypes.Status &&
                filter.Condition == Condition.Equal)
            {
                return filter.Value == ((int)DeviceStatus.AnyError).ToString();
            }

            return false;
        }

        /// <summary>
        /// Determines if the filter is concerned with status.
        /// Used only for mapping of bookmagrk filters.
        /// </summary>
        /// <param name="filter"></param>
        /// <returns></returns>
        public static bool IsStatusFilter(this Filter<SearchColumnTypes> filter)
        {
            return filter.Property == SearchColumnTypes.Status;
        }

        /// <summary>
        /// Determines if the status filter is "Any error". Any error means
        /// ANY status representing an error.
        /// Used only for mapping of bookmagrk filters.
        /// </summary>
        /// <param name="filter"></param>
        /// <returns></returns>
        public static bool IsStatusAnyErrorFilter(this Filter<SearchColumnTypes> filter)
        {
            if (IsStatusFilter(filter) &&
                 filter.Condition == Condition.Equal)
            {
                return filter.Value == ((int)DeviceStatus.AnyError).ToString();
            }

            return false;
        }

        /// <summary>
        /// Determines if the filter property is "All columns".
        /// Used only for mapping of bookmagrk filters.
        /// </summary>
        /// <param name="filter"></param>
        /// <returns></returns>
        public static bool IsAllColumnsFilter(this Filter<SearchColumnTypes> filter)
        {
            return filter.Property == SearchColumnTypes.AllColumns;
        }

        /// <summary>
        /// Rewrites the tree in place: sub-expressions are expanded first, then special criteria
        /// are moved into new OR sub-expressions and removed from Criterias. Subtrees added here
        /// are not expanded again.
        /// </summary>
        public static void ExpandExpression(this SearchExpression<SearchColumnTypes> searchExpression, string lang, SearchColumnTypes[] descriptiveColumns)
        {
            foreach (var expression in searchExpression.SubExpressions)
            {
                expression.ExpandExpression(lang, descriptiveColumns);
            }

            var expandedFilters = new List<Filter<SearchColumnTypes>>();
            foreach (var criteria in searchExpression.Criterias)
            {
                //We need to handle "multi-device error" special case here
                //It says "device status is one of an error statuses",
                //whereas simple "error" says "device status is file upload"
                //or "device status is firmware upgrade"
                if (searchExpression.SearchType == SearchType.Error &&
                    criteria.IsStatusAnyErrorFilter())
                {
                    expandedFilters.Add(criteria);
                    // A fresh OR of every error status is built on each call, so the added
                    // sub-expressions are never shared.
                    searchExpression.SubExpressions.Add(AnyErrorStatusSearchExpression);
                }

                //We handle search filters like "0" expansion
                //to "%0%" query to avoid query for ALL elements
                if (criteria.IsAllColumnsFilter())
                {
                    expandedFilters.Add(criteria);
                    // Replaces one all-columns criterion with an OR of Contains on every
                    // descriptive column.
                    searchExpression.SubExpressions.Add(GetDescriptiveColumnsSearchExpression(criteria.Value, lang, descriptiveColumns));
                }


                //Expand "Online" to "Online" or "Offline in error" to handle different cases
                if (searchExpression.SearchType == SearchType.Bookmark && criteria.IsStatusFilter())
                {
                    expandedFilters.Add(criteria);
                    // Bookmark searches map the status text to every matching localized status
                    // value.
                    searchExpression.SubExpressions.Add(GetStatusSearchExpression(criteria.Value, lang));
                }
            }

            //One criteria cannot be handled multiple times, we need to subtract
            //handled criterias to avoid reapeated effect
            searchExpression.Criterias = searchExpression.Criterias.Except(expandedFilters).ToList();
        }

        private static SearchExpression<SearchColumnTypes> AnyErrorStatusSearchExpression
        {
            get 
            {
                return new SearchExpression<SearchColumnTypes>
                {
                    ExpressionType = ExpressionType.Or,
                    Criterias =
                        DeviceStatuses.ErrorDeviceStatuses.Select(errorStatus => new Filter<SearchColumnTypes>
                        {
                            Property = SearchColumnTypes.Status,
                            Condition = Condition.Equal,
                            Value = ((int)errorStatus).ToString()
                        }).ToList()
                };
            }
        }

        /// <summary>
        /// Resolves the localizer through the IoC container on each call, so the container must be
        /// configured before searches run.
        /// </summary>
        private static SearchExpression<SearchColumnTypes> GetStatusSearchExpression(string searchValue, string lang)
        {
            var localizer = IoC.Instance().Get<OBROVIK.Utility.Common.Email.Abstract.ILocalizer>();
            var statuses = new EnumerationFilterHelper<DeviceStatus>(localizer.Get(lang));

            return new SearchExpression<SearchColumnTypes>
            {
                ExpressionType = ExpressionType.Or,
                Criterias = statuses.GetSearchValues(searchValue)
                                    .Select(enumValue => new Filter<SearchColumnTypes>
                                    {
                                        Property = SearchColumnTypes.Status,
                                        Condition = Condition.Equal,
                                        Value = enumValue.ToString()
                                    }).ToList()
            };
        }

        private static SearchExpression<SearchColumnTypes> GetDescriptiveColumnsSearchExpression(string searchValue, string lang, SearchColumnTypes[] descriptiveColumns)
        {
            var descriptiveColumnsExpression = new SearchExpression<SearchColumnTypes>
            {
                ExpressionType = ExpressionType.Or,
                // Descriptive columns must be everything except status (status is done via special case)
                Criterias = descriptiveColumns.Where(descriptiveColumn => descriptiveColumn != SearchColumnTypes.Status)
                                            .Select(descriptiveColumn => new Filter<SearchColumnTypes>
                                            {
                                                Property = descriptiveColumn,
                                                Condition = Condition.Contains,
                                                Value = searchValue
                                            }).ToList()
            };

            if (descriptiveColumns.Contains(SearchColumnTypes.Status))
            {
                var statusExpression = GetStatusSearchExpression(searchValue, lang);
                // Adds no status sub-expression when the text matches no status, which avoids an
                // empty OR group.
                if (statusExpression.Criterias.Count > 0)
                {
                    descriptiveColumnsExpression.SubExpressions = new List<SearchExpression<SearchColumnTypes>> { statusExpression };
                }
            }

            return descriptiveColumnsExpression;
        }
    }
}
