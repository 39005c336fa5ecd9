/*
 * Input naming a backup file and a restore id. Both are marked Required for data-annotation
 * validation, which this class does not run itself.
 */
using System.ComponentModel.DataAnnotations;
using System.Runtime.Serialization;

namespace OBROVIK.Utility.DomainModel.BackupRestore;

[DataContract(Name = "restoreOperationParams")]
public class RestoreOperationParams
{
    [Required]
    [DataMember(Name = "fileName")]
    public string FileName { get; set; }

    [Required]
    [DataMember(Name = "restoreId")]
    public string RestoreId { get; set; }
}
