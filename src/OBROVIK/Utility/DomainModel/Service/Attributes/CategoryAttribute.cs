/*
 * Tags a field with an OperationCategory; AllowMultiple lets one field carry several categories,
 * each read back through Category.
 */
using System;

namespace OBROVIK.Utility.DomainModel.Service.Attributes
{
    [AttributeUsage(AttributeTargets.Field, AllowMultiple = true)]
    public class CategoryAttribute : Attribute
    {
        public OperationCategory Category { get; private set; }


        public CategoryAttribute(OperationCategory category)
        {
            Category = category;
        }
    }
}
