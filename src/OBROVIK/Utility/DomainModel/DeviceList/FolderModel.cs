using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;

namespace OBROVIK.Utility.DomainModel.DeviceList
{
    /// <summary>
    /// Folder in the view tree. Its collections start out empty rather than null, so the Folders
    /// projection never throws.
    /// </summary>
    [DataContract(Name = "folder")]
    public class FolderModel
    {
        public FolderModel()
        {
            Views = new List<ViewModel>();

            // Keyed by folder id, which lets subfolders be attached by id while the tree is built.
            Subfolders = new Dictionary<int, FolderModel>();
        }

        [DataMember(Name = "id")]
        public int Id { get; set; }

        /// <summary>
        /// Friendly name of folder.
        /// </summary>
        [DataMember(Name = "name")]
        public string Name { get; set; }

        /// <summary>
        /// Shows whether this folder is system folder or an user defined one.
        /// </summary>
        [DataMember(Name = "isCustom")]
        public bool CustomView { get; set; }

        /// <summary>
        /// Shows id of parent folder if this folder is a sub folder.
        /// </summary>
        [DataMember(Name = "parentFolder")]
        public int? ParentFolder { get; set; }

        /// <summary>
        /// List of views that are placed in this folder.
        /// </summary>
        [DataMember(Name = "views")]
        public List<ViewModel> Views { get; set; }

        /// <summary>
        /// Integer that shows relative position of this folder compared with other folders.
        /// </summary>
        [DataMember(Name = "position")]
        public int Position { get; set; }

        /// <summary>
        /// Not a data member: JSON output gets the subfolder list through Folders instead.
        /// </summary>
        public Dictionary<int, FolderModel> Subfolders { get; set; }

        /// <summary>
        /// A fresh list is built on each read, so adding to it has no effect on Subfolders. Its
        /// order follows the dictionary order, not Position.
        /// </summary>
        [DataMember(Name = "subfolders")]
        public List<FolderModel> Folders => Subfolders.Select(s => s.Value).ToList();
    }
}
