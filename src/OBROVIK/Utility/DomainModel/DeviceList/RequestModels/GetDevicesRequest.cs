/*
 * Data-contract request for a page of devices, with the search given as a nested SearchExpression
 * tree instead of parallel arrays. IsValid requires page number and page size above zero. When an
 * expression is present, it also needs the expression's own IsValid to pass and every criterion in
 * the tree to pass its property's IsValid for its value. A variant adds a required Columns list.
 */
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;
using OBROVIK.Utility.DomainModel.Search;

namespace OBROVIK.Utility.DomainModel.DeviceList.RequestModels
{
    [DataContract(Name = "getDevicesRequest")]
    public class GetDevicesRequest
    {
        [DataMember(Name = "pageNumber")]
        public int PageNumber { get; set; } = 1;

        [DataMember(Name = "devicesPerPage")]
        public int DevicesPerPage { get; set; } = 20;

        [DataMember(Name = "sortColumn")]
        public ColumnsTypes SortColumn { get; set; }

        [DataMember(Name = "order")]
        public string Order { get; set; } = "ASC";
        
        [DataMember(Name = "searchExpression")]
        public SearchExpression<SearchColumnTypes> SearchExpression { get; set; }

        public virtual bool IsValid()
        {
            // With no expression, there is no search to check, so this counts as valid.
            bool isSearchExpressionValid = SearchExpression?.IsValid() ?? true;

            var rangesAreValid = PageNumber > 0 && DevicesPerPage > 0 && isSearchExpressionValid;

            // Check if searchInput contains valid Column and Condition values
            if (SearchExpression != null)
            {
                // The single & evaluates both sides, so the filter walk runs even when the ranges
                // already failed; the result is still a plain AND.
                return rangesAreValid & AreFiltersValid(SearchExpression);
            }

            return rangesAreValid;
        }

        /// <summary>
        /// Walks the tree depth first. A level passes only if every criterion's value suits its
        /// property and every sub-expression passes too. A level with no criteria counts as
        /// passing, since All on an empty sequence is true.
        /// </summary>
        private bool AreFiltersValid(SearchExpression<SearchColumnTypes> searchExpression)
        {
            bool currentExpressionFilterIsValid = searchExpression.Criterias.All(x => x.Property.IsValid(x.Value));

            if (searchExpression.SubExpressions.Any())
            {
                return currentExpressionFilterIsValid && searchExpression.SubExpressions.All(AreFiltersValid);
            }

            return currentExpressionFilterIsValid;
        }
    }
    
    
    /// <summary>
    /// Uses the same data contract name as its base type.
    /// </summary>
    [DataContract(Name = "getDevicesRequest")]
    public class GetDevicesWithSpecificColumnsRequest : GetDevicesRequest
    {
        [DataMember(Name = "columns")]
        public IEnumerable<ColumnsTypes> Columns { get; set; }

        public override bool IsValid() => 
            base.IsValid() && Columns != null;
    }
}
