/*
 * Describes a backup file for listing, and orders such files for a sortable grid. The comparer
 * keeps the chosen column and direction as properties, so a caller sets both before passing it to
 * a sort.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using OBROVIK.Utility.DomainModel.BackupRestore.Enums;
using OBROVIK.Utility.DomainModel.Reports.Enums;

namespace OBROVIK.Utility.DomainModel.BackupRestore;

[DataContract(Name = "backupModel")]
public class BackupModel
{
    [DataMember(Name = "name")]
    public string Name { get; set; }

    [DataMember(Name = "fileSize")]
    public long FileSize { get; set; }

    [DataMember(Name = "creationDate")]
    public DateTime CreationDate { get; set; }
}

public class BackupModelComparer : IComparer<BackupModel>
{
    public BackupGridColumn gridColumn { get; set; }
    public SortingOrder sortingOrder { get; set; }

    public int Compare(BackupModel x, BackupModel y)
    {
        int returnValue = 0;
        // A column not listed here leaves returnValue at 0, so every pair compares equal and the
        // sort leaves the order unspecified.
        switch (gridColumn)
        {
            case BackupGridColumn.Name:
            case BackupGridColumn.FileSize:
                // SortingOrder.None counts as ascending. Any other order swaps the arguments. For
                // example, names "a" and "b" give a negative result when ascending and a positive
                // one otherwise.
                returnValue = sortingOrder == SortingOrder.None || sortingOrder == SortingOrder.Ascending ? string.Compare(x.Name, y.Name) : string.Compare(y.Name, x.Name);
                break;
            case BackupGridColumn.DateCreated:
                returnValue = sortingOrder == SortingOrder.None || sortingOrder == SortingOrder.Ascending ? DateTime.Compare(x.CreationDate, y.CreationDate) : DateTime.Compare(y.CreationDate, x.CreationDate);
                break;
        }
        return returnValue;
    }
}
