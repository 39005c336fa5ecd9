/*
 * Gives the documentation a sample folder: folder 2, placed in parent folder 1 at position 1.
 */
using OBROVIK.Utility.DomainModel.DeviceList;
using Swashbuckle.AspNetCore.Examples;

namespace OBROVIK.Utility.Common.DocumentationExamples.DeviceList
{
    /// <summary>
    /// FolderModel example
    /// </summary>
    public class FolderModelExample : IProvideExamples
    {
        public object GetExamples()
        {
            return new FolderModel
            {
                Id = 2,
                Name = "Office printers",
                ParentFolder = 1,
                Position = 1
            };
        }
    }
}
