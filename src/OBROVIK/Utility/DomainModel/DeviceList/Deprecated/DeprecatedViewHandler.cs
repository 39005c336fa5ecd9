/*
 * Query-string request models for paged device lists. Each IsValid calls the base check first and
 * then adds its own rules. The base requires page number and page size above zero. The advanced
 * search model requires the columns, values and conditions arrays to be present and of equal
 * length. GetDevicesRequest accepts either all three arrays missing or all three present with
 * equal length. The variants "with specific columns" also require a non-null Columns list.
 */
using System.Collections.Generic;
using Microsoft.AspNetCore.Mvc;
using OBROVIK.Utility.DomainModel.Search;

namespace OBROVIK.Utility.DomainModel.DeviceList.Deprecated
{
    public class AdvancedSearchRequest : GetDevicesBaseRequest
   {
       /// <summary>
       /// Names of selected search columns to search by.
       /// </summary>
       [FromQuery(Name = "searchColumns")]
       public ColumnsTypes[] SearchColumns { get; set; }

       /// <summary>
       /// The three search arrays are required here. Three empty arrays still pass, because 0
       /// equals 0.
       /// </summary>
       public override bool IsValid()
       {
           return 
               base.IsValid() 
               && SearchColumns != null 
               && SearchValues != null 
               && Conditions != null
               && SearchColumns.Length == SearchValues.Length 
               && SearchColumns.Length == Conditions.Length;
       }
   }

   public class AdvancedSearchWithSpecificColumnsRequest: AdvancedSearchRequest
   {
       [FromQuery(Name = "columns")]
       public IEnumerable<ColumnsTypes> Columns { get; set; }

       /// <summary>
       /// A non-null but empty Columns sequence passes.
       /// </summary>
       public override bool IsValid() => 
           base.IsValid() && Columns != null;
   }

   public class GetDevicesBaseRequest
   {
       [FromQuery(Name = "pageNumber")]
       public int PageNumber { get; set; } = 1;

       [FromQuery(Name = "devicesPerPage")]
       public int DevicesPerPage { get; set; } = 20;

       [FromQuery(Name = "sortColumn")]
       public ColumnsTypes SortColumn { get; set; }

       [FromQuery(Name = "order")]
       public string Order { get; set; } = "ASC";

       [FromQuery(Name = "searchValues")]
       public string[] SearchValues { get; set; }

       [FromQuery(Name = "conditions")]
       public Condition[] Conditions { get; set; }

       [FromQuery(Name = "matchAllCriteria")]
       public bool MatchAllCriteria { get; set; } = true;

       /// <summary>
       /// SortColumn and Order are not checked, so any Order string passes.
       /// </summary>
       public virtual bool IsValid()
       {
           return PageNumber > 0 && DevicesPerPage > 0;
       }
   }

   public class GetDevicesRequest : GetDevicesBaseRequest
   {
       [FromQuery(Name = "searchColumns")]
       public SearchColumnTypes[] SearchColumns { get; set; }

       public override bool IsValid()
       {
           // Stays false when some arrays are present and others are missing, e.g. SearchColumns
           // and SearchValues set but Conditions null.
           var searchColumnsAndValuesActuallyIsValid = false;

           if (SearchColumns != null && SearchValues != null && Conditions != null)
           {
               // Example: lengths 2, 2 and 1 give false; lengths 3, 3 and 3 give true.
               searchColumnsAndValuesActuallyIsValid = SearchColumns.Length == SearchValues.Length && SearchColumns.Length == Conditions.Length;
           }
           else if (SearchColumns == null && SearchValues == null && Conditions == null)
           {
               searchColumnsAndValuesActuallyIsValid = true;
           }

           return base.IsValid() && searchColumnsAndValuesActuallyIsValid;
       }
   }

    public class GetDevicesWithSpecificColumnsRequest : GetDevicesRequest
   {
       [FromQuery(Name = "columns")]
       public IEnumerable<ColumnsTypes> Columns { get; set; }

       /// <summary>
       /// Columns must be non-null on top of the search-array rule inherited from
       /// GetDevicesRequest.
       /// </summary>
       public override bool IsValid() =>
           base.IsValid() && Columns != null;
   }
}
