using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;
using OBROVIK.Utility.DomainModel.Search;

namespace OBROVIK.Utility.DomainModel.DeviceList
{
    /// <summary>
    /// View defined by its column set. It must have at least one column, and every column must be a
    /// defined ColumnsTypes value.
    /// </summary>
    [DataContract(Name = "view")]
    public class DefaultViewModel : ViewModel
    {
        public override ViewType ViewType => ViewType.Default;

        public override bool IsValidData()
        {
            if (!base.IsValidData())
            {
                return false;
            }

            // 1st part checks whether there are at least some columns properly defined
            // 2nd part checks if every column has correct name (they don't mislead in other words if there is correct key that name tells something totally different from the actual column).
            return Columns != null && Columns.Any() && Columns.All(column => ColumnsTypes.IsDefined(typeof(ColumnsTypes), column));
        }
    }

    /// <summary>
    /// Uses the same validation as a default view; only the reported type changes.
    /// </summary>
    [DataContract(Name = "view")]
    public class DeletedDevicesViewModel : DefaultViewModel
    {
        public override ViewType ViewType => ViewType.DeletedDevices;
    }

    /// <summary>
    /// View whose devices are chosen by filter constraints rather than listed by id.
    /// </summary>
    [DataContract(Name = "view")]
    public class DynamicViewModel : ViewModel
    {
        public override ViewType ViewType => ViewType.Dynamic;
        [DataMember(Name = "constraint")]
        public Constraint Constraint { get; set; }

        /// <summary>
        /// Every filter must have a defined property and condition, plus a non-null value that the
        /// property accepts. An empty filter list fails.
        /// </summary>
        public override bool IsValidData()
        {
            if (!base.IsValidData())
            {
                return false;
            }


            // Check whether there are some valid filters

            if (Constraint?.Filters == null || !Constraint.Filters.Any())
            {
                return false;
            }

            if (Constraint.Filters.Any(column => !ColumnsTypes.IsDefined(typeof(ColumnsTypes), column.Property)))
            {
                return false;
            }

            if (Constraint.Filters.Any(column => !Condition.IsDefined(typeof(Condition), column.Condition)))
            {
                return false;
            }

            // Runs before IsValid so that it never receives a null value.
            if (Constraint.Filters.Any(column => column.Value == null))
            {
                return false;
            }

            // If at least one filter has incorrect values — return false
            if (!Constraint.Filters.All(x => x.Property.IsValid(x.Value)))
            {
                return false;
            }

            return true;
        }
    }

    /// <summary>
    /// View that holds a fixed list of device ids. The ids are only checked for being present, not
    /// for format.
    /// </summary>
    [DataContract(Name = "view")]
    public class StaticViewModel : ViewModel
    {
        public override ViewType ViewType => ViewType.Static;
        [DataMember(Name = "deviceIds")]
        public IEnumerable<string> DeviceIds { get; set; }

        public override bool IsValidData()
        {
            if (!base.IsValidData())
            {
                return false;
            }

            // Check whether there are some devices with valid IDs.
            if (DeviceIds == null || !DeviceIds.Any())
            {
                return false;
            }

            return true;
        }
    }

    /// <summary>
    /// Base class for all view kinds. The derived classes tighten validation on top of the name
    /// rule.
    /// </summary>
    [DataContract(Name = "view")]
    public abstract class ViewModel
    {
        [DataMember(Name = "id")]
        public int? Id { get; set; }

        /// <summary>
        /// Friendly name of the view to display.
        /// </summary>
        [DataMember(Name = "name")]
        public string Name { get; set; }

        /// <summary>
        /// Columns that have to be displayed in the view.
        /// </summary>
        [DataMember(Name = "columns")]
        public IEnumerable<ColumnsTypes> Columns { get; set; }

        /// <summary>
        /// Id of folder where this view should be placed.
        /// </summary>
        [DataMember(Name = "parentFolder")]
        public int? FolderId { get; set; }

        /// <summary>
        /// Not serialized, so clients cannot set position through this model.
        /// </summary>
        public int? Position { get; set; }

        public abstract ViewType ViewType { get; }

        public virtual bool IsValidData()
        {
            // Name must be non-empty and at most 64 characters. Whitespace-only names pass this
            // check.
            return !string.IsNullOrEmpty(Name) && Name.Length <= 64;
        }

        public override string ToString()
        {
            return $"Id={Id}, Name={Name}, ViewType={ViewType}";
        }
    }
}
