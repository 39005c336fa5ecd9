/*
 * Parameters for exporting a view: its ID, name, type, columns, file format and client locale,
 * serialized under camel-case names. IsValidData checks them, and ToString writes them out for
 * logs and messages.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace OBROVIK.Utility.DomainModel.DeviceList
{
    [DataContract]
    public sealed class ExportViewParams
    {        
        [DataMember(Name = "id")]
        public int? Id { get; set; }

        [DataMember(Name = "name")]
        public string Name { get; set; }

        [DataMember(Name = "viewType")]
        public ViewType ViewType { get; set; }

        [DataMember(Name = "columns")]
        public IEnumerable<ColumnsTypes> Columns { get; set; }

        [DataMember(Name = "exportFormat")]
        public Enums.ExportFormat ExportFormat { get; set; }

        [DataMember(Name = "clientLocale")]
        public string ClientLocale { get; set; }

        public ExportViewParams()
        {}

        /// <summary>
        /// ClientLocale is not a parameter here, so it stays null until it is set.
        /// </summary>
        public ExportViewParams(
            int? id, 
            string name, 
            ViewType viewType, 
            IEnumerable<ColumnsTypes> columns, 
            Enums.ExportFormat exportFormat)
        {
            Id = id;
            Name = name;
            ViewType = viewType;
            Columns = columns;
            ExportFormat = exportFormat;
        }

        /// <summary>
        /// A deleted-devices view passes with no Id or Name. Any other type needs an Id and a name
        /// that is not blank and has at most 64 characters, so a 65-character name fails. Columns
        /// are never checked.
        /// </summary>
        public bool IsValidData()
        {
            if (ViewType == ViewType.DeletedDevices)
            {
                return true;
            }

            return Id.HasValue && !string.IsNullOrWhiteSpace(Name) && Name.Length <= 64;
        }        

        public override string ToString()
        {
            // Columns are left out of this text.
            return $"Id={Id}, Name={Name}, ViewType={ViewType}, ExportFormat={ExportFormat}, ClientLocale={ClientLocale}";
        }
    }
}
